using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomSFXPlay : Action
    {
        public GameObject SFXPlayer;
        public String selectedSFXSourceName;
        public float intentionalDelay;

        public ActionCustomSFXPlay ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Play SFX Source";
            description = "Selects and Plays the SFX Source File.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {

            // Returns at once, so any delay handled by controllerAudio does not hold up the action
            // list.
            SFXPlayer.GetComponent<controllerAudio>().callConcurrentFunction(intentionalDelay, selectedSFXSourceName);
            return 0f;
        }
    }
}
