using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomComparePositions : ActionCheck
    {
        public GameObject inputGameObject;
        public Marker inputMarker;

        public ActionCustomComparePositions ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Compare Positions";
            description = "Compare positions between GameObjects and Markers.";
        }

        /// <summary>
        /// True only when the two world positions match under Unity's Vector3 equality, which
        /// allows a very small tolerance; both references must be assigned.
        /// </summary>
        public override bool CheckCondition ()
        {
            return inputGameObject.transform.position == inputMarker.transform.position;
        }

    }
}
