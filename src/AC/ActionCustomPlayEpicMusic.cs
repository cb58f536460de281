/*
 * Adds an Adventure Creator action that calls switchToEpicMusic on the controllerAudio component
 * of the background sound object. It prefers BackgroundSoundPersist over BackgroundSound and does
 * nothing when neither is found. Returning 0 lets the action list continue in the same frame.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomPlayEpicMusic : Action
    {
        public GameObject backgroundSound;

        public ActionCustomPlayEpicMusic ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Play Intense Music";
            description = "Selects and Plays the second music track in backgroundSound (unless in the living room).";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            if (GameObject.Find("BackgroundSoundPersist") != null)
            {
                GameObject.Find("BackgroundSoundPersist").GetComponent<controllerAudio>().switchToEpicMusic();
            }
            else if (GameObject.Find("BackgroundSound") != null)
            {
                GameObject.Find("BackgroundSound").GetComponent<controllerAudio>().switchToEpicMusic();
            }
            return 0f;
        }
    }
}
