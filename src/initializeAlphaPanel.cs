/*
 * Lays out one alpha overlay as a cell in a strip along the top of its parent. Each cell is 12% of
 * the parent's width and height, and alphaPanelIndex shifts it right by whole cell widths. Start
 * places it, and Update reapplies the layout on its first frame and whenever the parent's size
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class initializeAlphaPanel : MonoBehaviour
{
	public int alphaPanelIndex;
	private RectTransform currentRectTransform;
	private Vector2 scaledVector;
	private Image currentImage;
	private AspectRatioFitter currentARF;
	private Vector2 currentCanvasSize;
	private Vector2 updatedCanvasSize;
	private bool initializeCanvas = true;

//--------
	void Start()
	{
		currentRectTransform = GetComponent<RectTransform>();
		currentRectTransform.anchorMin = new Vector3(0, 1);
		currentRectTransform.anchorMax = new Vector3(0, 1);
		currentRectTransform.pivot = new Vector3(0.5f, 0.5f);
		// Reads the parent's sizeDelta, which equals the parent's size only when the parent's
		// anchors meet at one point.
		currentCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		scaledVector = currentCanvasSize;
		scaledVector.x *= 0.12f;
		scaledVector.y *= 0.12f;
		currentRectTransform.sizeDelta = scaledVector;
		// With a top-left anchor and a centered pivot, x = w/2 + w*index and y = -h/2 put the
		// cell's corner at the parent's top-left, moved one width per index. Example: a 1000x500
		// parent gives 120x60, and index 1 sits at (180, -30), spanning x 120 to 240.
		currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x / 2f + (currentRectTransform.sizeDelta.x * alphaPanelIndex), -currentRectTransform.sizeDelta.y / 2f, 0f);
		currentImage = GetComponent<Image>();
		currentARF = GetComponent<AspectRatioFitter>();
		initializeCanvas = true;
    }

//--------
	void Update()
	{
		updatedCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		// initializeCanvas forces one pass on the first frame, which is the only place the aspect
		// settings are applied. With WidthControlsHeight, the fitter then takes the height from
		// the width.
		if(initializeCanvas || currentCanvasSize.x != updatedCanvasSize.x || currentCanvasSize.y != updatedCanvasSize.y)
		{
			initializeCanvas = false;
			currentCanvasSize = updatedCanvasSize;
			currentImage.preserveAspect = true;
			currentARF.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
			scaledVector = updatedCanvasSize;
			scaledVector.x *= 0.12f;
			scaledVector.y *= 0.12f;
			currentRectTransform.sizeDelta = scaledVector;
			currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x / 2f + (currentRectTransform.sizeDelta.x * alphaPanelIndex), -currentRectTransform.sizeDelta.y / 2f, 0f);
		}
	}
}
