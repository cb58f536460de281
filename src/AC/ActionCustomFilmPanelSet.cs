using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomFilmPanelSet : Action
    {
        public GameObject filmPanelStateMachine;
        public int numberOfFilmPanels;

        public ActionCustomFilmPanelSet ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set Film Panel Total";
            description = "Set Total Number of Film Panels in State Machine.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // Runs once and finishes at once, returning no wait.
            filmPanelStateMachine.GetComponent<filmPanelStateMachine>().setNumberOfPanels(numberOfFilmPanels);

            return 0f;
        }
       
    }
}
