/*
 * Adds an Adventure Creator action that activates or deactivates modifiedGameObject according to
 * setActive, which defaults to true. It returns 0, so the action list moves on at once.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

namespace AC
{
    [System.Serializable]
    public class ActionCustomSetGameObject : Action
    {
        public GameObject modifiedGameObject;
        public bool setActive = true;

        public ActionCustomSetGameObject ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set Active or Deactive";
            description = "Set GameObject to Active or Deactive.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // Deactivating the object also leaves its children inactive in the hierarchy until it
            // is reactivated.
            if (setActive)
            {
                modifiedGameObject.SetActive(true);
            }
            else
            {
                modifiedGameObject.SetActive(false);
            }
            
            return 0f;
        }
    }
}
