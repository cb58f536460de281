/*
 * Positions and sizes a main-menu button relative to its parent's sizeDelta, using a unit of a
 * quarter of the parent width and a tenth of its height. Start sets centered anchors with a
 * left-middle pivot and an initial placement. Update recomputes the placement every frame with
 * different horizontal factors, so Start's x only holds until the first frame.
 */
using UnityEngine;

public class initializeMainMenuButtons : MonoBehaviour
{
    RectTransform currentRectTransform;

    Vector2 scaledVector;

    UnityEngine.UI.Image currentImage;
    UnityEngine.UI.AspectRatioFitter currentARF;

    public bool togglePlayButton = true;
    public bool toggleContinueButton = true;

    // Start is called before the first frame update
    void Start()
    {
        // Set Anchor points to middle
        currentRectTransform = GetComponent<RectTransform>();
        currentRectTransform.anchorMin = new Vector3(0.5f, 0.5f);
        currentRectTransform.anchorMax = new Vector3(0.5f, 0.5f);
        currentRectTransform.pivot = new Vector3(0.0f, 0.5f);

        scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

        scaledVector.x = scaledVector.x * 0.25f;
        scaledVector.y = scaledVector.y * 0.1f;
        
        if (togglePlayButton)
        {
            // For a 1920x1080 parent the unit is 480x108. Start puts the play button at x 530.4, y
            // 216 and narrows it to 290.88 wide, while Update's factors give x 357.6.
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x / 2 + (scaledVector.x * 0.75f) - ((scaledVector.x * 0.29f) / 2), scaledVector.y * 2.0f, 0f);
            scaledVector.x = scaledVector.x * 0.606f;
        }
        else if (toggleContinueButton)
        {
            // Continue keeps the full 480 width; its x is 600 here and 360 in Update. With neither
            // toggle set, the position stays as authored and only the size is applied.
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x / 2 + (scaledVector.x * 0.75f), scaledVector.y * 0.5f, 0f);
        }

        currentRectTransform.sizeDelta = scaledVector;

        currentImage = GetComponent<UnityEngine.UI.Image>();
        currentARF = GetComponent<UnityEngine.UI.AspectRatioFitter>();
    }

    void Update()
    {
        currentImage.preserveAspect = true;

        scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

        scaledVector.x = scaledVector.x * 0.25f;
        scaledVector.y = scaledVector.y * 0.1f;

        if (togglePlayButton)
        {
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x / 2 + (scaledVector.x * 0.39f) - ((scaledVector.x * 0.29f) / 2), scaledVector.y * 2.0f, 0f);
            scaledVector.x = scaledVector.x * 0.606f;
        }
        else if (toggleContinueButton)
        {
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x / 2 + (scaledVector.x * 0.25f), scaledVector.y * 0.5f, 0f);
        }

        currentRectTransform.sizeDelta = scaledVector;
    }
}
