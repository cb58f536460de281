/*
 * Adds an Adventure Creator action that sets the mute state of the background music's AudioSource
 * from the mute field. It looks up a GameObject named BackgroundSoundPersist first and falls back
 * to one named BackgroundSound. If neither exists, Run does nothing and still returns 0.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomMuteBG : Action
    {
        public GameObject backgroundSound;
        public bool mute;

        public ActionCustomMuteBG ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Mute BG Music";
            description = "mutes BG music).";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // The persistent object takes priority, so when both exist only it is muted.
            if (GameObject.Find("BackgroundSoundPersist") != null)
            {
                GameObject.Find("BackgroundSoundPersist").GetComponent<AudioSource>().mute = mute;
            }
            else if (GameObject.Find("BackgroundSound") != null)
            {
                GameObject.Find("BackgroundSound").GetComponent<AudioSource>().mute = mute;
            }
            return 0f;
        }
    }
}
