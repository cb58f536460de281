/*
 * Adds an Adventure Creator check action that compares a public property of the first saved game,
 * found by name through reflection, with a second such property or with a value entered on the
 * action. CheckCondition picks string, integer or boolean mode from its flags in that order. It
 * then takes the comparison from compareBoolMethod for strings and bools, or from
 * compareIntegerMethod for ints. Each side comes from getSaveLoadProperty as a boxed object for
 * the caller to cast. The toggle methods clear the other two flags whenever one is switched on.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    /// <summary>
    /// As an ActionCheck, its result is the bool from CheckCondition, not a wait time.
    /// </summary>
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomCheckSaveLoad : ActionCheck
    {
        /// <summary>
        /// Mode flags are tested string first, then integer, then boolean; only the first true one
        /// is used.
        /// </summary>
        public bool selectString;
        public bool selectInteger;
        public bool selectBoolean;
        /// <summary>
        /// TwoCounterValues compares two named properties, and EnteredValue compares one with the
        /// entered field of the active mode. Any other value yields false.
        /// </summary>
        public compareMethod selectMethod = new compareMethod();
        /// <summary>
        /// Exact, case-sensitive name of the property on the left of every comparison.
        /// </summary>
        public String selectedSaveLoadString;
        /// <summary>
        /// Name of the right-hand property, read only under TwoCounterValues.
        /// </summary>
        public String comparedSaveLoadString;

        /// <summary>
        /// Strings reuse the bool condition enum, so only EqualTo and NotEqualTo apply to them.
        /// Ordering tests exist only for ints.
        /// </summary>
        public compareBoolCondition compareBoolMethod = new compareBoolCondition();
        public compareIntCondition compareIntegerMethod = new compareIntCondition();

        /// <summary>
        /// Right-hand values for EnteredValue mode; only the one matching the active flag is read.
        /// </summary>
        public string enteredString;
        public int enteredInteger;
		public bool enteredBoolean;


        /// <summary>
        /// Only sets how the action is listed in the editor; no comparison state is set here.
        /// </summary>
        public ActionCustomCheckSaveLoad ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Check SaveLoad Property";
            description = "Check the SaveLoad Property Name against Counter Values.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override bool CheckCondition ()
        {

            // Each branch returns true once its comparison holds. Every other path reaches the
            // final return false.
            if (selectMethod == compareMethod.TwoCounterValues)
            {
                if (selectString)
                {
                    // Both sides are cast to string, so == compares contents, not references. For
                    // example, two properties both holding the same text give true for EqualTo.
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((string)getSaveLoadProperty(selectedSaveLoadString) == (string)getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((string)getSaveLoadProperty(selectedSaveLoadString) != (string)getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                }
                else if (selectInteger)
                {
                    if (compareIntegerMethod == compareIntCondition.EqualTo)
                    {
                        // Logs both values before comparing. Each call reruns the reflection
                        // lookup, so each property is read twice in this branch.
                        Debug.Log("1 " + (int) getSaveLoadProperty(selectedSaveLoadString));
                        Debug.Log("2 " + (int) getSaveLoadProperty(comparedSaveLoadString));
                        // Stored values 7 and 7 give true. Values 7 and 8 fall through to false
                        // here, but give true under NotEqualTo, LessThan and LessThenEqual.
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) == (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.NotEqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) != (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) < (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThenEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) <= (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) > (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThanEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) >= (int) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                }
                else if (selectBoolean)
                {
                    // Both properties must hold bools for these casts.
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString) == (bool) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString) != (bool) getSaveLoadProperty(comparedSaveLoadString))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (selectMethod == compareMethod.EnteredValue)
            {
                // Compares one stored string with enteredString by content, case-sensitively.
                if (selectString)
                {
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((string)getSaveLoadProperty(selectedSaveLoadString) == enteredString)
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((string)getSaveLoadProperty(selectedSaveLoadString) != enteredString)
                        {
                            return true;
                        }
                    }
                }
                else if (selectInteger)
                {
                    // The stored int is on the left. A stored 3 with enteredInteger 5 is true for
                    // LessThan and LessThenEqual and false for the other three ordering tests.
                    if (compareIntegerMethod == compareIntCondition.EqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) == enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.NotEqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) != enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) < enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThenEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) <= enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) > enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThanEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString) >= enteredInteger)
                        {
                            return true;
                        }
                    }
                }
                else if (selectBoolean)
                {
                    // Compares the stored bool with enteredBoolean.
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString) == enteredBoolean)
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString) != enteredBoolean)
                        {
                            return true;
                        }
                    }
                }    
            }
            // Reached when no comparison held, or when no mode flag, selectMethod value or enum
            // value matched a branch.
            return false;
        }

        /// <summary>
        /// Returns the boxed value of the first savedGames[0] property whose name equals
        /// selectedProperty, or logs and returns null when none matches.
        /// </summary>
        private object getSaveLoadProperty(string selectedProperty)
        {
            // Reads only the first saved game; other savedGames entries are not searched.
            var properties = SaveLoad.savedGames[0].GetType().GetProperties();

            foreach (var property in properties)
            {
                if (property != null && property.Name == selectedProperty)
                {
                    // Returns on the first match. The caller's cast requires the property's type
                    // to fit the selected mode.
                    return property.GetValue(SaveLoad.savedGames[0], null);
                }
            }
            // Only a name that matches no property reaches this log.
            Debug.Log("Property Does Not Exist");
            return null;
        }


        //turn on and off parameters
		private void toggleString (bool newvalue)
        {
            // Switching string mode on clears the other two flags; switching it off clears only
            // selectString.
            if (newvalue == true)
            {
                selectBoolean = false;
                selectInteger = false;
            }
            selectString = newvalue;
        }

        /// <summary>
        /// Switching integer mode on clears string and boolean modes.
        /// </summary>
        private void toggleInteger (bool newvalue)
        {
            if (newvalue == true)
            {
                selectBoolean = false;
                selectString = false;
            }
            selectInteger = newvalue;
        }

        /// <summary>
        /// Switching boolean mode on clears string and integer modes.
        /// </summary>
        private void toggleBoolean (bool newvalue)
        {
            if (newvalue == true)
            {
                selectString = false;
                selectInteger = false;
            }
            selectBoolean = newvalue;
        }
    }
}
