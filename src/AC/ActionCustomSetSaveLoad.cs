using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomSetSaveLoad : Action
    {
        public bool selectString;
        public bool selectInteger;
        public bool selectBoolean;
        public String selectedSaveLoadString;
        public String newSaveLoadString;
        public int newSaveLoadInteger;
        public bool newSaveLoadBoolean;

        public ActionCustomSetSaveLoad ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set SaveLoad Property";
            description = "Select the SaveLoad Property Name and Set the Value.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            if (selectString)
            {
                setSaveLoadProperty(selectedSaveLoadString, newSaveLoadString);
            }
            else if (selectInteger)
            {
                setSaveLoadProperty(selectedSaveLoadString, newSaveLoadInteger);
            }
            else if (selectBoolean)
            {
                setSaveLoadProperty(selectedSaveLoadString, newSaveLoadBoolean);
            }
            // Every run saves, including runs where no type flag is set and no value changed.
            isRunning = true;
            initializeHints.updateHintProgress();
            SaveLoad.Save();
            return 0f;
        }

        /// <summary>
        /// Assigns newValue to the first saved game's property whose name matches exactly; a value
        /// of the wrong type makes SetValue throw.
        /// </summary>
        private void setSaveLoadProperty(string selectedProperty, object newValue)
        {
            // Uses slot 0 of SaveLoad.savedGames only; the list must hold at least one entry.
            var properties = SaveLoad.savedGames[0].GetType().GetProperties();
            bool propertyExists = false;

            foreach (var property in properties)
            {
                if (property != null && property.Name == selectedProperty)
                {
                    property.SetValue(SaveLoad.savedGames[0], newValue, null);
                    propertyExists = true;
                }
            }
            if (!propertyExists)
            {
                Debug.Log("Property Does Not Exist");
            }

        }


        //turn on and off parameters
		private void toggleString (bool newvalue)
        {
            // Turning one type on clears the other two, so Run writes just one value.
            if (newvalue)
            {
                selectBoolean = false;
                selectInteger = false;
            }         
            selectString = newvalue;
        }

        private void toggleInteger (bool newvalue)
        {
            if (newvalue)
            {
                selectBoolean = false;
                selectString = false;
            }            
            selectInteger = newvalue;
        }

        private void toggleBoolean (bool newvalue)
        {
            if (newvalue)
            {
                selectString = false;
                selectInteger = false;
            }            
            selectBoolean = newvalue;
        }
    }
}
