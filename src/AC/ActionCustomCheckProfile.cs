/*
 * Adds an Adventure Creator check action that compares a value inside a profile object on the
 * first saved game with the same value in a second profile or with a value entered on the action.
 * CheckCondition chooses integer or boolean mode from selectInteger and selectBoolean, with
 * integer tested first. It then picks the comparison from compareIntegerMethod or
 * compareBoolMethod. Each side is read through getSaveLoadProperty, which finds the profile by
 * reflection over SaveLoad.savedGames[0]. Integer mode reads thumbStates at index, and boolean
 * mode reads the profile property named by boolName.
 */
using AC;
using UnityEngine;
using System;
using System.Linq; //IOrderedEnumerable

// The concept of the following code is to sub-class the generic AC Action class in order to define a customised action script.

namespace AC
{
    /// <summary>
    /// As an ActionCheck, its work is done in CheckCondition, which returns true or false to choose
    /// the outcome rather than a wait time.
    /// </summary>
    [System.Serializable]
    // serializable provides the function fields defined below to be exposed in the properties in the editor.

    public class ActionCustomCheckProfile : ActionCheck
    {
        /// <summary>
        /// Position in thumbStates read in integer mode; the same index is used for both profiles
        /// when two are compared.
        /// </summary>
        public int index;

        /// <summary>
        /// CheckCondition tests selectInteger before selectBoolean, so if both are true only the
        /// integer comparison runs.
        /// </summary>
        public bool selectInteger;
        public bool selectBoolean;

        /// <summary>
        /// TwoCounterValues compares two named profiles, and EnteredValue compares one profile with
        /// enteredInteger or enteredBoolean. Any other value makes CheckCondition return false.
        /// </summary>
        public compareMethod selectMethod = new compareMethod();

        /// <summary>
        /// Name of the savedGames[0] property holding the profile on the left of every comparison.
        /// </summary>
        public String selectedSaveLoadString;
        /// <summary>
        /// Name of the second profile's property; it is read only under TwoCounterValues.
        /// </summary>
        public String comparedSaveLoadString;
        /// <summary>
        /// Bool property read from each profile in boolean mode; both sides of a two-profile
        /// comparison use this same name.
        /// </summary>
        public String boolName;

        /// <summary>
        /// compareBoolMethod applies only in boolean mode and compareIntegerMethod only in integer
        /// mode. A value with no branch below leaves the result false.
        /// </summary>
        public compareBoolCondition compareBoolMethod = new compareBoolCondition();
        public compareIntCondition compareIntegerMethod = new compareIntCondition();

        public string enteredString;
        /// <summary>
        /// Right-hand values for EnteredValue mode, so LessThan means stored value &lt;
        /// enteredInteger.
        /// </summary>
        public int enteredInteger;
		public bool enteredBoolean;


        /// <summary>
        /// Sets how the action is listed in the editor's Custom category; none of this affects the
        /// comparison.
        /// </summary>
        public ActionCustomCheckProfile ()
        {
            isDisplayed = true;
            category = ActionCategory.Custom;
            title = "Check Profile value";
            description = "Check the profile Property against Counter Values.";
        }


