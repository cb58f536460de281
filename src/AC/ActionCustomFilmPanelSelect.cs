/*
 * Adds an Adventure Creator action that selects a film panel by name on a filmPanelStateMachine
 * component and then waits one second. The first Run selects the panel, sets isRunning and returns
 * 1. The next call clears the flag and returns 0, ending the action.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomFilmPanelSelect : Action
    {
        public GameObject filmPanelStateMachine;
        public String selectedFilmPanelName;
        public int selectedFilmPanelIndex;

        public ActionCustomFilmPanelSelect ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Select Film Panel";
            description = "Select the Film Panel Index in the State Machine.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            if (isRunning)
            {
                isRunning = false;
                return 0f;
            }
            filmPanelStateMachine.GetComponent<filmPanelStateMachine>().selectPanel(selectedFilmPanelName, false);
            
            isRunning = true;
            return 1f;
        }

    }
}
