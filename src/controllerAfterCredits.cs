/*
 * Hooks each button to a click handler chosen by its GameObject name. The two handlers that load a
 * scene write two global integer variables first and then load the same scene, and differ only in
 * the value given to variable 51. The third handler opens a fixed web address.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;
using UnityEngine.SceneManagement;

public class controllerAfterCredits : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		Button thisButton = GetComponent<Button>();
		// The object must have a Button component. Names not listed here get no click handler at
		// all.
		if (gameObject.name == "MainMenuButton") {

			thisButton.onClick.AddListener (OnClickMainMenu);

		} else if (gameObject.name == "ReplayButton" || gameObject.name == "Balloon1" || gameObject.name == "Balloon2" || gameObject.name == "Mouthy1" || gameObject.name == "Mouthy2") {

			thisButton.onClick.AddListener (OnClickReplay);

		} else if (gameObject.name == "Link") {

			thisButton.onClick.AddListener (OnClickLink);
		}
	}

	void OnClickMainMenu() {

		GlobalVariables.SetIntegerValue (0, 0, true);
		GlobalVariables.SetIntegerValue (51, 0, true);

		SceneManager.LoadScene (6);     

	}

	void OnClickReplay() {

		GlobalVariables.SetIntegerValue (0, 0, true);
		// The only difference from the main-menu handler is this value, 7 rather than 0.
		GlobalVariables.SetIntegerValue (51, 7, true);

		SceneManager.LoadScene (6);    

	}

	void OnClickLink() {
		
		Application.OpenURL ("http://www.bralanix.com/contest/");

	}
		
}