        // override related base class function and its method to determine the action's functionality in the scene!
        public override bool CheckCondition ()
        {

            // Each branch returns true as soon as its comparison holds. Any path that does not
            // return falls through to the final return false.
            if (selectMethod == compareMethod.TwoCounterValues)
            {
                if (selectInteger)
                {
                    if (compareIntegerMethod == compareIntCondition.EqualTo)
                    {
                        // Logs both sides before the equality test. Each call repeats the
                        // reflection lookup, so this branch reads each profile twice.
                        Debug.Log("1 " + (int) getSaveLoadProperty(selectedSaveLoadString,index));
                        Debug.Log("2 " + (int) getSaveLoadProperty(comparedSaveLoadString,index));
                        // With index 2, if both profiles hold 4 at thumbStates[2] this returns
                        // true; with 4 and 5 it falls through to false.
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) == (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.NotEqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) != (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) < (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThenEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) <= (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) > (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThanEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) >= (int) getSaveLoadProperty(comparedSaveLoadString,index))
                        {
                            return true;
                        }
                    }
                }
                else if (selectBoolean)
                {
                    // Each side reads boolName from its own profile. For example, true on the
                    // first and false on the second makes NotEqualTo return true.
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((bool)getSaveLoadProperty(selectedSaveLoadString,boolName) == (bool)getSaveLoadProperty(comparedSaveLoadString,boolName))
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((bool)getSaveLoadProperty(selectedSaveLoadString,boolName) != (bool)getSaveLoadProperty(comparedSaveLoadString,boolName))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (selectMethod == compareMethod.EnteredValue)
            {
                // These are the same integer comparisons, with the fixed enteredInteger on the
                // right. A stored 3 with enteredInteger 5 and LessThenEqual returns true.
                if (selectInteger)
                {
                    if (compareIntegerMethod == compareIntCondition.EqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) == enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.NotEqualTo)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) != enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) < enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.LessThenEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) <= enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThan)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) > enteredInteger)
                        {
                            return true;
                        }
                    }
                    else if (compareIntegerMethod == compareIntCondition.MoreThanEqual)
                    {
                        if ((int) getSaveLoadProperty(selectedSaveLoadString,index) >= enteredInteger)
                        {
                            return true;
                        }
                    }
                }
                else if (selectBoolean)
                {
                    // Compares the profile's boolName property with enteredBoolean.
                    if (compareBoolMethod == compareBoolCondition.EqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString,boolName) == enteredBoolean)
                        {
                            return true;
                        }
                    }
                    else if (compareBoolMethod == compareBoolCondition.NotEqualTo)
                    {
                        if ((bool) getSaveLoadProperty(selectedSaveLoadString,boolName) != enteredBoolean)
                        {
                            return true;
                        }
                    }
                }    
            }
            // Reached when no comparison held, or when selectMethod, the mode flags or the chosen
            // enum value matched no branch.
            return false;
        }

        /// <summary>
        /// Finds a property on the first saved game by exact, case-sensitive name, casts it to
        /// profile and returns one thumbStates entry; index must be an int when selectInteger is
        /// set, and otherwise names the profile's bool property to return.
        /// </summary>
        private object getSaveLoadProperty(string selectedProperty, object index)
        {
            
            // Placeholder that is replaced by the found profile before any read.
            profile proName = new profile();
            // Only the first entry of savedGames is searched; its public properties are listed
            // once and scanned in order.
            var properties = SaveLoad.savedGames[0].GetType().GetProperties();

            foreach (var property in properties)
            {
                // On a name match the property value is cast to profile, so the named property
                // must hold a profile.
                if (property != null && property.Name == selectedProperty)
                {
                    proName = (profile)property.GetValue(SaveLoad.savedGames[0], null);
                    // The branch follows the selectInteger field, not the argument's type. In
                    // boolean mode the profile's own public properties are searched instead.
                    if (selectInteger)
                    {
                        return proName.thumbStates[(int) index];
                    }
                    foreach (var boolProperty in proName.GetType().GetProperties())
                    {
                        // If no bool property matches, the outer loop continues, finds no second
                        // match, and the method logs and returns null.
                        if (boolProperty.Name == (string) index)
                        {
                            return boolProperty.GetValue(proName, null);
                        }
                    }
                }
            }
            // Reached when either name matches nothing. Callers cast the result directly, so the
            // log line is the first sign of a wrong name.
            Debug.Log("Property Does Not Exist");
            return null;
        }


        //turn on and off parameters
		private void toggleInteger (bool newvalue)
        {
            // Turning integer mode on clears boolean mode. Turning it off leaves selectBoolean
            // unchanged, so both flags can end up false and CheckCondition returns false.
            if (newvalue == true)
            {
                selectBoolean = false;
            }
            selectInteger = newvalue;
        }

        /// <summary>
        /// Mirror of toggleInteger: turning boolean mode on clears selectInteger.
        /// </summary>
        private void toggleBoolean (bool newvalue)
        {
            if (newvalue == true)
            {
                selectInteger = false;
            }
            selectBoolean = newvalue;
        }
    }
}
