using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomSetAdTrigger : Action
    {
        public visitor2AdTriggers adTrigger;

        public ActionCustomSetAdTrigger ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set Ad Trigger";
            description = "Sets advertisement trigger on scene transition.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {

            // Only the scene trigger sets the static flag, and it is never cleared here.
            if (adTrigger == visitor2AdTriggers.scene)
            {
                initializeTransition.adTrigger = true;
            }
            return 0f;
        }

    }
}
