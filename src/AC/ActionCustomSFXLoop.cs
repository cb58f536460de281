using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomSFXLoop : Action
    {
        public GameObject SFXPlayer;
        public bool selectedSFXLoopSetting;

        public ActionCustomSFXLoop ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set SFX Loop";
            description = "Selects and Sets the SFX Loop Setting.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // SFXPlayer must carry a controllerAudio component, otherwise this call throws.
            SFXPlayer.GetComponent<controllerAudio>().switchSFXLoop(selectedSFXLoopSetting);
            return 0f;
        }
    }
}
