using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomSFXStop : Action
    {
        public GameObject SFXPlayer;

        public ActionCustomSFXStop ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Stop SFX Source";
            description = "Stops the SFX Source.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // Finishes at once and does not wait for the sound to stop.
            SFXPlayer.GetComponent<controllerAudio>().stopSFXSource();
            return 0f;
        }

    }
}
