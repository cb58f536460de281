/*
 * Lays out a main-menu UI element inside its parent, picking its size and offset from the
 * GameObject's name and working both out from the parent's sizeDelta. Start centers the anchors
 * and pivot. It then places VCR, DonationSlider or DonationButton at fixed fractions of the
 * parent, centers anything else, and caches the Image and AspectRatioFitter. Update reapplies the
 * layout every frame, relying on the components cached in Start. There, toggleAspectRatio decides
 * which names get recomputed and whether aspect preservation is on.
 */
using UnityEngine;

public class initializeMainMenu : MonoBehaviour
{
    RectTransform currentRectTransform;

    Vector2 scaledVector;

    UnityEngine.UI.Image currentImage;
    UnityEngine.UI.AspectRatioFitter currentARF;

    // Start is called before the first frame update
    void Start()
    {
        // Set Anchor points to middle
        currentRectTransform = GetComponent<RectTransform>();
        currentRectTransform.anchorMin = new Vector3(0.5f, 0.5f);
        currentRectTransform.anchorMax = new Vector3(0.5f, 0.5f);
        currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
        

        // Each named case uses a tenth of the parent size as its unit. For a 1920x1080 parent the
        // unit is 192x108, so VCR sits at (-288, 0) and becomes 1248x108 once x is multiplied by
        // 6.5.
        if (name == "VCR")
        {
            scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

            scaledVector.x = scaledVector.x * 0.1f;
            scaledVector.y = scaledVector.y * 0.1f;

            currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
            currentRectTransform.anchoredPosition3D = new Vector3(-scaledVector.x * 1.5f, -scaledVector.y * 0.0f, 0f);

            scaledVector.x = scaledVector.x * 6.5f;
            currentRectTransform.sizeDelta = scaledVector;
        }
        else if (name == "DonationSlider")
        {
            scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

            scaledVector.x = scaledVector.x * 0.1f;
            scaledVector.y = scaledVector.y * 0.1f;

            currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
            // With the same 192x108 unit the slider lands at (480, -108) and is 288x108. The
            // button uses y -216, so it sits one unit lower at the same size.
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 1.0f, 0f);

            scaledVector.x = scaledVector.x * 1.5f;
            currentRectTransform.sizeDelta = scaledVector;
        }
        else if (name == "DonationButton")
        {
            scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

            scaledVector.x = scaledVector.x * 0.1f;
            scaledVector.y = scaledVector.y * 0.1f;

            currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
            currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 2.0f, 0f);

            scaledVector.x = scaledVector.x * 1.5f;
            currentRectTransform.sizeDelta = scaledVector;
        }
        else
        {
            // Any other name is centered on the parent, and its size is left as it was authored.
            currentRectTransform.anchoredPosition3D = new Vector3(0f, 0f, 0f);
        }

        currentImage = GetComponent<UnityEngine.UI.Image>();
        currentARF = GetComponent<UnityEngine.UI.AspectRatioFitter>();

    }

    /// <summary>
    /// Update reads this every frame. True turns aspect preservation on and lets width drive
    /// height. False turns it off, but only for elements other than the two donation controls.
    /// </summary>
    public bool toggleAspectRatio = true;
    void Update()
    {
        if (toggleAspectRatio)
        {
            currentImage.preserveAspect = true;
            currentARF.aspectMode = UnityEngine.UI.AspectRatioFitter.AspectMode.WidthControlsHeight;

            if (name == "VCR")
            {
                scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

                scaledVector.x = scaledVector.x * 0.1f;
                scaledVector.y = scaledVector.y * 0.1f;

                currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
                currentRectTransform.anchoredPosition3D = new Vector3(-scaledVector.x * 1.5f, -scaledVector.y * 0.0f, 0f);

                scaledVector.x = scaledVector.x * 6.5f;
                currentRectTransform.sizeDelta = scaledVector;
            }
            else
            {
                // In this branch DonationSlider and DonationButton also end up here, taking the
                // full parent size while keeping the position set in Start.
                currentRectTransform.sizeDelta = transform.parent.GetComponent<RectTransform>().sizeDelta;
            }
        }
        else
        {
            // The donation controls are laid out again with the same unit as in Start. Their Image
            // and fitter settings are left as they were.
            if (name == "DonationSlider")
            {
                scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

                scaledVector.x = scaledVector.x * 0.1f;
                scaledVector.y = scaledVector.y * 0.1f;

                currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
                currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 1.0f, 0f);

                scaledVector.x = scaledVector.x * 1.5f;
                currentRectTransform.sizeDelta = scaledVector;
            }
            else if (name == "DonationButton")
            {
                scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;

                scaledVector.x = scaledVector.x * 0.1f;
                scaledVector.y = scaledVector.y * 0.1f;

                currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
                currentRectTransform.anchoredPosition3D = new Vector3(scaledVector.x * 2.5f, -scaledVector.y * 2.0f, 0f);

                scaledVector.x = scaledVector.x * 1.5f;
                currentRectTransform.sizeDelta = scaledVector;
            }
            else
            {
                currentImage.preserveAspect = false;
                currentARF.aspectMode = UnityEngine.UI.AspectRatioFitter.AspectMode.None;

                // Other elements stretch to the full parent size without keeping the image's
                // aspect.
                currentRectTransform.sizeDelta = transform.parent.GetComponent<RectTransform>().sizeDelta;
            }
        }
    }
}
