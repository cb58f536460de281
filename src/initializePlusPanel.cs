/*
 * Sizes a small panel to 3% of its parent and lines it up along the parent's top edge by
 * plusPanelIndex. Start applies the layout once. Update reapplies it, with aspect preservation
 * turned on, on the first frame and then only when the parent's size differs from the last one
 * seen.
 */
using UnityEngine;

public class initializePlusPanel : MonoBehaviour
{
    public int plusPanelIndex;

    RectTransform currentRectTransform;
    Vector2 scaledVector;

    UnityEngine.UI.Image currentImage;
    UnityEngine.UI.AspectRatioFitter currentARF;

    Vector2 currentCanvasSize;
    Vector2 updatedCanvasSize;

    /// <summary>
    /// Forces the first Update to apply the layout together with the Image and fitter settings,
    /// which Start leaves untouched.
    /// </summary>
    bool initializeCanvas = true;

    // Start is called before the first frame update
    void Start()
    {
        currentRectTransform = GetComponent<RectTransform>();
        currentRectTransform.anchorMin = new Vector3(0.0f, 1.0f);
        currentRectTransform.anchorMax = new Vector3(0.0f, 1.0f);
        currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

        currentCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
        scaledVector = currentCanvasSize;
        scaledVector.x = scaledVector.x * 0.03f;
        scaledVector.y = scaledVector.y * 0.03f;

        currentRectTransform.sizeDelta = scaledVector;
        // The panel is anchored to the parent's top-left corner. For a 1920x1080 parent it is
        // 57.6x32.4, with index 0 at (230.4, -64.8) and index 1 at (460.8, -64.8).
        currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x * ((plusPanelIndex + 1.0f) * 4), -currentRectTransform.sizeDelta.y * 2.0f, 0f);

        currentImage = GetComponent<UnityEngine.UI.Image>();
        currentARF = GetComponent<UnityEngine.UI.AspectRatioFitter>();

        initializeCanvas = true;

    }

    void Update()
    {
        updatedCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;

        if (initializeCanvas || currentCanvasSize.x != updatedCanvasSize.x || currentCanvasSize.y != updatedCanvasSize.y)
        {
            initializeCanvas = false;
            currentCanvasSize = updatedCanvasSize;

            currentImage.preserveAspect = true;
            currentARF.aspectMode = UnityEngine.UI.AspectRatioFitter.AspectMode.WidthControlsHeight;

            scaledVector = updatedCanvasSize;
            scaledVector.x = scaledVector.x * 0.03f;
            scaledVector.y = scaledVector.y * 0.03f;

            currentRectTransform.sizeDelta = scaledVector;
            currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x * ((plusPanelIndex + 1.0f) * 4), -currentRectTransform.sizeDelta.y * 2.0f, 0f);
        }

    }
}
