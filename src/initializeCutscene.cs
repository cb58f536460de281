/*
 * Keeps a cutscene image centered in its parent and sized to the parent's sizeDelta.
 * toggleAspectRatio chooses between keeping the image's aspect, with width controlling height, and
 * stretching freely. Start anchors and centers the image, and Update reapplies size and aspect
 * settings on the first frame, when the parent resizes, or when the toggle changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class initializeCutscene : MonoBehaviour
{
	public bool toggleAspectRatio = true;
	private RectTransform currentRectTransform;
	private Image currentImage;
	private AspectRatioFitter currentARF;
	private Vector2 currentCanvasSize;
	private Vector2 updatedCanvasSize;
	/// <summary>
	/// Holds the last toggle value applied. Update compares it each frame, so a change to
	/// toggleAspectRatio at run time takes effect on the next frame.
	/// </summary>
	private bool currentToggle;
	private bool initializeCanvas = true;
//--------
	void Start()
	{
		currentRectTransform = GetComponent<RectTransform>();
		currentRectTransform.anchorMin = new Vector3(0.5f, 0.5f);
		currentRectTransform.anchorMax = new Vector3(0.5f, 0.5f);
		currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
		currentRectTransform.anchoredPosition3D = new Vector3(0f, 0f, 0f);
		currentCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		currentImage = GetComponent<Image>();
		currentARF = GetComponent<AspectRatioFitter>();
		initializeCanvas = true;
		currentToggle = toggleAspectRatio;
    }
//--------
	void Update()
	{
		updatedCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		if(initializeCanvas || currentToggle != toggleAspectRatio || currentCanvasSize.x != updatedCanvasSize.x || currentCanvasSize.y != updatedCanvasSize.y)
		{
			initializeCanvas = false;
			currentCanvasSize = updatedCanvasSize;
			currentToggle = toggleAspectRatio;
			if(toggleAspectRatio)
			{
				currentImage.preserveAspect = true;
				currentARF.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
			}
			else
			{
				currentImage.preserveAspect = false;
				currentARF.aspectMode = AspectRatioFitter.AspectMode.None;
			}
			// The full parent sizeDelta is applied in both modes. When the aspect is kept, the
			// fitter then takes the height from this width.
			currentRectTransform.sizeDelta = updatedCanvasSize;
		}
	}
}
