using UnityEngine;
using System.Collections.Generic;
using System.Linq;


namespace AC
{
	/** A data container for custom 'Presets' - saves a collection of Variables and their values for later retrieval. */
	[System.Serializable]
	public class VarPreset
	{

		/** The user-set label */
		public string label;
		/** The unique ID number */
		public int ID;
		/** The Variable values */
		public List<PresetValue> presetValues = new List<PresetValue>();


		/**
		 * Initializes a new instance of the <see cref="AC.VarPreset"/> class.
		 * <param name = "_vars">Each of the PresetValues' starting parameters will be based on given Variables</param>
		 * <param name = "idArray">An array of unique ID numbers that cannot be used for this instance</param>
		 */
		public VarPreset (List<GVar> _vars, int[] idArray)
		{
			presetValues = new List <PresetValue>();
			presetValues.Clear ();
			
			foreach (GVar var in _vars)
			{
				presetValues.Add (new PresetValue (var));
			}
			
			// ID starts at zero and steps up once for each taken value it meets, checked in
			// ascending order. For example, {0, 1, 2} and {1, 0} end at 3 and 2.
			foreach (int _id in idArray.OrderBy (id => id))
			{
				if (ID == _id)
				{
					ID ++;
				}
			}
			
			label = "New preset";
		}
		
		
		/**
		 * Ensures that the list of PresetValues matches that of a given list of Variables, and add/remove PresetValues as necessary.
		 * <param name = "_vars">A list of Variables to synch against</param>
		 */
		public void UpdateCollection (List <GVar> _vars)
		{
			foreach (GVar var in _vars)
			{
				bool foundMatch = false;
				foreach (PresetValue presetValue in presetValues)
				{
					if (presetValue.id == var.id)
					{
						foundMatch = true;
						break;
					}
				}
				
				if (!foundMatch)
				{
					presetValues.Add (new PresetValue (var));
				}
			}
			
			// Second pass: drops entries whose variable is no longer in the list. Adding happens
			// first, so every variable still present keeps exactly one entry.
			for (int i=0; i<presetValues.Count; i++)
			{
				bool foundMatch = false;
				foreach (GVar var in _vars)
				{
					if (presetValues[i].id == var.id)
					{
						foundMatch = true;
						break;
					}
				}
				
				if (!foundMatch)
				{
					presetValues.RemoveAt (i);
					// RemoveAt shifts the next entry into slot i. Stepping back makes the loop
					// check that entry rather than skip it.
					i--;
				}
			}
		}
		
		
		/**
		 * Ensures that the list of PresetValues matches that of a given Variable, and adds a new PresetValue if necessary.
		 * <param name = "_var">A list of Variables to synch against</param>
		 */
		public void UpdateCollection (GVar _var)
		{
			// This overload only adds a missing entry and never removes one.
			bool foundMatch = false;
			foreach (PresetValue presetValue in presetValues)
			{
				if (presetValue.id == _var.id)
				{
					foundMatch = true;
					break;
				}
			}
			
			if (!foundMatch)
			{
				presetValues.Add (new PresetValue (_var));
			}
		}
		
		
		/**
		 * <param name = "_var">The Variable instance to search for</param>
		 * <returns>The PresetValue whose ID matches a given Variable's ID. If there is no match, a new PresetValue will be created and returned.</returns>
		 */
		public PresetValue GetPresetValue (GVar _var)
		{
			foreach (PresetValue presetValue in presetValues)
			{
				if (presetValue.id == _var.id)
				{
					return presetValue;
				}
			}
			
			// If not found, add it
			PresetValue newPreset = new PresetValue (_var);
			// The new entry is stored, so a second lookup returns this same object instead of
			// creating another.
			presetValues.Add (newPreset);
			return newPreset;
		}
		
		
		/**
		 * <param name = "variableID">The unique ID number of the Variable instance to search for</param>
		 * <returns>The PresetValue whose ID matches a given Variable ID. If there is no match, null will be returned.</returns>
		 */
		public PresetValue GetPresetValue (int variableID)
		{
			foreach (PresetValue presetValue in presetValues)
			{
				if (presetValue.id == variableID)
				{
					return presetValue;
				}
			}
			
			// Unlike the GVar overload, nothing is added here, so callers must handle null.
			return null;
		}
		
	}

}
