/*
 * Lays out one film panel as a cell in a strip along the top of its parent. Each cell is 12% of
 * the parent's width and height, and filmPanelIndex moves it right by whole cell widths, the same
 * geometry the alpha overlays use. Start places the panel, and Update reapplies the layout on its
 * first frame and after any change in the parent's size.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class initializeFilmPanel : MonoBehaviour
{
	public int filmPanelIndex;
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
		// Relies on the parent's sizeDelta, which is the parent's real size only when its anchors
		// coincide.
		currentCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		scaledVector = currentCanvasSize;
		scaledVector.x *= 0.12f;
		scaledVector.y *= 0.12f;
		currentRectTransform.sizeDelta = scaledVector;
		// x = w/2 + w*index and y = -h/2 place the cell's corner at the parent's top-left.
		// Example: a 1000x500 parent gives 120x60 cells, and index 2 is centered at (300, -30),
		// covering x 240 to 360.
		currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x / 2f + (currentRectTransform.sizeDelta.x * filmPanelIndex), -currentRectTransform.sizeDelta.y / 2f, 0f);
		currentImage = GetComponent<Image>();
		currentARF = GetComponent<AspectRatioFitter>();
		initializeCanvas = true;
    }
//--------
	void Update()
	{
		updatedCanvasSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
		// The first pass is forced by initializeCanvas, because only this branch sets
		// preserveAspect and WidthControlsHeight. After that, the fitter derives height from
		// width.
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
			currentRectTransform.anchoredPosition3D = new Vector3(currentRectTransform.sizeDelta.x / 2f + (currentRectTransform.sizeDelta.x * filmPanelIndex), -currentRectTransform.sizeDelta.y / 2f, 0f);
		}
	}
}
