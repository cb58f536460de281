/*
 * Shows the Canvas on the object named "Settings Screen" and hides the Canvas on "Top Level
 * Canvas", then finishes at once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using CnControls;



namespace AC
{
	[System.Serializable]
	public class SettingsOn : Action
	{
		public GameObject objectToAffect;
		public bool enabledState;
		 

		public SettingsOn()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Turn on Settings Menu";
			description = "This script causes the HUD to disappear and the Settings Menu to appear.";

		}



		/// <summary>
		/// Both objects are looked up by exact name on every run. If either is absent, Find returns
		/// null and the GetComponent call throws.
		/// </summary>
		override public float Run ()
        {
			//find settings canvas
			GameObject settingsScreen = GameObject.Find("Settings Screen");
			//turn it on
			Canvas theCanvas = settingsScreen.GetComponent<Canvas>();
        	theCanvas.enabled = true;

		    GameObject topLevelCanvas = GameObject.Find("Top Level Canvas");
			//turn it off
			Canvas theCanvas2 = topLevelCanvas.GetComponent<Canvas>();
        	// Only the Canvas component is disabled, so the object and its other components stay
        	// active.
        	theCanvas2.enabled = false;
			

        
			return 0f;

        }


	}
}
