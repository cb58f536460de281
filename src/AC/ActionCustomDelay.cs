using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomDelay : Action
    {
        public float returningWaitTime;

        public ActionCustomDelay ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Delay AC";
            description = "Delays Adventure Creator for the desired float of time.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // The first call waits returningWaitTime seconds and the second ends the action, so a
            // value of 0 gives no pause.
            if (isRunning)
            {
                isRunning = false;
                return 0f;
            }
            
            isRunning = true;
            return returningWaitTime;
        }
    }
}
