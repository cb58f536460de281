/*
 * Lays out a UI element inside its parent at a position and size picked by public boolean flags,
 * each a multiple of one tenth of the parent's sizeDelta. Start first hides the Image, and
 * sometimes disables the Button, from the flags and the AC global booleans 66 and 67. It then
 * centres the anchors and pivot, applies the layout and caches the Image and AspectRatioFitter.
 * Update redoes the same layout every frame, so the element follows changes in the parent's size.
 * Update relies on the three components that Start caches, so Start's work must come first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Common;
using GoogleMobileAds.Api;

public class initializeAfterCredits : MonoBehaviour {
	/// <summary>
	/// Set in Start from this GameObject and read again by Update on every frame.
	/// </summary>
	RectTransform currentRectTransform;
	/// <summary>
	/// Scratch value that starts as a tenth of the parent's sizeDelta; its x is then scaled to the
	/// element's width, while y stays a tenth of the parent's height in every case.
	/// </summary>
	Vector2 scaledVector;
	Image currentImage;
	AspectRatioFitter currentARF;
	/// <summary>
	/// The layout chains test these flags in a fixed order and the first true one wins, so each
	/// instance should set only one. With none set, the position is left as it is and the size
	/// becomes a tenth of the parent in both axes.
	/// </summary>
	public bool toggle1Ending1_DONE,
	toggle1Ending2_DONE,
	toggle1Ending3_DONE,
	toggle1Ending1,
	toggle1Ending2,
	toggle1Ending3,
	toggle1Title,
	toggle1VisitorCrawl,
	toggle1VisitorBite,
	toggle1MainMenuButton,
	toggle1ReplayLastSceneButton,
	toggle1Credits,
	toggle2Title,
	toggle2Animation,
	toggle2Preview,
	toggle2MainMenuButton,
	toggle2ReplayLastSceneButton,
	toggle2Credits,
	toggle3DEMO;
	/// <summary>
	/// Handles visibility once, then applies the first layout and caches the components that Update
	/// needs.
	/// </summary>
	void Start() {
		// With global 66 true the plain Ending1 element is hidden; otherwise the _DONE variant
		// loses both its Image and its Button, so only one of the pair stays visible and usable.
		if (AC.GlobalVariables.GetBooleanValue(66) == true) {
			if (toggle1Ending1 == true) {
				// GetComponent returns null when the component is missing, so an element without
				// an Image would throw here.
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
		} else {
			if (toggle1Ending1_DONE == true) {
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				gameObject.GetComponent<Button>().enabled = false;
			}
		}
		// Both Ending2 variants are always hidden, whatever the global values are.
		if (toggle1Ending2 == true) {
			gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		if (toggle1Ending2_DONE == true) {
			gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		// Mirrors the Ending1 rule, keyed on global 67 instead.
		if (AC.GlobalVariables.GetBooleanValue(67) == true) {
			if (toggle1Ending3 == true) {
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
		} else {
			if (toggle1Ending3_DONE == true) {
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				gameObject.GetComponent<Button>().enabled = false;
			}
		}
		// Equal anchors at the centre make anchoredPosition an offset from the parent's centre and
		// make sizeDelta the real size. The Vector3 values are converted to Vector2, which drops
		// z.
		currentRectTransform = GetComponent<RectTransform>();
		currentRectTransform.anchorMin = new Vector3(0.5f, 0.5f);
		currentRectTransform.anchorMax = new Vector3(0.5f, 0.5f);
		currentRectTransform.pivot = new Vector3(0.5f, 0.5f);

		// Needs a parent with a RectTransform; the parent's size is divided into tenths so every
		// offset below scales with it.
		scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
		scaledVector.x = (float)(scaledVector.x * 0.1f);
		scaledVector.y = (float)(scaledVector.y * 0.1f);
		// Example: a parent of 1000x500 gives tenths of 100x50, so the left edge (pivot x 0) sits
		// at -430, centred vertically, with a size of 420x50.
		if (toggle1Ending1 == true || toggle1Ending1_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4.3f), (float)(-scaledVector.y * 0), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.2f);
		} else if (toggle1Ending2 == true || toggle1Ending2_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 2.6f);
		} else if (toggle1Ending3 == true || toggle1Ending3_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4.3f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.4f);
		} else if (toggle1Title == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2.1f), (float)(+scaledVector.y * 2.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.7f);
		} else if (toggle1VisitorCrawl == true) {
			// The pivot is the bottom-right corner, so with a 1000-wide parent that corner sits at
			// x=1000, and the width is 910 (or 1006.46 for Bite).
			currentRectTransform.pivot = new Vector3(1f, 0);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 10f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 9.1f);
		} else if (toggle1VisitorBite == true) {
			currentRectTransform.pivot = new Vector3(1f, 0);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 10f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 10.0646f);
		} else if (toggle1MainMenuButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0.5f), (float)(-scaledVector.y * 3.2f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.5f);
		} else if (toggle1ReplayLastSceneButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0), (float)(-scaledVector.y * 3.2f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.25f);
		} else if (toggle1Credits == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2.2f), (float)(-scaledVector.y * 3.3f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.8f);
		} else if (toggle2Title == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(+scaledVector.x * 2.5f), (float)(+scaledVector.y * 2.75f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.5f);
		} else if (toggle2Animation == true) {
			// Centred and a full parent width wide, yet still only a tenth of the parent's height.
			currentRectTransform.anchoredPosition3D = new Vector3((float)(0), (float)(0), 0f);
			scaledVector.x = (float)(scaledVector.x * 10f);
		} else if (toggle2Preview == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2f), (float)(+scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.8f);
		} else if (toggle2MainMenuButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 1f), (float)(-scaledVector.y * 0.75f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3f);
		} else if (toggle2ReplayLastSceneButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0.5f), (float)(-scaledVector.y * 1.25f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.25f);
		} else if (toggle2Credits == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0), (float)(-scaledVector.y * 4f), 0f);
			scaledVector.x = (float)(scaledVector.x * 6.8f);
		} else if (toggle3DEMO == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(0), (float)(0), 0f);
			scaledVector.x = (float)(scaledVector.x * 10f);
		}

		// Only x was scaled in each case, so the height is always a tenth of the parent's.
		currentRectTransform.sizeDelta = new Vector3(scaledVector.x, scaledVector.y, 0);
		// Cached for Update, which sets them on every frame and would throw if either component
		// were missing.
		currentImage = GetComponent<Image>();
		currentARF = GetComponent<AspectRatioFitter>();
	}

	/// <summary>
	/// Runs every frame and repeats Start's layout chain, so a change in the parent's size moves
	/// and resizes this element.
	/// </summary>
	void Update() {
		// Applied on every frame rather than once, so these two settings are kept in force.
		currentImage.preserveAspect = true;
		currentARF.aspectMode = AspectRatioFitter.AspectMode.FitInParent;
		// Rebuilt from the parent on every frame; leaving out this reset would compound the
		// multipliers from frame to frame.
		scaledVector = transform.parent.GetComponent<RectTransform>().sizeDelta;
		scaledVector.x = (float)(scaledVector.x * 0.1f);
		scaledVector.y = (float)(scaledVector.y * 0.1f);

		// Same order and multipliers as in Start, so a change to a case should be made in both
		// chains. Update never resets the pivot, so cases that set none keep the centre pivot from
		// Start.
		if (toggle1Ending1 == true || toggle1Ending1_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4.3f), (float)(-scaledVector.y * 0), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.2f);
		} else if (toggle1Ending2 == true || toggle1Ending2_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 2.6f);
		} else if (toggle1Ending3 == true || toggle1Ending3_DONE == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 4.3f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.4f);
		} else if (toggle1Title == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2.1f), (float)(+scaledVector.y * 2.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.7f);
		} else if (toggle1VisitorCrawl == true) {
			currentRectTransform.pivot = new Vector3(1f, 0);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 10f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 9.1f);
		} else if (toggle1VisitorBite == true) {
			currentRectTransform.pivot = new Vector3(1f, 0);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 10f), (float)(-scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 10.0646f);
		} else if (toggle1MainMenuButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0.5f), (float)(-scaledVector.y * 3f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.5f);
		} else if (toggle1ReplayLastSceneButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0), (float)(-scaledVector.y * 3.2f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.25f);
		} else if (toggle1Credits == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2.2f), (float)(-scaledVector.y * 3.3f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3.8f);
		} else if (toggle2Title == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(+scaledVector.x * 2.5f), (float)(+scaledVector.y * 2.75f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.5f);
		} else if (toggle2Animation == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(0), (float)(0), 0f);
			scaledVector.x = (float)(scaledVector.x * 10f);
		} else if (toggle2Preview == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(-scaledVector.x * 2f), (float)(+scaledVector.y * 1.5f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.8f);
		} else if (toggle2MainMenuButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 1f), (float)(-scaledVector.y * 0.75f), 0f);
			scaledVector.x = (float)(scaledVector.x * 3f);
		} else if (toggle2ReplayLastSceneButton == true) {
			currentRectTransform.pivot = new Vector3(0f, 0.5f);
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0.5f), (float)(-scaledVector.y * 1.25f), 0f);
			scaledVector.x = (float)(scaledVector.x * 4.25f);
		} else if (toggle2Credits == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(scaledVector.x * 0), (float)(-scaledVector.y * 4f), 0f);
			scaledVector.x = (float)(scaledVector.x * 6.8f);
		} else if (toggle3DEMO == true) {
			currentRectTransform.anchoredPosition3D = new Vector3((float)(0), (float)(0), 0f);
			scaledVector.x = (float)(scaledVector.x * 10f);
		}

		// Writes the final width and the tenth-height on every frame.
		currentRectTransform.sizeDelta = new Vector3(scaledVector.x, scaledVector.y, 0);
	}
}
