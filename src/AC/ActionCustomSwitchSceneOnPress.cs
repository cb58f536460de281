/*
 * Records a destination scene and marker in the first saved-game slot and saves it. It then loads
 * the scene at build index 3, whatever destinationSceneIndex holds, and finishes at once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AC
{
	[System.Serializable]
	public class ActionCustomSwitchSceneOnPress : Action
	{
		public int destinationSceneIndex;

		public int destinationMarkerIndex;

		public ActionCustomSwitchSceneOnPress()
		{
			this.isDisplayed = true;
			category = ActionCategory.Custom;
			title = "Switch Scene";
			description = "Switch Scenes On A Button Press.";
		}

		override public float Run ()
        {
		
			// The marker index goes into the slot's destinationPlayerIndex field. Save runs only
			// after both writes, so both values are stored.
			SaveLoad.savedGames[0].destinationPlayerIndex = destinationMarkerIndex;
			SaveLoad.savedGames[0].destinationSceneIndex = destinationSceneIndex;
				
			Debug.Log("destinationSceneIndex custum action is " + SaveLoad.savedGames[0].destinationSceneIndex);
			SaveLoad.Save ();
			// changes to next scene
			UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        return 0f;
		
        }
	}
}
