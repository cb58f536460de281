/*
 * Drives a two-slot selection strip of animated film panels and turns a finished pair of
 * selections into a saved story flag or a fallback cutscene. The slots live in
 * SaveLoad.savedGames[0].selectedFilmPanels, where "_Alpha" marks an empty slot, "_Black" marks a
 * slot ready for a name, and any other string is a selected name. filmPanelParameterNameStates is
 * a cached copy that is rebuilt from those slots before each read. selectPanel writes a name into
 * the first "_Black" slot and starts emphasizePanel, which animates that panel and then starts
 * checkCutsceneTrigger. When both slots are filled or a set matches, that coroutine sets the flag
 * for the matching trigger set from Start, or plays the fallback, and then empties both slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class filmPanelStateMachine : MonoBehaviour
{
	/// <summary>
	/// While true, checkCutsceneTrigger skips setting flags and emptying the slots. The end of
	/// every checkCutsceneTrigger run sets it back to false, so it can hold back at most one check.
	/// </summary>
	private bool initStates = false;
	public GameObject SFXSound;
	public GameObject backgroundSound;
	/// <summary>
	/// Must carry a cutsceneStateMachine component, which plays the fallback cutscene when two
	/// selections match no trigger set.
	/// </summary>
	public GameObject cutsceneStateMachine;
	/// <summary>
	/// filmPanels, alphaPanels and plusPanels are paired by index. Each film panel needs an
	/// Animator, whose parameters setNumberOfPanels reads by position and selectPanel reads by
	/// name.
	/// </summary>
	public List<GameObject> filmPanels = new List<GameObject>();
	public List<GameObject> alphaPanels = new List<GameObject>();
	public List<GameObject> plusPanels = new List<GameObject>();
	/// <summary>
	/// Has one entry per film panel. Only entries 0 and 1 mirror the saved slots, and the rest stay
	/// "_Alpha". It is public, but each updateFilmPanelStates call overwrites it.
	/// </summary>
	public List<string> filmPanelParameterNameStates = new List<string>();
	/// <summary>
	/// Each inner list holds names that must all be present in the slots. Its position in this list
	/// is the index that checkCutsceneTrigger maps to a saved flag, and the lowest matching index
	/// wins.
	/// </summary>
	private List<List<string>> cutsceneTriggers = new List<List<string>>();

//--------
	void Start()
	{
		// bucket on stump
		List<string> bucketOnStumpTrigger = new List<string>();
		// Registration order is the trigger index: this set is index 0, the next one is 1, and so
		// on up to 36 for the last set below. Inserting a set in the middle shifts every later
		// index away from its entry in the flag mapping in checkCutsceneTrigger.
		bucketOnStumpTrigger.Add("Scene1C-inventory0006");
		bucketOnStumpTrigger.Add("Scene1B-Inventory0003");
		this.addTriggerSet(bucketOnStumpTrigger);

		// seesaw
		List<string> seesawTrigger = new List<string>();
		seesawTrigger.Add("Scene1B-Inventory0004");
		seesawTrigger.Add("Scene1C-inventory0004");
		this.addTriggerSet(seesawTrigger);

		// rock seesaw
		List<string> rockSeesawTrigger = new List<string>();
		rockSeesawTrigger.Add("Scene1C-inventory0001");
		rockSeesawTrigger.Add("Scene1C-inventory0005");
		this.addTriggerSet(rockSeesawTrigger);

		// sock shoe
		List<string> sockShoeTrigger = new List<string>();
		sockShoeTrigger.Add("Scene2Inventory0001");
		sockShoeTrigger.Add("Scene2Inventory0003");
		this.addTriggerSet(sockShoeTrigger);

		// sock hang
		List<string> sockHangTrigger = new List<string>();
		sockHangTrigger.Add("Scene2Inventory0002");
		sockHangTrigger.Add("Scene2Inventory0004");
		this.addTriggerSet(sockHangTrigger);

		// sock shoe
		List<string> sockShoeTrigger2 = new List<string>();
		sockShoeTrigger2.Add("Scene2Inventory0001");
		sockShoeTrigger2.Add("Scene2Inventory0004");
		this.addTriggerSet(sockShoeTrigger2);

		// sock hang
		List<string> sockHangTrigger2 = new List<string>();
		sockHangTrigger2.Add("Scene2Inventory0007");
		sockHangTrigger2.Add("Scene2Inventory0003");
		this.addTriggerSet(sockHangTrigger2);

		// hat hook
		List<string> hatHookTrigger = new List<string>();
		hatHookTrigger.Add("Scene2Inventory0006");
		hatHookTrigger.Add("Scene2Inventory0004");
		this.addTriggerSet(hatHookTrigger);

		//paintings 
		List<string> paintingsTrigger = new List<string>();
		paintingsTrigger.Add("Inventory0004");
		paintingsTrigger.Add("Inventory0020");
		this.addTriggerSet(paintingsTrigger);

		// plate on table
		List<string> plateOnTableTrigger = new List<string>();
		plateOnTableTrigger.Add("Inventory0010");
		plateOnTableTrigger.Add("Inventory0011");
		this.addTriggerSet(plateOnTableTrigger);

		// chips on plate
		List<string> chipsOnPlateTrigger = new List<string>();
		chipsOnPlateTrigger.Add("Inventory0001");
		chipsOnPlateTrigger.Add("Inventory0002");
		this.addTriggerSet(chipsOnPlateTrigger);

		// paint on chips
		List<string> paintOnChipsTrigger = new List<string>();
		paintOnChipsTrigger.Add("Inventory0002");
		paintOnChipsTrigger.Add("Inventory0003");
		this.addTriggerSet(paintOnChipsTrigger);

		// veggie on chips
		List<string> veggieOnChipsTrigger = new List<string>();
		veggieOnChipsTrigger.Add("Inventory0006");
		veggieOnChipsTrigger.Add("Inventory0007");
		this.addTriggerSet(veggieOnChipsTrigger);

		// veggie on chips
		List<string> veggieOnChipsTrigger2 = new List<string>();
		veggieOnChipsTrigger2.Add("Inventory0012");
		veggieOnChipsTrigger2.Add("Inventory0009");
		this.addTriggerSet(veggieOnChipsTrigger2);

		// veggie on chips
		List<string> veggieOnChipsTrigger3 = new List<string>();
		veggieOnChipsTrigger3.Add("Inventory0012");
		veggieOnChipsTrigger3.Add("Inventory0007");
		this.addTriggerSet(veggieOnChipsTrigger3);

		// paint on chips
		List<string> paintOnChipsTrigger2 = new List<string>();
		paintOnChipsTrigger2.Add("Inventory0006");
		paintOnChipsTrigger2.Add("Inventory0008");
		this.addTriggerSet(paintOnChipsTrigger2);

		// hook on roomba
		List<string> hookOnRoombaTrigger = new List<string>();
		hookOnRoombaTrigger.Add("Inventory0020");
		hookOnRoombaTrigger.Add("Inventory0015");
		this.addTriggerSet(hookOnRoombaTrigger);

		// unlock
		List<string> unlockTrigger = new List<string>();
		unlockTrigger.Add("Inventory0014");
		unlockTrigger.Add("Inventory0017");
		this.addTriggerSet(unlockTrigger);

		// jacket on hook
		List<string> jacketOnHookTrigger = new List<string>();
		jacketOnHookTrigger.Add("Inventory0020");
		jacketOnHookTrigger.Add("Inventory0013");
		this.addTriggerSet(jacketOnHookTrigger);

		// jacket on hook
		List<string> jacketOnHookTrigger2 = new List<string>();
		jacketOnHookTrigger2.Add("Inventory0022");
		jacketOnHookTrigger2.Add("Inventory0013");
		this.addTriggerSet(jacketOnHookTrigger2);

		// face on hook
		List<string> faceOnHookTrigger = new List<string>();
		faceOnHookTrigger.Add("Inventory0020");
		faceOnHookTrigger.Add("Inventory0016");
		this.addTriggerSet(faceOnHookTrigger);

		// face on hook
		List<string> faceOnHookTrigger2 = new List<string>();
		faceOnHookTrigger2.Add("Inventory0021");
		faceOnHookTrigger2.Add("Inventory0016");
		this.addTriggerSet(faceOnHookTrigger2);

		// sink iron
		List<string> sinkIronTrigger = new List<string>();
		sinkIronTrigger.Add("DCinventory0001");
		sinkIronTrigger.Add("DCinventory0003");
		this.addTriggerSet(sinkIronTrigger);

		// sink iron over
		List<string> sinkIronOverTrigger = new List<string>();
		sinkIronOverTrigger.Add("DCinventory0002");
		sinkIronOverTrigger.Add("DCinventory0003");
		this.addTriggerSet(sinkIronOverTrigger);

		// sink plugged
		List<string> sinkPluggedTrigger = new List<string>();
		sinkPluggedTrigger.Add("DCinventory0001");
		sinkPluggedTrigger.Add("Scene2Inventory0001");
		this.addTriggerSet(sinkPluggedTrigger);

		// sink iron
		List<string> sinkIronTrigger2 = new List<string>();
		sinkIronTrigger2.Add("DCinventory0003");
		sinkIronTrigger2.Add("DCinventory0004");
		this.addTriggerSet(sinkIronTrigger2);

		// jacket on rock
		List<string> jacketOnRockTrigger = new List<string>();
		jacketOnRockTrigger.Add("Inventory0021");
		jacketOnRockTrigger.Add("Inventory0015");
		this.addTriggerSet(jacketOnRockTrigger);

		// jacket on hat
		List<string> jacketOnHatTrigger = new List<string>();
		jacketOnHatTrigger.Add("Inventory0022");
		jacketOnHatTrigger.Add("Inventory0015");
		this.addTriggerSet(jacketOnHatTrigger);

		// jacket on plate
		List<string> jacketOnPlateTrigger = new List<string>();
		jacketOnPlateTrigger.Add("Inventory0023");
		jacketOnPlateTrigger.Add("Inventory0015");
		this.addTriggerSet(jacketOnPlateTrigger);

		// bleach oven
		List<string> bleachOvenTrigger = new List<string>();
		bleachOvenTrigger.Add("DCinventory0005");
		bleachOvenTrigger.Add("DCinventory0006");
		this.addTriggerSet(bleachOvenTrigger);

		// chem mixed
		List<string> chemMixedTrigger = new List<string>();
		chemMixedTrigger.Add("DCinventory0007");
		chemMixedTrigger.Add("DCinventory0008");
		this.addTriggerSet(chemMixedTrigger);

		// broke mirror
		List<string> brokeMirrorTrigger = new List<string>();
		brokeMirrorTrigger.Add("DCinventory0016");
		brokeMirrorTrigger.Add("DCinventory0011");
		this.addTriggerSet(brokeMirrorTrigger);

		// cut bear
		List<string> cutBearTrigger = new List<string>();
		cutBearTrigger.Add("DCinventory0015");
		cutBearTrigger.Add("DCinventory0010");
		this.addTriggerSet(cutBearTrigger);

		// fill bear
		List<string> fillBearTrigger = new List<string>();
		fillBearTrigger.Add("DCinventory0014");
		fillBearTrigger.Add("DCinventory0013");
		this.addTriggerSet(fillBearTrigger);

		// stool bear
		List<string> stoolBearTrigger = new List<string>();
		stoolBearTrigger.Add("DCinventory0009");
		stoolBearTrigger.Add("DCinventory0013");
		this.addTriggerSet(stoolBearTrigger);

		// stool bear
		List<string> stoolBearTrigger2 = new List<string>();
		stoolBearTrigger2.Add("DCinventory0009");
		stoolBearTrigger2.Add("DCinventory0012");
		this.addTriggerSet(stoolBearTrigger2);

		// stool bear
		List<string> stoolBearTrigger3 = new List<string>();
		stoolBearTrigger3.Add("DCinventory0009");
		stoolBearTrigger3.Add("DCinventory0010");
		this.addTriggerSet(stoolBearTrigger3);

		// Gives the cache one "_Alpha" per film panel before any selection; the saved slots are
		// not read here.
		filmPanelParameterNameStates.Clear();
		foreach(GameObject newPanel in this.filmPanels)
		{
			filmPanelParameterNameStates.Add("_Alpha");
		}
		foreach(GameObject newAlphaPanel in this.alphaPanels)
		{
			// Alpha overlays start disabled and fully transparent white. emphasizePanel enables
			// one of them and fades its alpha in and back out.
			newAlphaPanel.GetComponent<Image>().enabled = false;
			newAlphaPanel.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		}
		foreach(GameObject newPlusPanel in this.plusPanels)
		{
			// Plus panels stay hidden until setNumberOfPanels gets a positive count or
			// emphasizePanel shows the first one.
			newPlusPanel.GetComponent<Image>().enabled = false;
		}
	}

//--------
	void Update()
	{
		// Keyboard shortcuts call selectPanel with fixed names. The else-if chain lets at most one
		// fire per frame, and the earliest key in the chain wins when several go down together.
		if(Input.GetKeyDown(KeyCode.A))
		{
			this.selectPanel("Inventory0014");
		}
		else if (Input.GetKeyDown(KeyCode.S))
		{
			this.selectPanel("Inventory0013");
		}
		else if (Input.GetKeyDown(KeyCode.Z))
		{
			this.selectPanel("Inventory0016");
		}
		else if (Input.GetKeyDown(KeyCode.Q))
		{
			this.selectPanel("Scene1B-Inventory0003");
		}
		else if (Input.GetKeyDown(KeyCode.W))
		{
			this.selectPanel("Scene1B-Inventory0004");
		}
	}

//--------
	public void addTriggerSet(List<string> newTriggerSet)
	{
		for(int i = 0; i < newTriggerSet.Count; i++)
		{
			newTriggerSet[i] = newTriggerSet[i];
		}
		// The list is stored by reference, so a caller that changes its list afterwards also
		// changes the registered set.
		this.cutsceneTriggers.Add(newTriggerSet);
	}

//--------
	public void setNumberOfPanels(int total)
	{
		// Writes saved slot i for every film panel, so selectedFilmPanels needs at least
		// filmPanels.Count entries. Example with three panels: total 2 gives "_Black", "_Black",
		// "_Alpha", and total 0 leaves every slot "_Alpha".
		for(int i = 0; i < this.filmPanels.Count; i++)
		{
			SaveLoad.savedGames[0].selectedFilmPanels[i] = "_Alpha";
			for (int j = 0; j < this.filmPanels[i].GetComponent<Animator>().parameters.Length; j++)
			{
				if(i < total)
				{
					// For panels below total, only the Animator parameter at position 1 is turned
					// on, and all others are turned off. The slot becomes "_Black" only in this
					// branch, so a panel whose Animator has fewer than two parameters stays
					// "_Alpha".
					if(j == 1)
					{
						filmPanels[i].GetComponent<Animator>().SetBool(filmPanels[i].GetComponent<Animator>().parameters[j].name, true);
						SaveLoad.savedGames[0].selectedFilmPanels[i] = "_Black";
					}
					else
					{
						filmPanels[i].GetComponent<Animator>().SetBool(filmPanels[i].GetComponent<Animator>().parameters[j].name, false);
					}
				}
				else
				{
					filmPanels[i].GetComponent<Animator>().SetBool(filmPanels[i].GetComponent<Animator>().parameters[j].name, false);
				}
			}
		}
		// Any positive total shows every plus panel; zero or a negative total hides them all.
		if(total > 0)
		{
			for(int i = 0; i < this.plusPanels.Count; i++)
			{
				this.plusPanels[i].gameObject.GetComponent<Image>().enabled = true;
			}
		}
		else
		{
			for(int i = 0; i < this.plusPanels.Count; i++)
			{
				this.plusPanels[i].gameObject.GetComponent<Image>().enabled = false;
			}
		}
		// Refreshes the cache so it matches the slots just written.
		this.updateFilmPanelStates();
	}

//--------
	public void selectPanel(string parameterName, bool initPanel = false)
	{
		// With both slots "_Alpha", no name could be placed, because
		// checkFilmPanelStatesNextBlackPanel only looks for "_Black". Opening both slots first
		// lets the first selection land in slot 0.
		if(SaveLoad.savedGames[0].selectedFilmPanels[0] == "_Alpha" && SaveLoad.savedGames[0].selectedFilmPanels[1] == "_Alpha")
		{
			this.setNumberOfPanels(2);
		}
		// Picking a name that is already in a slot acts as a deselect: both slots empty and the
		// plus panels hide. initPanel bypasses this check.
		if(this.checkFilmPanelStatesAlreadySelected(parameterName) && !initPanel)
		{
			this.setNumberOfPanels(0);
		}
		else
		{
			if(initPanel)
			{
				// initPanel always restarts from two open slots, so its name goes to slot 0 and
				// any earlier selection is dropped.
				this.setNumberOfPanels(2);
			}
			// Example: slots ["Inventory0014", "_Black"] give 1. With names in both slots the
			// result is -1, and the call does nothing more.
			int nextIndex = this.checkFilmPanelStatesNextBlackPanel();
			if(nextIndex >= 0)
			{
				// The name is stored only if it matches a parameter name of the first film panel's
				// Animator. Otherwise the slot stays "_Black", the animation still runs, and the
				// next selection reuses that slot.
				for(int i = 0; i < this.filmPanels[0].GetComponent<Animator>().parameters.Length; i++)
				{
					if(this.filmPanels[0].GetComponent<Animator>().parameters[i].name == parameterName)
					{
						SaveLoad.savedGames[0].selectedFilmPanels[nextIndex] = parameterName;
					}
				}
				StartCoroutine(this.emphasizePanel(nextIndex, parameterName, initPanel));
			}
		}
	}

//--------
	public void updateFilmPanelStates()
	{
		// Rebuilds the whole cache on each call: every entry goes back to "_Alpha", then entries 0
		// and 1 are copied from the saved slots. This needs at least two film panels, or the
		// writes to entries 0 and 1 go out of range.
		this.filmPanelParameterNameStates.Clear();
		foreach(GameObject newPanel in this.filmPanels)
		{
			filmPanelParameterNameStates.Add("_Alpha");
		}
		if(SaveLoad.savedGames[0].selectedFilmPanels[0] == "_Alpha")
		{
			this.filmPanelParameterNameStates[0] = "_Alpha";
		}
		else if(SaveLoad.savedGames[0].selectedFilmPanels[0] == "_Black")
		{
			this.filmPanelParameterNameStates[0] = "_Black";
		}
		else
		{
			this.filmPanelParameterNameStates[0] = SaveLoad.savedGames[0].selectedFilmPanels[0];
		}
		if(SaveLoad.savedGames[0].selectedFilmPanels[1] == "_Alpha")
		{
			this.filmPanelParameterNameStates[1] = "_Alpha";
		}
		else if(SaveLoad.savedGames[0].selectedFilmPanels[1] == "_Black")
		{
			this.filmPanelParameterNameStates[1] = "_Black";
		}
		else
		{
			this.filmPanelParameterNameStates[1] = SaveLoad.savedGames[0].selectedFilmPanels[1];
		}
	}

//--------
	public bool checkFilmPanelStatesAlreadySelected(string name)
	{
		this.updateFilmPanelStates();
		bool isAlreadySelected = false;
		// Compares against every cache entry, so passing the marker "_Alpha" or "_Black" as a name
		// counts as selected whenever any entry holds that marker.
		if(this.filmPanelParameterNameStates.Contains(name))
		{
			isAlreadySelected = true;
		}
		return isAlreadySelected;
	}

//--------
	public int checkFilmPanelStatesNextBlackPanel()
	{
		this.updateFilmPanelStates();
		int nextIndex = -1;
		// Slot 0 is checked first, so panels fill left to right; -1 means neither slot is open.
		if(SaveLoad.savedGames[0].selectedFilmPanels[0] == "_Black")
		{
			nextIndex = 0;
		}
		else if(SaveLoad.savedGames[0].selectedFilmPanels[1] == "_Black")
		{
			nextIndex = 1;
		}
		return nextIndex;
	}

//--------
	public IEnumerator emphasizePanel(int panelIndex, string parameterName, bool initPanel = false)
	{
        // Setting sibling place in hierarchy
		this.filmPanels[panelIndex].transform.SetSiblingIndex(-1);
		this.alphaPanels[panelIndex].transform.SetSiblingIndex(-1);
		// The overlay is enabled before the fade so its color changes are drawn; it is disabled
		// again at the end.
		this.alphaPanels[panelIndex].GetComponent<Image>().enabled = true;
		for(int i = 0; i < this.plusPanels.Count; i++)
		{
			this.plusPanels[i].transform.SetSiblingIndex(-1);
		}
        // Sound for fade in effect
		if(!initPanel)
		{
			// Selections made with initPanel animate silently; all others play the Pop effect
			// first.
			SFXSound.GetComponent<controllerAudio>().switchSFXSource("Pop");
			SFXSound.GetComponent<controllerAudio>().playSFXSource("Pop");
		}
        // trigger pop effect from full size to slightly bigger to smaller to settle
		this.filmPanels[panelIndex].GetComponent<Animator>().SetBool("00_Black", true);
		{
			float elapsedTime = 0f;
			// Progress grows by deltaTime / interpolationTime each frame, so this phase lasts
			// about 0.05 s. At 60 fps each frame adds about 0.33, giving three frames (t = 0,
			// 0.33, 0.67) of fade-in while the panels grow from 1 toward 1.1.
			float interpolationTime = 0.05f;
			while(elapsedTime < 1f)
			{
				Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(0f, 1f, elapsedTime));
				this.alphaPanels[panelIndex].GetComponent<Image>().color = newColor;
				Vector3 newSize = new Vector3(Mathf.Lerp(1f, 1.1f, elapsedTime), Mathf.Lerp(1f, 1.1f, elapsedTime), 1f);
				this.filmPanels[panelIndex].transform.localScale = newSize; 
				this.alphaPanels[panelIndex].transform.localScale = newSize; 
				// The yield comes before the advance, so the first frame always shows t = 0 and
				// the loop exits before t = 1 is drawn.
				yield return null;
				elapsedTime += Time.deltaTime / interpolationTime;
			}
		}
		this.filmPanels[panelIndex].GetComponent<Animator>().SetBool(parameterName, false);
		// Turning the bool off and then on within the same frame leaves it true when the Animator
		// next updates.
		this.filmPanels[panelIndex].GetComponent<Animator>().SetBool(parameterName, true);
		// Only the first plus panel is shown here, while setNumberOfPanels toggles all of them.
		this.plusPanels[0].GetComponent<Image>().enabled = true;
		{
			float elapsedTime = 0f;
			// The second phase is three times longer, 0.15 s or about nine frames at 60 fps. It
			// fades the overlay out and shrinks the panels from 1.1 back toward 1.
			float interpolationTime = 0.15f;
			while(elapsedTime < 1f)
			{
				Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(1f, 0f, elapsedTime));
				this.alphaPanels[panelIndex].GetComponent<Image>().color = newColor;
				Vector3 newSize = new Vector3(Mathf.Lerp(1.1f, 1f, elapsedTime), Mathf.Lerp(1.1f, 1f, elapsedTime), 1f);
				this.filmPanels[panelIndex].transform.localScale = newSize;
				this.alphaPanels[panelIndex].transform.localScale = newSize;
				yield return null;
				elapsedTime += Time.deltaTime / interpolationTime;
			}
		}
		// The loop stops with t just below 1, which leaves the film panel slightly above scale 1;
		// this line snaps it back.
		this.filmPanels[panelIndex].transform.localScale = new Vector3(1f, 1f, 1f); 
		this.alphaPanels[panelIndex].GetComponent<Image>().enabled = false;
		// The trigger check runs as its own coroutine after the animation, so it sees the slot
		// that selectPanel wrote.
		StartCoroutine(this.checkCutsceneTrigger());
		yield return null;
	}

//--------
	public IEnumerator checkCutsceneTrigger()
	{
		this.updateFilmPanelStates();
		int nextFilmPanelToSelect = this.checkFilmPanelStatesNextBlackPanel();
		int cutsceneTriggerIndex = -1;
		// A set matches when every item appears somewhere in the cache, whatever the slot order,
		// and the == -1 test keeps the lowest matching index. With the two-item sets from Start, a
		// match needs both slots filled.
		for(int i = 0; i < this.cutsceneTriggers.Count; i++)
		{
			bool isFilmPanelSet = true;
			foreach(string newTrigger in this.cutsceneTriggers[i])
			{
				if(!this.filmPanelParameterNameStates.Contains(newTrigger))
				{
					isFilmPanelSet = false;
				}
			}
			if(isFilmPanelSet && cutsceneTriggerIndex == -1)
			{
				cutsceneTriggerIndex = i;
			}
		}
		// Both values were taken before this half-second wait, so selections made during the wait
		// do not change the outcome.
		yield return new WaitForSeconds(0.5f);
		// This amounts to: both slots filled, or some set matched. Example: slots
		// ["Inventory0014", "Inventory0017"] give next -1 and trigger 17, which sets setUnlock.
		// Slots ["Inventory0014", "_Black"] give next 1 and trigger -1, so nothing happens and the
		// second item can still be picked.
		if(nextFilmPanelToSelect == -1 || (cutsceneTriggerIndex != -1 && nextFilmPanelToSelect != -1))
		{
			if(!this.initStates)
			{
				// The index-to-flag map below must follow the order of the addTriggerSet calls in
				// Start. It follows the items of each set; from index 5 on, the comment labels
				// there do not always name the flag that their set's items call for.
				SaveLoad.savedGames[0].check = true;
				Debug.Log("in checkCutsceneTrigger if " + cutsceneTriggerIndex);
				if(cutsceneTriggerIndex == 0)
				{
					SaveLoad.savedGames[0].setBucketOnStump = true;
				}
				else if(cutsceneTriggerIndex == 1)
				{
					SaveLoad.savedGames[0].setSeesaw = true;
				}
				else if(cutsceneTriggerIndex == 2)
				{
					SaveLoad.savedGames[0].setRockSeesaw = true;
				}
				else if(cutsceneTriggerIndex == 3)
				{
					SaveLoad.savedGames[0].setSockShoe = true;
				}
				else if(cutsceneTriggerIndex == 4 || cutsceneTriggerIndex == 5)
				{
					SaveLoad.savedGames[0].setSockHang = true;
				}
				else if(cutsceneTriggerIndex == 6)
				{
					SaveLoad.savedGames[0].setSockShoe = true;
				}
				else if(cutsceneTriggerIndex == 7)
				{
					SaveLoad.savedGames[0].setSockHang = true;
				}
				else if(cutsceneTriggerIndex == 8)
				{
					// hat hook
					SaveLoad.savedGames[0].setHatHook = true;
				}
				else if(cutsceneTriggerIndex == 9)
				{
					// paintings
					SaveLoad.savedGames[0].setPaintings = true;
				}
				else if(cutsceneTriggerIndex == 10)
				{
					// plate on table
					SaveLoad.savedGames[0].setPlateOnTable = true;
				}
				else if(cutsceneTriggerIndex == 11)
				{
					// chips on plates
					SaveLoad.savedGames[0].setChipsOnPlate = true;
				}
				else if(cutsceneTriggerIndex == 12)
				{
					// paint on chips 
					SaveLoad.savedGames[0].setPaintOnChips = true;
				}
				else if(cutsceneTriggerIndex == 13)
				{
					// veggie on chips 
					SaveLoad.savedGames[0].setVeggieOnChips = true;
				}
				else if(cutsceneTriggerIndex == 14)
				{
					// veggie on chips 
					SaveLoad.savedGames[0].setVeggieOnChips = true;
				}
				else if(cutsceneTriggerIndex == 15)
				{
					// paint on chips 
					SaveLoad.savedGames[0].setPaintOnChips = true;
				}
				else if(cutsceneTriggerIndex == 16 || cutsceneTriggerIndex == 26 || cutsceneTriggerIndex == 27 || cutsceneTriggerIndex == 28)
				{
					// hook on roomba 
					SaveLoad.savedGames[0].setHookOnRoomba = true;
				}
				else if(cutsceneTriggerIndex == 17)
				{
					// unlock 
					SaveLoad.savedGames[0].setUnlock = true;
				}
				else if(cutsceneTriggerIndex == 18)
				{
					// jacket on hook 
					SaveLoad.savedGames[0].setJacketOnHook = true;
				}
				else if(cutsceneTriggerIndex == 19)
				{
					// jacket on hook
					SaveLoad.savedGames[0].setJacketOnHook = true;
				}
				else if(cutsceneTriggerIndex == 20)
				{
					// face on hook
					SaveLoad.savedGames[0].setFaceOnHook = true;
				}
				else if(cutsceneTriggerIndex == 21)
				{
					// face on hook
					SaveLoad.savedGames[0].setFaceOnHook = true;
				}
				else if(cutsceneTriggerIndex == 22)
				{
					// iron sink
					SaveLoad.savedGames[0].setSinkIron = true;
				}
				else if(cutsceneTriggerIndex == 23)
				{
					// iron sink
					SaveLoad.savedGames[0].setSinkIron = true;
				}
				else if(cutsceneTriggerIndex == 24)
				{
					// iron over sink
					SaveLoad.savedGames[0].setSinkOver = true;
				}
				else if(cutsceneTriggerIndex == 25)
				{
					// sink plugged
					SaveLoad.savedGames[0].setPlugged = true;
				}
				else if(cutsceneTriggerIndex == 29)
				{
					// chem mixed
					SaveLoad.savedGames[0].setChemMixed = true;
				}
				else if(cutsceneTriggerIndex == 30)
				{
					// bleach oven
					SaveLoad.savedGames[0].setBleachOven = true;
				}
				else if(cutsceneTriggerIndex == 31)
				{
					// broke mirror
					SaveLoad.savedGames[0].setBrokeMirror = true;
				}
				else if(cutsceneTriggerIndex == 32)
				{
					// cut bear
					SaveLoad.savedGames[0].setCutBear = true;
				}
				else if(cutsceneTriggerIndex == 33)
				{
					// fill bear
					SaveLoad.savedGames[0].setFillBear = true;
				}
				else if(cutsceneTriggerIndex == 34 || cutsceneTriggerIndex == 35 || cutsceneTriggerIndex == 36)
				{
					// stool bear
					SaveLoad.savedGames[0].setStoolBear = true;
				}
				else
				{
					// Every index from 0 to 36 is mapped above, so this branch runs only when both
					// slots are filled and no set matched.
					SFXSound.GetComponent<controllerAudio>().switchSFXSource("Tape Stop");
					SFXSound.GetComponent<controllerAudio>().playSFXSource("Tape Stop");

					this.cutsceneStateMachine.GetComponent<cutsceneStateMachine>().playCutscene("BadTracking");
				}
				if(!this.initStates)
				{
					// Empties both slots and hides the plus panels after either outcome, so the
					// next pair starts from scratch.
					this.setNumberOfPanels(0);
				}
			}
		}
		this.initStates = false;
	}
}
