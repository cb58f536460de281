/*
 * Adds an Adventure Creator action that starts a cutscene on a cutsceneStateMachine component by
 * name or index, and waits for the time that component returns. The first Run starts the cutscene
 * and sets isRunning. When Run is called again with isRunning set, it clears the flag and returns
 * 0 to end the action.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomCutscenePlay : Action
    {
        public GameObject cutsceneStateMachine;
        public String selectedCutsceneName;
        public int selectedCutsceneIndex;
        public bool useParameterName = true;

        private float returningWaitTime;

        public ActionCustomCutscenePlay ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Play Cutscene";
            description = "Play the Cutscene Index from the State Machine.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            if (isRunning)
            {
                isRunning = false;
                return 0f;
            }
            // useParameterName defaults to true, so the name is used unless it is switched off.
            if (useParameterName)
            {
                returningWaitTime = cutsceneStateMachine.GetComponent<cutsceneStateMachine>().playCutscene(selectedCutsceneName);
            }
            else
            {
                returningWaitTime = cutsceneStateMachine.GetComponent<cutsceneStateMachine>().playCutscene(selectedCutsceneIndex);
            }
            
            isRunning = true;
            return returningWaitTime;
        }
    }
}
