/*
 * Drives the hint system for each scene: it reduces the saved game flags to a single progress
 * number, turns that number into a list of scene and hotspot name pairs, and places star
 * animations on the matching hotspots of the active scene. Start records the active scene and, if
 * the first save slot says hints were on, queues a rebuild for the first Update. Each frame,
 * pressing H recomputes progress, rebuilds the list and shows the stars. While hints are marked
 * active, a rise in progress hides them and clears the saved flag, and a drop rebuilds and shows
 * them again. Progress, the hint list and the scene are static and shared with the static helpers,
 * and updateHintProgress must run before updateHintNames so the names match the current state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//Scene Hint Progression
public class initializeHints : MonoBehaviour
{
    public static int hintTotal = 0;
    /// <summary>
    /// Set in Start when the save has hints active; the next Update recomputes progress, rebuilds
    /// the hints, shows them and clears this flag.
    /// </summary>
    public static bool hintInitialize = false;
    /// <summary>
    /// One-shot request to show the current hints, set by the H key and consumed by Update only on
    /// a frame where no initialization is pending.
    /// </summary>
    public static bool hintAnimate = false;
    public static bool hintUnlock = false;

    /// <summary>
    /// Progress value last acted on; Update compares it with currentHintProgress to tell whether
    /// the player advanced or went back since hints were shown. Both start at -1, the same value
    /// updateHintProgress yields when no flag of the main range is set.
    /// </summary>
    public static int previousHintProgress = -1;
    public static int currentHintProgress = -1;

    /// <summary>
    /// Each inner list holds exactly two strings: the scene name at index 0 and the hotspot object
    /// name at index 1. insertTempHint builds them, activateHintAnimations reads them, and
    /// updateHintNames rebuilds the whole list from scratch.
    /// </summary>
    public static List<List<string>> hintSequences = new List<List<string>>();

    /// <summary>
    /// Static so the static updateHintProgress can pick its progress range by scene name; it is
    /// assigned only in Start.
    /// </summary>
    public static Scene currentScene;
    /// <summary>
    /// Star animation objects, each needing an Animator with a PlayStars bool. They are handed out
    /// in list order, one per matched hotspot, so the list must hold at least as many entries as
    /// hotspots that can match at once in this scene.
    /// </summary>
    public List<GameObject> hintAnimations = new List<GameObject>();
    /// <summary>
    /// Hotspots in this scene, matched to hints by their transform name. Names must equal the
    /// hotspot strings in updateHintNames exactly, including suffixes such as " (1)".
    /// </summary>
    public List<GameObject> hintHotspots = new List<GameObject>();

    void Start()
    {       
        // Stored before any Update runs, so activateHintAnimations and updateHintProgress compare
        // against the scene that is actually loaded.
        currentScene = SceneManager.GetActiveScene();
        Debug.Log("Active scene is '" + currentScene.name + "'.");

        // Keeps hints visible across scene loads: if the first save slot still marks hints active,
        // the next Update recomputes and redisplays them for this scene.
        if (SaveLoad.savedGames[0].hintActive)
        {
            hintInitialize = true;
        }
    }

    void Update()
    {

        // After this block previousHintProgress equals currentHintProgress, so the comparison
        // further down does nothing on this frame; setting hintAnimate makes the display happen in
        // the block below.
        if (Input.GetKeyDown(KeyCode.H))
        {
            updateHintProgress();
            updateHintNames(currentHintProgress);            
            hintAnimate = true;
            SaveLoad.savedGames[0].hintActive = true; 
            previousHintProgress = currentHintProgress;
        }

        // The initialization path rebuilds and shows the hints itself, so it is tried first.
        // Because of the else-if, a pending hintAnimate stays set while initialization runs and is
        // consumed on a later frame.
        if (hintInitialize)
        {
            updateHintProgress();
            updateHintNames(currentHintProgress);            
            activateHintAnimations();
            hintInitialize = false;           
        }
        else if (hintAnimate)
        {
            activateHintAnimations();           
            hintAnimate = false;
        }

        // Progress changes matter only while hints are showing. Example: hints were shown at 23,
        // chipsOnPlate becomes true, and a later call to updateHintProgress, such as the one on
        // scene load, reports 24; the stars are switched off and hintActive is cleared. If
        // progress falls instead, say from 24 back to 23, the list is rebuilt and the stars are
        // shown straight away.
        if (SaveLoad.savedGames[0].hintActive)
        {
            if (currentHintProgress > previousHintProgress)
            {
                Debug.Log("C hints" + currentHintProgress);
                Debug.Log("P hints" + previousHintProgress);
                previousHintProgress = currentHintProgress;
                updateHintNames(currentHintProgress);
                // Clearing the saved flag stops both this block and the scene-load path until the
                // player presses H again.
                SaveLoad.savedGames[0].hintActive = false;
                deactivateHintAnimations();
            }
            else if (currentHintProgress < previousHintProgress)
            {
                previousHintProgress = currentHintProgress;
                updateHintNames(currentHintProgress);
                activateHintAnimations();
            }
        }

    }

    /// <summary>
    /// Walks every hint pair. For each pair whose scene is the active one, every hotspot with the
    /// same name gets the next unused star animation moved onto it and its PlayStars bool set. The
    /// counter restarts at zero on each call, so repeated calls reuse animations from the front of
    /// the list. Example at progress 0 in Scene1-B: sidingSpot takes hintAnimations[0] and toSceneC
    /// takes hintAnimations[1], while both Scene1-C pairs are only logged.
    /// </summary>
    public void activateHintAnimations()
    {

        int activeHintAnimations = 0;
        for (int i = 0; i < hintSequences.Count; i++)
        {
            if (currentScene.name == hintSequences[i][0])
            {
                foreach (GameObject hintHotspot in hintHotspots)
                {                    
                    // String Equals compares exact characters, so case and numeric suffixes in
                    // object names must match.
                    if (hintSequences[i][1].Equals(hintHotspot.transform.name))
                    {
                        Debug.Log("Matching Scene and Hotspot: " + hintSequences[i][1]);
                        Debug.Log(activeHintAnimations);
                        // With a BoxCollider2D, the star goes to the hotspot position plus the
                        // collider offset in x and y, with no scaling or rotation applied; z is
                        // always taken from the hotspot.
                        if (hintHotspot.GetComponent<BoxCollider2D>() != null)
                        {
                            hintAnimations[activeHintAnimations].transform.position = (new Vector3(hintHotspot.transform.position.x + hintHotspot.GetComponent<BoxCollider2D>().offset.x, hintHotspot.transform.position.y + hintHotspot.GetComponent<BoxCollider2D>().offset.y, hintHotspot.transform.position.z));
                        }
                        else
                        {
                            hintAnimations[activeHintAnimations].transform.position = (new Vector3(hintHotspot.transform.position.x, hintHotspot.transform.position.y, hintHotspot.transform.position.z));
                        }                        
                        // deactivateHintAnimations sets this same PlayStars parameter back to
                        // false.
                        hintAnimations[activeHintAnimations].GetComponent<Animator>().SetBool("PlayStars", true);
                        activeHintAnimations++;
       
                    }
                }
            }
            else Debug.Log("Incorrect Scene: " + hintSequences[i][0]);
        }

    }

    /// <summary>
    /// Turns PlayStars off on every star animation in the list, whatever the scene, then makes the
    /// same SaveLoad.savedPersist.Save() call that updateHintProgress makes.
    /// </summary>
    public void deactivateHintAnimations()
    {
        Debug.Log("deactivate ");
        for (int i = 0; i < hintAnimations.Count; i++)
        {
            hintAnimations[i].GetComponent<Animator>().SetBool("PlayStars", false);

        }

        SaveLoad.savedPersist.Save();
    }

    /// <summary>
    /// Appends one two-item pair; activateHintAnimations reads index 0 as the scene and index 1 as
    /// the hotspot, so both must be present. Duplicates are not filtered, and a duplicate pair
    /// would place a second star on the same hotspot.
    /// </summary>
    public static void insertTempHint(string SceneName, string HotspotName)
    {
        List<string> tempHint = new List<string> { };
        tempHint.Add(SceneName);
        tempHint.Add(HotspotName);
        hintSequences.Add(tempHint);
    }

    /// <summary>
    /// Turns the first save slot's flags into one progress number, checking the most advanced state
    /// first so the first true condition wins. The scene picks the range: DCScene2 gives 999 to
    /// 1004, DCSceneBed 1999 to 2003, DCSceneKit 2999 to 3004, and any other scene -1 to 44. Each
    /// of these values has a branch in updateHintNames. The result is stored rather than returned,
    /// and the save is written.
    /// </summary>
    public static void updateHintProgress()
    {
        // -1 survives only in the main range when none of its conditions holds; the three
        // scene-specific branches always overwrite it.
        int tempHintProgress = -1;
        if (currentScene.name == "DCScene2")
        {
            tempHintProgress = 999;
            // Example: sinkIron and sinkOver true, with plugged and inBro false, gives 1002;
            // adding plugged gives 1003, and inBro gives 1004 whatever else is set.
            if (SaveLoad.savedGames[0].inBro) tempHintProgress = 1004;
            else if (SaveLoad.savedGames[0].plugged && SaveLoad.savedGames[0].sinkIron && SaveLoad.savedGames[0].sinkOver) tempHintProgress = 1003;
            else if (SaveLoad.savedGames[0].sinkIron && SaveLoad.savedGames[0].sinkOver) tempHintProgress = 1002;
            else if (SaveLoad.savedGames[0].sinkOver) tempHintProgress = 1001;
            else if (SaveLoad.savedGames[0].sinkOn) tempHintProgress = 1000;
        }
        else if (currentScene.name == "DCSceneBed")
        {
            tempHintProgress = 1999;
            // Example: fillBear alone gives 2002, and 2003 once stoolBear is also true;
            // brokeMirror without cutBear gives 2000.
            if (SaveLoad.savedGames[0].stoolBear && SaveLoad.savedGames[0].fillBear) tempHintProgress = 2003;
            else if (SaveLoad.savedGames[0].fillBear) tempHintProgress = 2002;
            else if (SaveLoad.savedGames[0].cutBear && SaveLoad.savedGames[0].brokeMirror) tempHintProgress = 2001;
            else if (SaveLoad.savedGames[0].brokeMirror) tempHintProgress = 2000;
        }
        else if (currentScene.name == "DCSceneKit")
        {
            tempHintProgress = 2999;
            // Example: chemMixed with ovenOpen false gives 3001, and 3002 once ovenOpen is true;
            // bleachOven raises it to 3003, or to 3004 together with ovenOn.
            if (SaveLoad.savedGames[0].ovenOn && SaveLoad.savedGames[0].bleachOven) tempHintProgress = 3004;
            else if (SaveLoad.savedGames[0].bleachOven) tempHintProgress = 3003;
            else if (SaveLoad.savedGames[0].ovenOpen && SaveLoad.savedGames[0].chemMixed) tempHintProgress = 3002;
            else if (SaveLoad.savedGames[0].chemMixed) tempHintProgress = 3001;
            else if (SaveLoad.savedGames[0].openPantry) tempHintProgress = 3000;
        }
        else
        {
            // Main chain from 44 down to 0. The isStacey and isKelly branches nest a second if on
            // thumbStates. In the first, index 0 not 2 gives 19, else index 1 not 1 gives 18, else
            // 20. In the second, index 0 not 1 gives 17, else index 1 not 2 gives 16, else 20.
            // When dryerVisitor is false and nothing above matched, the result is 7, or 8 with
            // sockHang, and the later checks are not reached. The value 6 also requires the scene
            // to be Scene2.
            if (SaveLoad.savedGames[0].end) tempHintProgress = 44;
            else if (SaveLoad.savedGames[0].breakerUnlocked && SaveLoad.savedGames[0].laundryLights && SaveLoad.savedGames[0].hallLights && !SaveLoad.savedGames[0].bedroomLights && SaveLoad.savedGames[0].faceOn && SaveLoad.savedGames[0].jacketOn) tempHintProgress = 43;
            else if (SaveLoad.savedGames[0].breakerUnlocked && SaveLoad.savedGames[0].laundryLights && !SaveLoad.savedGames[0].hallLights && SaveLoad.savedGames[0].faceOn && SaveLoad.savedGames[0].jacketOn && SaveLoad.savedGames[0].openBreaker) tempHintProgress = 42;
            else if (SaveLoad.savedGames[0].breakerUnlocked && !SaveLoad.savedGames[0].laundryLights && SaveLoad.savedGames[0].faceOn & SaveLoad.savedGames[0].jacketOn && SaveLoad.savedGames[0].openBreaker) tempHintProgress = 41;
            else if (SaveLoad.savedGames[0].breakerUnlocked && SaveLoad.savedGames[0].faceOn && SaveLoad.savedGames[0].jacketOn && SaveLoad.savedGames[0].openBreaker) tempHintProgress = 40;
            else if (SaveLoad.savedGames[0].breakerUnlocked && SaveLoad.savedGames[0].faceOn && SaveLoad.savedGames[0].jacketOn) tempHintProgress = 39;
            else if (SaveLoad.savedGames[0].faceOn && SaveLoad.savedGames[0].jacketOn) tempHintProgress = 38;
            else if (SaveLoad.savedGames[0].jacketOn) tempHintProgress = 37;
            else if (SaveLoad.savedGames[0].hangerOn) tempHintProgress = 36;
            else if (SaveLoad.savedGames[0].dirt) tempHintProgress = 35;
            else if (SaveLoad.savedGames[0].roombaOpen) tempHintProgress = 34;
            else if (SaveLoad.savedGames[0].kellyDead && SaveLoad.savedGames[0].staceyDead) tempHintProgress = 33;
            else if (SaveLoad.savedGames[0].hatOnHead && SaveLoad.savedGames[0].staceyDead) tempHintProgress = 32;
            else if (SaveLoad.savedGames[0].hatHook && SaveLoad.savedGames[0].staceyDead && SaveLoad.savedGames[0].paintings) tempHintProgress = 31;
            else if (SaveLoad.savedGames[0].paintings && SaveLoad.savedGames[0].staceyDead) tempHintProgress = 30;
            else if (SaveLoad.savedGames[0].staceyDead) tempHintProgress = 29;
            else if (SaveLoad.savedGames[0].veggieOnChips && SaveLoad.savedGames[0].paintOnChips && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 28;
            else if (SaveLoad.savedGames[0].openPantry && SaveLoad.savedGames[0].openBag && SaveLoad.savedGames[0].paintOnChips && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 27;
            else if ( SaveLoad.savedGames[0].paintOnChips && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 26;
            else if (SaveLoad.savedGames[0].openPantry && SaveLoad.savedGames[0].closetOpen && SaveLoad.savedGames[0].chipsOnPlate && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 25;
            else if (SaveLoad.savedGames[0].chipsOnPlate && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 24;
            else if (SaveLoad.savedGames[0].plateOnTable && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 23;
            else if (SaveLoad.savedGames[0].openPantry && SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 22;
            else if (SaveLoad.savedGames[0].girlsTriggered) tempHintProgress = 21;
            else if (SaveLoad.savedGames[0].isStacey) if (SaveLoad.savedGames[0].stacey.thumbStates[0] != 2) tempHintProgress = 19; else if (SaveLoad.savedGames[0].stacey.thumbStates[1] != 1) tempHintProgress = 18; else tempHintProgress = 20;
            else if (SaveLoad.savedGames[0].isKelly) if (SaveLoad.savedGames[0].kelly.thumbStates[0] != 1) tempHintProgress = 17; else if (SaveLoad.savedGames[0].kelly.thumbStates[1] != 2) tempHintProgress = 16; else tempHintProgress = 20;           
            else if (SaveLoad.savedGames[0].loggedIn) tempHintProgress = 15;
            else if (SaveLoad.savedGames[0].laundryCleared) tempHintProgress = 14;
            else if (SaveLoad.savedGames[0].brotherDead) tempHintProgress = 13;
            else if (SaveLoad.savedGames[0].noFace) tempHintProgress = 12;
            else if (SaveLoad.savedGames[0].inSock && SaveLoad.savedGames[0].stinked) tempHintProgress = 11;
            else if (SaveLoad.savedGames[0].sockHang && SaveLoad.savedGames[0].stinked) tempHintProgress = 10;
            else if (SaveLoad.savedGames[0].stinked || SaveLoad.savedGames[0].inSock) tempHintProgress = 9;
            else if (!SaveLoad.savedGames[0].dryerVisitor) if (!SaveLoad.savedGames[0].sockHang) tempHintProgress = 7; else tempHintProgress = 8;
            else if (SaveLoad.savedGames[0].squirrelDead && (currentScene.name == "Scene2")) tempHintProgress = 6;
            else if (SaveLoad.savedGames[0].squirrelDead) tempHintProgress = 5;
            else if (SaveLoad.savedGames[0].squirrelEating) tempHintProgress = 4;
            else if (SaveLoad.savedGames[0].brokenBirdHouse) tempHintProgress = 3;
            else if (SaveLoad.savedGames[0].rockSeesaw) tempHintProgress = 2;
            else if (SaveLoad.savedGames[0].seesaw) tempHintProgress = 1;
            else if (SaveLoad.savedGames[0].bucketOnStump) tempHintProgress = 0;
        }
        // Stored in the static field for Update to compare with previousHintProgress, which this
        // method leaves unchanged.
        currentHintProgress = tempHintProgress;
        SaveLoad.savedPersist.Save();
        Debug.Log("PreHints: " + previousHintProgress);
        Debug.Log("CurrHints: " + currentHintProgress);

    }

    /// <summary>
    /// Rebuilds hintSequences for one progress value. Many branches list pairs for several scenes,
    /// so whichever scene is loaded, activateHintAnimations finds the entries for that scene and
    /// ignores the rest. A value with no branch leaves the list empty, and no stars appear.
    /// </summary>
    public static void updateHintNames(int hintProgress)
    {
        // Cleared first so pairs from an earlier progress value never mix with the new ones.
        hintSequences.Clear();
        // Starting state, also used whenever no condition in the main range is set.
        if (hintProgress == -1)
        {
            insertTempHint("Scene1-B", "bucketSpot");
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "stumpSpot");
            insertTempHint("Scene1-C", "toSceneB");
        }
        else if (hintProgress == 0)
        {
            insertTempHint("Scene1-B", "sidingSpot");
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "bucketSpot");
            insertTempHint("Scene1-C", "toSceneB");
        }
        else if (hintProgress == 1)
        {
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "seesawSpot");
            insertTempHint("Scene1-C", "rockSpot");
        }
        else if (hintProgress == 2)
        {
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "appleSpot");
        }
        else if (hintProgress == 3)
        {
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "bushSpot");
        }
        else if (hintProgress == 4)
        {
            insertTempHint("Scene1-B", "toSceneC");
            insertTempHint("Scene1-C", "appleSpot");
        }
        else if (hintProgress == 5)
        {
            insertTempHint("Scene1-B", "ventSpot");
            insertTempHint("Scene1-C", "toSceneB");
        }
        else if (hintProgress == 6)
        {
            // Progress 6 is only produced while the scene is Scene2, so its hints name only that
            // scene.
            insertTempHint("Scene2", "dryerSpot");
            insertTempHint("Scene2", "laundrySpot");
        }
        else if (hintProgress == 7)
        {
            insertTempHint("Scene2", "sockSpot");
            insertTempHint("Scene2", "shoeSpot");
        }
        else if (hintProgress == 8)
        {
            insertTempHint("Scene2", "hangSpot");
        }
        else if (hintProgress == 9)
        {
            insertTempHint("Scene2", "hangSpot");
            insertTempHint("Scene2", "shoeSpot");
        }
        else if (hintProgress == 10)
        {
            insertTempHint("Scene2", "hangSpot");
        }
        else if (hintProgress == 11)
        {
            insertTempHint("Scene2", "dryerSpot");
        }
        else if (hintProgress == 12)
        {
            insertTempHint("Scene2", "clawkill");
        }
        else if (hintProgress == 13)
        {
            insertTempHint("Scene2", "door");
        }
        else if (hintProgress == 14)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            // "computer" is used as a scene name like the others, so this pair only lights when
            // the active scene has exactly that name.
            insertTempHint("computer", "loginSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 15)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            // Each of the two computer hotspots is listed only while its thumbStates pair differs
            // from the pair updateHintProgress accepts as finished (1 then 2 here, 2 then 1 on the
            // next line). Once both pairs are finished, neither hotspot appears.
            if ((SaveLoad.savedGames[0].kelly.thumbStates[0] != 1) || (SaveLoad.savedGames[0].kelly.thumbStates[1] != 2)) { insertTempHint("computer", "kellySpot"); }
            if ((SaveLoad.savedGames[0].stacey.thumbStates[0] != 2) || (SaveLoad.savedGames[0].stacey.thumbStates[1] != 1)) { insertTempHint("computer", "staceySpot"); }
            insertTempHint("Scene3C-Kitchen", "door");

        }
        else if (hintProgress == 16)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            // Progress 16 to 19 each add the single thumb hotspot whose state updateHintProgress
            // found wrong; 20 points to homeSpot once the checked pair is right.
            insertTempHint("computer", "thumbDown (1)");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 17)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            insertTempHint("computer", "thumbUp");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 18)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            insertTempHint("computer", "thumbUp (1)");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 19)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            insertTempHint("computer", "thumbDown");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 20)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "computerSpot");
            insertTempHint("computer", "homeSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 21)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "plateSpot");
        }
        else if (hintProgress == 22)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "plateSpot");
            insertTempHint("Scene3C-Kitchen", "tableSpot");

        }
        else if (hintProgress == 23)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
            insertTempHint("Scene3C-Kitchen", "nachoSpot");
            insertTempHint("Scene3B-LivingRoom", "chipSpot");
        }
        else if (hintProgress == 24)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "closetSpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");

        }
        else if (hintProgress == 25)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "paintSpot");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
            insertTempHint("Scene3C-Kitchen", "nachoSpot");

        }
        else if (hintProgress == 26)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "bagSpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 27)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "bagSpot (1)");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
            insertTempHint("Scene3C-Kitchen", "nachoSpot");
        }
        else if (hintProgress == 28)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "door");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "staceySpot");

        }
        else if (hintProgress == 29)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "paintingSpot");
            insertTempHint("Scene3A-Hallway", "nailSpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 30)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "hookSpot");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("Scene3B-LivingRoom", "hatSpot");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 31)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3A-Hallway", "arrow");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 32)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "kellySpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 33)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
            insertTempHint("Scene3A-Hallway", "roombaSpot");
        }
        else if (hintProgress == 34)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
            // revSpot depends on the roomba flag; without it, progress 34 lists nothing for
            // Scene3A-Hallway.
            if (SaveLoad.savedGames[0].roomba) insertTempHint("Scene3A-Hallway", "revSpot");
        }
        else if (hintProgress == 35)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "roombaSpot");
            insertTempHint("Scene3A-Hallway", "hangerSpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 36)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene2", "jacketSpot");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3A-Hallway", "hangerSpot (1)");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 37)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene2", "faceSpot");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3A-Hallway", "hangerSpot (1)");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 38)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene2", "breakerSpot");
            // dirtOpen chooses the hallway hints: toLaundry and dirtSpot before it is set, pinSpot
            // after.
            if (!SaveLoad.savedGames[0].dirtOpen)
            {
                insertTempHint("Scene3A-Hallway", "toLaundry");
                insertTempHint("Scene3A-Hallway", "dirtSpot");
            }
            if (SaveLoad.savedGames[0].dirtOpen) { insertTempHint("Scene3A-Hallway", "pinSpot"); }
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 39)
        {
            insertTempHint("Scene2", "breakerSpot");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 40)
        {
            // Progress 40, 41 and 42 point at "switch (3)", "switch" and "switch (2)" in Scene2,
            // so hotspots with exactly those names must exist there.
            insertTempHint("Scene2", "switch (3)");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 41)
        {
            insertTempHint("Scene2", "switch");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 42)
        {
            insertTempHint("Scene2", "switch (2)");
            insertTempHint("Scene3A-Hallway", "toLaundry");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 43)
        {
            insertTempHint("Scene2", "door");
            insertTempHint("Scene3A-Hallway", "bedroomSpot");
            insertTempHint("Scene3B-LivingRoom", "toHallway");
            insertTempHint("computer", "backSpot");
            insertTempHint("Scene3C-Kitchen", "door");
        }
        else if (hintProgress == 44)
        {
            // 44 is produced whenever the end flag is true, regardless of every other flag.
            insertTempHint("SceneEnd", "endSpot");
        }
        //DLC
        else if (hintProgress == 999)
        {
            // Values from here on come from the scene-specific branches of updateHintProgress;
            // 999, 1999 and 2999 are the defaults there when no flag of that scene is set.
            insertTempHint("DCScene2", "sinkSpot");
        }
        else if (hintProgress == 1000)
        {
            insertTempHint("DCScene2", "sinkSpot");
            insertTempHint("DCScene2", "sockSpot");
        }
        else if (hintProgress == 1001)
        {
            insertTempHint("DCScene2", "sinkSpot");
            insertTempHint("DCScene2", "ironSpot");
        }
        else if (hintProgress == 1002)
        {
            insertTempHint("DCScene2", "socketSpot");
            insertTempHint("DCScene2", "ironSpot");
        }
        else if (hintProgress == 1003)
        {
            insertTempHint("DCScene2", "broSpot");
        }
        else if (hintProgress == 1004)
        {
            insertTempHint("DCScene2", "kellySpot");
        }
        //DLC2
        else if (hintProgress == 1999)
        {
            insertTempHint("DCSceneBed", "mirrorSpot");
            insertTempHint("DCSceneBed", "necklaceSpot");
        }
        else if (hintProgress == 2000)
        {
            insertTempHint("DCSceneBed", "drawerSpot");
            // stoolBear chooses between teddySpot and teddySpot (1), so only one of the two names
            // is lit at a time.
            if (!SaveLoad.savedGames[0].stoolBear) insertTempHint("DCSceneBed", "teddySpot");
            else insertTempHint("DCSceneBed", "teddySpot (1)");
        }
        else if (hintProgress == 2001)
        {
            insertTempHint("DCSceneBed", "mirrorSpot");
            if (!SaveLoad.savedGames[0].stoolBear) insertTempHint("DCSceneBed", "teddySpot");
            else insertTempHint("DCSceneBed", "teddySpot (1)");
        }
        else if (hintProgress == 2002)
        {
            insertTempHint("DCSceneBed", "stoolSpot");
            insertTempHint("DCSceneBed", "teddySpot");
        }
        else if (hintProgress == 2003)
        {
            insertTempHint("DCSceneBed", "windowSpot");
        }
        //DLC3
        else if (hintProgress == 2999)
        {
            insertTempHint("DCSceneKit", "plateSpot");
        }
        else if (hintProgress == 3000)
        {
            insertTempHint("DCSceneKit", "windexSpot");
            insertTempHint("DCSceneKit", "plateSpot");
        }
        else if (hintProgress == 3001)
        {
            insertTempHint("DCSceneKit", "ovenSpot");
        }
        else if (hintProgress == 3002)
        {
            insertTempHint("DCSceneKit", "ovenSpot");
            insertTempHint("DCSceneKit", "plateSpot");
        }
        else if (hintProgress == 3003)
        {
            insertTempHint("DCSceneKit", "ovenButtonSpot");
        }
        else if (hintProgress == 3004)
        {
            insertTempHint("DCSceneKit", "ovenSpot");
        }
    }
}
