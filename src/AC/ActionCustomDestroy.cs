using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomDestroy : Action
    {
        public GameObject obj;

        public ActionCustomDestroy ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Destroy Object BGS";
            description = "Destroys Object BGS.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // Destroys by the scene name "BackgroundSoundPersist"; the obj field is never used.
            UnityEngine.Object.Destroy(GameObject.Find("BackgroundSoundPersist"));
            return 0f;
        }
    }
}
