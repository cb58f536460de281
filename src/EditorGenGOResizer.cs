/*
 * Lays out a fixed set of UI objects once, when the component starts, by placing each at a
 * fraction of the size of the "Top Level Canvas" rect and giving it a fixed scale. Start calls
 * resizeUI, which reads the canvas width and height first, since every later position depends on
 * them, and then looks up each object by name and writes its position and local scale. Update does
 * nothing, so a canvas that changes size later is not re-laid out. Every object is found with
 * GameObject.Find, which only returns active objects, so any missing or inactive name stops the
 * layout with a null reference at that point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EditorGenGOResizer : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		// The layout runs once, here; nothing else in the class calls it again.
		resizeUI ();

	}
	
	// Update is called once per frame
	void Update () {
		
	
	}

	/// <summary>
	/// Each block below repeats one pattern: find by name, get the RectTransform, set position from
	/// canvas fractions with z fixed at 1, then set local scale.
	/// </summary>
	void resizeUI () {

		// The canvas has to be found and measured before any other object is placed, because every
		// position below is a fraction of its rect.
		GameObject theRefCanvasObj = GameObject.Find ("Top Level Canvas");
		RectTransform theRefCanvasRect = theRefCanvasObj.GetComponent<RectTransform>();
		// Rect width and height are in the canvas's own units, and they are written straight into
		// world position, so the layout matches only where those units line up with world space.
		float theRefCanvasWidth = theRefCanvasRect.rect.width;
		float theRefCanvasHeight = theRefCanvasRect.rect.height;

		GameObject theLevelSettingsObj = GameObject.Find ("Settings Text");
		RectTransform theLevelSettingsRect = theLevelSettingsObj.GetComponent<RectTransform>();
		// On a 1920 by 1080 canvas, 0.5 and 0.875 give a position of (960, 945, 1).
		theLevelSettingsRect.position = new Vector3 (0.5f*theRefCanvasWidth, 0.875f*theRefCanvasHeight, 1.0f);
		// Scales are absolute numbers and do not follow the canvas size, so only positions adapt
		// to the screen.
		theLevelSettingsRect.localScale = new Vector3 (1.0f,1.0f,1.0f);

		GameObject theLevelVolPanelObj = GameObject.Find ("Volume Panel");
		RectTransform theLevelVolPanelRect = theLevelVolPanelObj.GetComponent<RectTransform>();
		theLevelVolPanelRect.position = new Vector3 (0.25f*theRefCanvasWidth, 0.5f*theRefCanvasHeight, 1.0f);
		// The x and y scales differ, so the panel is stretched more vertically than horizontally.
		theLevelVolPanelRect.localScale = new Vector3 (5.0f,5.5f,1.0f);

		GameObject theLevelRatingPanelObj = GameObject.Find ("Rating Panel");
		RectTransform theLevelRatingPanelRect = theLevelRatingPanelObj.GetComponent<RectTransform>();
		// Same point as the R Button below, so the two overlap, with the panel scaled larger
		// behind it.
		theLevelRatingPanelRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.6f*theRefCanvasHeight, 1.0f);
		theLevelRatingPanelRect.localScale = new Vector3 (5.0f,4.0f,1.0f);

		GameObject theLevelPartPanelObj = GameObject.Find ("Particle Panel");
		RectTransform theLevelPartPanelRect = theLevelPartPanelObj.GetComponent<RectTransform>();
		theLevelPartPanelRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.2f*theRefCanvasHeight, 1.0f);
		theLevelPartPanelRect.localScale = new Vector3 (5.0f,2.0f,1.0f);

		GameObject theLevelBackButtObj = GameObject.Find ("Back Button");
		RectTransform theLevelBackButtRect = theLevelBackButtObj.GetComponent<RectTransform>();
		// Same point as the Settings object further down.
		theLevelBackButtRect.position = new Vector3 (0.925f*theRefCanvasWidth, 0.875f*theRefCanvasHeight, 1.0f);
		theLevelBackButtRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theLevelRButtObj = GameObject.Find ("R Button");
		RectTransform theLevelRButtonRect = theLevelRButtObj.GetComponent<RectTransform>();
		theLevelRButtonRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.6f*theRefCanvasHeight, 1.0f);
		theLevelRButtonRect.localScale = new Vector3 (4.0f,0.65f,1.0f);

		GameObject thePG13ButtonObj = GameObject.Find ("PG-13 Button");
		RectTransform thePG13ButtonRect = thePG13ButtonObj.GetComponent<RectTransform>();
		// PG-13, R and NC-17 form one column at x 0.75, at heights 0.75, 0.6 and 0.45.
		thePG13ButtonRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.75f*theRefCanvasHeight, 1.0f);
		thePG13ButtonRect.localScale = new Vector3 (4.0f,0.65f,1.0f);

		GameObject theNC17ButtonObj = GameObject.Find ("NC-17 Button");
		RectTransform theNC17ButtonRect = theNC17ButtonObj.GetComponent<RectTransform>();
		theNC17ButtonRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.45f*theRefCanvasHeight, 1.0f);
		theNC17ButtonRect.localScale = new Vector3 (4.0f,0.65f,1.0f);

		GameObject thePartButtonObj = GameObject.Find ("Particle Button");
		RectTransform thePartButtonRect = thePartButtonObj.GetComponent<RectTransform>();
		// Placed at the same point as the Particle Panel, inside its wider scale.
		thePartButtonRect.position = new Vector3 (0.75f*theRefCanvasWidth, 0.2f*theRefCanvasHeight, 1.0f);
		thePartButtonRect.localScale = new Vector3 (4.0f,1.0f,1.0f);

		GameObject theVolButtonObj = GameObject.Find ("Volume Settings Button");
		RectTransform theVolButtonRect = theVolButtonObj.GetComponent<RectTransform>();
		theVolButtonRect.position = new Vector3 (0.2f*theRefCanvasWidth, 0.65f*theRefCanvasHeight, 1.0f);
		theVolButtonRect.localScale = new Vector3 (4.0f,1.0f,1.0f);

		GameObject theMasterVolObj = GameObject.Find ("Master Volume Slider");
		RectTransform theMasterVolRect = theMasterVolObj.GetComponent<RectTransform>();
		// The Master, SFX and Music sliders form a column at x 0.25, at heights 0.8, 0.45 and
		// 0.25.
		theMasterVolRect.position = new Vector3 (0.25f*theRefCanvasWidth, 0.8f*theRefCanvasHeight, 1.0f);
		theMasterVolRect.localScale = new Vector3 (4.0f,1.0f,1.0f);

		GameObject theSFXVolObj = GameObject.Find ("SFX Volume Slider");
		RectTransform theSFXVolRect = theSFXVolObj.GetComponent<RectTransform>();
		theSFXVolRect.position = new Vector3 (0.25f*theRefCanvasWidth, 0.45f*theRefCanvasHeight, 1.0f);
		theSFXVolRect.localScale = new Vector3 (4.0f,1.0f,1.0f);

		GameObject theMusicVolObj = GameObject.Find ("Music Volume Slider");
		RectTransform theMusicVolRect = theMusicVolObj.GetComponent<RectTransform>();
		theMusicVolRect.position = new Vector3 (0.25f*theRefCanvasWidth, 0.25f*theRefCanvasHeight, 1.0f);
		theMusicVolRect.localScale = new Vector3 (4.0f,1.0f,1.0f);

		GameObject theArmButtObj = GameObject.Find ("Arm Button");
		RectTransform theArmButtRect = theArmButtObj.GetComponent<RectTransform>();
		// Arm, Leg and Jaw sit on the middle row at x 0.125, 0.375 and 0.625, a quarter of the
		// width apart.
		theArmButtRect.position = new Vector3 (0.125f*theRefCanvasWidth, 0.5f*theRefCanvasHeight, 1.0f);
		theArmButtRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theLegButtObj = GameObject.Find ("Leg Button");
		RectTransform theLegButtRect = theLegButtObj.GetComponent<RectTransform>();
		theLegButtRect.position = new Vector3 (0.375f*theRefCanvasWidth, 0.5f*theRefCanvasHeight, 1.0f);
		theLegButtRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theJawButtObj = GameObject.Find ("Jaw Button");
		RectTransform theJawButtRect = theJawButtObj.GetComponent<RectTransform>();
		theJawButtRect.position = new Vector3 (0.625f*theRefCanvasWidth, 0.5f*theRefCanvasHeight, 1.0f);
		theJawButtRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theSettingsButtObj = GameObject.Find ("Settings");
		RectTransform theSettingsButtRect = theSettingsButtObj.GetComponent<RectTransform>();
		theSettingsButtRect.position = new Vector3 (0.925f*theRefCanvasWidth, 0.875f*theRefCanvasHeight, 1.0f);
		theSettingsButtRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theInfoObj = GameObject.Find ("Visitor Info");
		RectTransform theInfoRect = theInfoObj.GetComponent<RectTransform>();
		theInfoRect.position = new Vector3 (0.075f*theRefCanvasWidth, 0.775f*theRefCanvasHeight, 1.0f);
		theInfoRect.localScale = new Vector3 (1.0f,1.0f,1.0f);

		GameObject theDisplayObj = GameObject.Find ("Visitor Display");
		RectTransform theDisplayRect = theDisplayObj.GetComponent<RectTransform>();
		// Visitor Display and Visitor Display Repeat get the same position and scale, so they
		// overlap exactly.
		theDisplayRect.position = new Vector3 (0.055f*theRefCanvasWidth, 0.725f*theRefCanvasHeight, 1.0f);
		theDisplayRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theDisplayRepeatObj = GameObject.Find ("Visitor Display Repeat");
		RectTransform theDisplayRepeatRect = theDisplayRepeatObj.GetComponent<RectTransform>();
		theDisplayRepeatRect.position = new Vector3 (0.055f*theRefCanvasWidth, 0.725f*theRefCanvasHeight, 1.0f);
		theDisplayRepeatRect.localScale = new Vector3 (0.5f,0.5f,1.0f);

		GameObject theTriggerObj = GameObject.Find ("LevelUp Trigger");
		RectTransform theTriggerRect = theTriggerObj.GetComponent<RectTransform>();
		// Near the lower-left corner: on a 1920 by 1080 canvas this is (105.6, 162, 1).
		theTriggerRect.position = new Vector3 (0.055f*theRefCanvasWidth, 0.15f*theRefCanvasHeight, 1.0f);
		theTriggerRect.localScale = new Vector3 (0.5f,0.5f,1.0f);
	}
}
