/*
 * Adds an Adventure Creator action that writes one value into a profile held in a property of the
 * first saved game, then updates hint progress and saves. Integer mode sets thumbStates[index],
 * and boolean mode sets the profile property named boolName. setSaveLoadProperty reads the profile
 * by reflection, changes it, and assigns it back to the same property. Assigning it back stores
 * the change even if the getter hands out a copy.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomSetProfile : Action
    {
        public bool selectString;
        public bool selectInteger;
        public bool selectBoolean;
        public String selectedSaveLoadString;
        public String newSaveLoadString;
        public String boolName;
        public int newSaveLoadInteger;
        public int index;
        public bool newSaveLoadBoolean;

        public ActionCustomSetProfile ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Set Profile Property";
            description = "Select the Profile Name and Set the Value.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override float Run()
        {
            // Integer mode is tested first. With neither flag set, no value is written, yet hints
            // are still updated and the game still saved.
            if (selectInteger)
            {
                setSaveLoadProperty(selectedSaveLoadString, index, newSaveLoadInteger);
            }
            else if (selectBoolean)
            {
                setSaveLoadProperty(selectedSaveLoadString, boolName, newSaveLoadBoolean);
            }
            isRunning = true;
            initializeHints.updateHintProgress();
            SaveLoad.Save();
            return 0f;
        }

        private void setSaveLoadProperty(string selectedProperty, object indname, object newValue)
        {
            // Placeholder that is replaced when the named property is found.
            profile proName = new profile();
            var properties = SaveLoad.savedGames[0].GetType().GetProperties();
            bool propertyExists = false;

            foreach (var property in properties)
            {
                if (property != null && property.Name == selectedProperty)
                {
                    proName = (profile)property.GetValue(SaveLoad.savedGames[0], null);
                    propertyExists = true;
                }
            }

            // If selectedProperty matched nothing, these writes go to the placeholder, and the
            // final loop has nothing to assign it to.
            if (selectInteger)
            {
                // For example, index 2 and newSaveLoadInteger 1 set thumbStates[2] to 1.
                proName.thumbStates[(int) indname] = (int) newValue;
            }
            else if (selectBoolean)
            {
                // Sets the profile's bool property that indname names.
                var properties2 = proName.GetType().GetProperties();

            foreach (var property in properties2)
            {
                if (property != null && property.Name == (string) indname)
                {
                    property.SetValue(proName, newValue, null);
                    // A matching bool name sets propertyExists even when the profile itself was
                    // not found, so the log below is skipped.
                    propertyExists = true;
                }
            }
            }

            // Stores the changed profile back into the saved game; SaveLoad.Save in Run then
            // persists it.
            foreach (var property in properties)
            {
                if (property != null && property.Name == selectedProperty)
                {
                    property.SetValue(SaveLoad.savedGames[0], proName, null);
                    propertyExists = true;
                }
            }
            if (!propertyExists)
            {
                Debug.Log("Property Does Not Exist");
            }

        }


        //turn on and off parameters
        private void toggleInteger (bool newvalue)
        {
            // Turning integer mode on clears the other flags; turning it off leaves them
            // unchanged.
            if (newvalue)
            {
                selectBoolean = false;
                selectString = false;
            }         
            selectInteger = newvalue;
        }

        private void toggleBoolean (bool newvalue)
        {
            // Turning boolean mode on clears string and integer modes.
            if (newvalue)
            {
                selectString = false;
                selectInteger = false;
            }            
            selectBoolean = newvalue;
        }
    }
}
