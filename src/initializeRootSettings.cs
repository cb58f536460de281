/*
 * Restores a scene's interactive state from save slot 0, then turns puzzle requests raised
 * elsewhere into cutscenes, sounds and object changes. On Start it chooses a player prefab and
 * spawns it at a marker. It then calls initializeSceneParts, which matches each named object in
 * sceneParts against saved flags for the active scene, and sets up the film panel selection. Every
 * frame, Update polls SaveLoad.savedGames[0]: request flags such as setSwitches, dryerPause and
 * the set* flags under check are acted on and then cleared, and the thumb icons are redrawn from
 * the active profile. Objects are found only by exact transform name, and all shared state lives
 * in savedGames[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using AC;

public class initializeRootSettings : MonoBehaviour
{
	/// <summary>
	/// When true, Start and the first Update use player prefab 0, the 3D camera perspective and the
	/// marker's own camera. When false, player prefab 1 or 2 is chosen under the 2D rules.
	/// </summary>
	public bool isScene3D;

	/// <summary>
	/// Spawn markers indexed by newPlayerIndex. switchPlayer copies position, rotation and scale
	/// from the chosen entry, so the array must be longer than any saved destinationPlayerIndex.
	/// </summary>
	public Marker[] newPlayerStarts;
	/// <summary>
	/// Copied from the saved destinationPlayerIndex in Start and reused by the one-time pass in
	/// Update, so both spawns use the same marker.
	/// </summary>
	public int newPlayerIndex;
	/// <summary>
	/// Object carrying the filmPanelStateMachine component, used for the panel count, the panel
	/// selection and the first two panel animators.
	/// </summary>
	public GameObject FPSM;
	/// <summary>
	/// Object carrying the cutsceneStateMachine component. It plays clips by name and reports clip
	/// lengths, which set the delays of timed follow-ups in Update.
	/// </summary>
	public GameObject cutsceneStateMachine;
	/// <summary>
	/// Object carrying the controllerAudio component. Each callConcurrentFunction call here passes
	/// a delay in seconds and then a sound name.
	/// </summary>
	public GameObject SFXSound;
	public GameObject BGSFX;
	public GameObject BGSFX2;
	public int count;
	/// <summary>
	/// Every object this class toggles. Lookups compare transform names exactly, so a part whose
	/// name does not match is simply skipped, and several parts sharing one name are all changed
	/// alike.
	/// </summary>
	public List<GameObject> sceneParts;
	private float time;
	/// <summary>
	/// Arms the one-time camera and player pass in Update. Start sets it true when it finishes, and
	/// the pass clears it again.
	/// </summary>
	private bool initSceneFPHack= true;

	void Awake() {
	}
	// Use this for initialization
	void Start()
	{
		initSceneFPHack = false;
		// Input method and movement method are set on every scene load, overriding whatever the
		// settings manager held before.
		KickStarter.settingsManager.inputMethod=InputMethod.TouchScreen;
		// Only save slot 0 is read or written anywhere in this class, so savedGames must hold at
		// least one entry before this runs.
		newPlayerIndex = SaveLoad.savedGames[0].destinationPlayerIndex;
		// Prefab choice: index 0 in 3D, index 2 in 2D once squirrelDead is set, otherwise index 1.
		// The squirrelDead branch leaves the camera perspective as it was.
		if(isScene3D){
			KickStarter.settingsManager.cameraPerspective = CameraPerspective.ThreeD;
			switchPlayer (0, newPlayerIndex);
		}else{
			if(SaveLoad.savedGames[0].squirrelDead==true){
				switchPlayer (2, newPlayerIndex);
			}else{
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.TwoD;
				switchPlayer (1, newPlayerIndex);
			}
		}
		KickStarter.settingsManager.movementMethod = MovementMethod.PointAndClick;
		// Scene parts are set up after the player switch. Flag writes made inside
		// initializeSceneParts, such as Scene2 forcing squirrelDead, do not change the prefab
		// chosen above; the first Update checks squirrelDead again.
		initializeSceneParts ();
		
		Debug.Log("filmpanal name "+SaveLoad.savedGames [0].selectedFilmPanels [0]);
		// If the first selected film panel is one of these names, the panel count is set to zero
		// before the selection step below.
		if(SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0022"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0021"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0020"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0017"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0015"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0011"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] =="Inventory0010"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0009"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0008"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0007"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0005"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0002"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Inventory0001"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0001"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0004"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0005"||
			SaveLoad.savedGames [0].selectedFilmPanels [0] == "Scene1C-inventory0006"){
		FPSM.GetComponent<filmPanelStateMachine> ().setNumberOfPanels (0);
		}
		// A first panel named "_Alpha" is left unselected. Any other name is passed to selectPanel
		// with true as the second argument.
		if(SaveLoad.savedGames [0].selectedFilmPanels [0] != "_Alpha"){
			FPSM.GetComponent<filmPanelStateMachine> ().selectPanel (SaveLoad.savedGames [0].selectedFilmPanels [0],true);
		}
		// Raised only at the very end of Start, so the next Update runs the one-time pass that
		// rescales the camera and spawns the player again.
		initSceneFPHack = true;
	}
	/// <summary>
	/// Matches sceneParts against saved flags for whichever named scene is active; scenes not
	/// listed change nothing. When several checks touch one object, the later one wins, so the
	/// order of the if blocks sets the precedence. Several branches also write flags back into the
	/// save, and later frames and scenes read those flags.
	/// </summary>
	public void initializeSceneParts(){
		Scene scene = SceneManager.GetActiveScene();
		Debug.Log("Active scene is '" + scene.name + "'.");
		if(scene.name=="Scene1-B"){
			foreach (GameObject objectPart in sceneParts) {
				// Once the bucket is on the stump, its spot is both deactivated and its Hotspot
				// turned off, so it can neither be seen nor clicked.
				if (objectPart.transform.name == "bucketSpot") {
					if (SaveLoad.savedGames [0].bucketOnStump) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "bucket") {
					if (SaveLoad.savedGames [0].bucketOnStump) {
						objectPart.SetActive (false);
					}
				}
				// "bentsiding" and "bentSiding" are checked as separate names. Either spelling is
				// hidden once seesaw is set.
				if (objectPart.transform.name == "bentsiding") {
					if (SaveLoad.savedGames [0].seesaw) {
						objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "sidingSpot") {
					if (SaveLoad.savedGames [0].seesaw) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "bentSiding") {
					if (SaveLoad.savedGames [0].seesaw) {
						objectPart.SetActive (false);
					}
				}
				// On the first visit the sound object is kept across scene loads, renamed, and
				// firstScene1 is set. On later visits the scene's own copy is muted, so the kept
				// copy is not played twice.
				if (objectPart.transform.name == "BackgroundSound1") {
					if (!SaveLoad.savedGames [0].firstScene1) {
						DontDestroyOnLoad (objectPart);
						objectPart.name = "BackgroundSoundPersist";
						SaveLoad.savedGames [0].firstScene1 = true;
					} else {
						objectPart.GetComponent<AudioSource>().mute=true;
					}
				}
				if (objectPart.transform.name == "Squirrel") {
					if (SaveLoad.savedGames [0].squirrelEating) {
						objectPart.SetActive (false);
					}
				}
				// ventSpot is set both ways, so on every load it follows squirrelDead regardless
				// of the scene's default state.
				if (objectPart.transform.name == "ventSpot") {
					if (SaveLoad.savedGames [0].squirrelDead == true) {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
			}
		}
		if(scene.name=="Scene1-C"){
			foreach (GameObject objectPart in sceneParts) {
				// The seesaw animator gets one trigger per completed step, from next1 to next6.
				// For example, with bucketOnStump and seesaw set but rockSeesaw clear, next1 and
				// next2 fire and the animation advances two stages.
				if (objectPart.transform.name == "seesaw") {
					if (SaveLoad.savedGames [0].bucketOnStump) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next1");
					}
					if (SaveLoad.savedGames [0].seesaw) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next2");
					}
					if (SaveLoad.savedGames [0].rockSeesaw) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next3");
					}						
					if (SaveLoad.savedGames [0].brokenBirdHouse) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next4");
					}
					if (SaveLoad.savedGames [0].squirrelEating) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next5");
					}
					if (SaveLoad.savedGames [0].squirrelDead) {
						objectPart.GetComponent<Animator> ().SetTrigger ("next6");
					}
				}
				if (objectPart.transform.name == "stumpSpot") {
					if (SaveLoad.savedGames [0].bucketOnStump) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// Two checks in sequence: bucketOnStump first turns the spot on, then seesaw turns
				// it off again. With both flags true, the spot ends inactive.
				if (objectPart.transform.name == "bucketSpot") {
					if (SaveLoad.savedGames [0].bucketOnStump) {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
					if (SaveLoad.savedGames [0].seesaw) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// Active only after the seesaw is set and before the rock is placed on it.
				if (objectPart.transform.name == "seesawSpot") {
					if (SaveLoad.savedGames [0].seesaw&&!SaveLoad.savedGames [0].rockSeesaw) {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "squirrelSpot") {
					// Active only while the squirrel is eating and not yet dead.
					if (SaveLoad.savedGames [0].squirrelEating&&!SaveLoad.savedGames [0].squirrelDead) {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// The second squirrel spot is turned off on every load of this scene, whatever the
				// flags.
				if(objectPart.transform.name == "squirrelSpot (1)"){
					objectPart.GetComponent<Hotspot> ().TurnOff ();
				}
				// bushSpot is set both ways from squirrelDead, on while the squirrel lives and off
				// after.
				if (objectPart.transform.name == "bushSpot") {
					if (SaveLoad.savedGames [0].squirrelDead) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					} else {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}
				}

				if (objectPart.transform.name == "rockSpot") {
					if (SaveLoad.savedGames [0].rockSeesaw) {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "rock") {
					if (SaveLoad.savedGames [0].rockSeesaw) {
						objectPart.SetActive (false);
					}
				}
				// The two birdhouse objects are mutually exclusive on brokenBirdHouse: one is
				// shown and the other hidden.
				if (objectPart.transform.name == "birdhouse0001") {
					if (SaveLoad.savedGames [0].brokenBirdHouse) {
						objectPart.SetActive (false);
					} else {
						objectPart.SetActive (true);
					}
				}

				if (objectPart.transform.name == "birdhouse0002") {
					if (SaveLoad.savedGames [0].brokenBirdHouse) {
						objectPart.SetActive (true);
					} else {
						objectPart.SetActive (false);
					}
				}
			}	
		}
		// Entering Scene2 rewrites the save: isKelly and isStacey are cleared and squirrelDead is
		// forced true. An open breaker also raises setSwitches, which Update handles on its next
		// frame.
		if(scene.name=="Scene2"){
			SaveLoad.savedGames [0].isKelly = false;
			SaveLoad.savedGames [0].isStacey = false;
			SaveLoad.savedGames [0].squirrelDead = true;
			if (SaveLoad.savedGames [0].openBreaker) {
				SaveLoad.savedGames [0].setSwitches = true;
			}
			foreach (GameObject objectPart in sceneParts) {
				// broBit takes precedence over brotherDead because of the else-if. gutSpot follows
				// the same precedence and is turned on only when the brother is dead but not
				// bitten.
				if (objectPart.transform.name == "brother") {
					if (SaveLoad.savedGames [0].broBit == true) {
						objectPart.GetComponent<Animator> ().SetTrigger ("bite");
					} else if (SaveLoad.savedGames [0].brotherDead == true) {
						objectPart.GetComponent<Animator> ().SetTrigger ("death");
					}
				}
				if (objectPart.transform.name == "gutSpot") {
					if (SaveLoad.savedGames [0].broBit == true) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					} else if (SaveLoad.savedGames [0].brotherDead == true) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// laundryCleared is set on entering the hallway, living room, kitchen or computer
				// scene. Once set, this scene's background sound object is hidden.
				if (objectPart.transform.name == "BackgroundSound") {
					if (SaveLoad.savedGames [0].laundryCleared) {
						objectPart.SetActive (false);
					}
				}
				// When the laundry lights are saved as off, the lightsOff interaction is run
				// immediately, so the scene reopens in the dark.
				if (!SaveLoad.savedGames [0].laundryLights && objectPart.transform.name == "lightsOff") {
					objectPart.GetComponent<Interaction> ().Interact ();
				}
				// These parts are changed only after the brother's death; before that they keep
				// their default state from the scene.
				if(SaveLoad.savedGames [0].brotherDead){
					if(objectPart.transform.name == "firstStage"){
						objectPart.SetActive (false);
					}
					if (objectPart.transform.name == "cupboard0001") {
						if (SaveLoad.savedGames [0].breakerUnlocked) {
							objectPart.GetComponent<Animator> ().SetTrigger ("open");
						}
					}
					if (objectPart.transform.name == "faceripped") {
						// The face trigger always fires here, and noFace follows it in the same
						// pass when faceOn is already set.
						objectPart.GetComponent<Animator> ().SetTrigger ("face");
						if (SaveLoad.savedGames [0].faceOn == true) {
							objectPart.GetComponent<Animator> ().SetTrigger ("noFace");
						}
					}
					if(objectPart.transform.name == "faceSpot"){
							// Turned on and then, if faceOn is set, off again in the same pass, so
							// the spot ends off once the face is on the hanger.
							objectPart.GetComponent<Hotspot> ().TurnOn ();
						if (SaveLoad.savedGames [0].faceOn == true) {
							objectPart.GetComponent<Hotspot> ().TurnOff ();
						}
					}
					if(objectPart.transform.name == "jacketSpot"){
						objectPart.GetComponent<Hotspot> ().TurnOn ();
						if (SaveLoad.savedGames [0].jacketOn == true) {
							objectPart.GetComponent<Hotspot> ().TurnOff ();
						}
					}
					// The jacket on the dryer is shown until jacketOn is set, and is hidden after
					// that.
					if(objectPart.transform.name == "jacketondryer"){
						objectPart.SetActive(true);
						if (SaveLoad.savedGames [0].jacketOn == true) {
							objectPart.SetActive(false);
						}
					}
				}
			}
		}
		// Arriving in the hallway sets laundryCleared, which Scene2 reads to hide its background
		// sound.
		if (scene.name == "Scene3A-Hallway") {
			SaveLoad.savedGames [0].laundryCleared = true;
			foreach (GameObject objectPart in sceneParts) {
				// The closet stays open if any of the four conditions holds. Only when
				// girlsTriggered, hatHook and paintings are all set and kellyDead is not does the
				// saved closetOpen get cleared and the closet hidden. paintcan, paintSpot,
				// paintingSpot and hallwaypainting read closetOpen, so they see the cleared value
				// only if they come after the closet in sceneParts.
				if (objectPart.transform.name == "CLOSET0001") {
					if (SaveLoad.savedGames [0].closetOpen) {
						if (!SaveLoad.savedGames [0].girlsTriggered || SaveLoad.savedGames [0].kellyDead || !SaveLoad.savedGames [0].hatHook || !SaveLoad.savedGames [0].paintings) {
							objectPart.SetActive (true);
						} else {
							SaveLoad.savedGames [0].closetOpen = false;
							objectPart.SetActive (false);	
						}
					} else {
						SaveLoad.savedGames [0].closetOpen = false;
						objectPart.SetActive (false);
					}
				}
				// Same keep-or-mute rule as the Scene1-B sound, tracked by firstScene3 instead,
				// and using the same persistent name.
				if (objectPart.transform.name == "BackgroundSound2") {
					if (!SaveLoad.savedGames [0].firstScene3) {
						DontDestroyOnLoad (objectPart);
						objectPart.name = "BackgroundSoundPersist";
						SaveLoad.savedGames [0].firstScene3 = true;
					} else {
						objectPart.GetComponent<AudioSource>().mute=true;
					}
				}
				// Each light saved as off sends its own trigger to the hallway animator: lightsOff
				// for the hall and bedOff for the bedroom.
				if (objectPart.transform.name == "hallway") {
					if (!SaveLoad.savedGames [0].hallLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("lightsOff");
					}
					if (!SaveLoad.savedGames [0].bedroomLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("bedOff");
					}
				}
				if (objectPart.transform.name == "Objects") {
					if (!SaveLoad.savedGames [0].hallLights) {
						objectPart.SetActive (false);
					}
				}
				// endSpot is turned off on every load of the hallway, whatever the flags.
				if (objectPart.transform.name == "endSpot") {
					objectPart.GetComponent<Hotspot> ().TurnOff ();
				}
				if (objectPart.transform.name == "notDoor") {
					if (!SaveLoad.savedGames [0].hallLights) {
						objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "hookSpot") {
					if (SaveLoad.savedGames [0].kellyDead) {
						objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "Kelly") {
					// blank always fires first to reset the animator, then bite or dead. kellyBit
					// takes precedence over kellyDead.
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
					if (SaveLoad.savedGames [0].kellyBit) {
						objectPart.GetComponent<Animator> ().SetTrigger ("bite");
					} else if (SaveLoad.savedGames [0].kellyDead) {
						objectPart.GetComponent<Animator> ().SetTrigger ("dead");
					}
				}
				if (objectPart.transform.name == "Stacey") {
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
					if (SaveLoad.savedGames [0].staceyWrongTriggered) {
						objectPart.GetComponent<Animator> ().SetTrigger ("wrong");
					}
				}
				// The paint can is shown while the closet is open, but the second check hides it
				// again once the paint is on the chips.
				if (objectPart.transform.name == "paintcan") {
					if (SaveLoad.savedGames [0].closetOpen) {
						objectPart.SetActive (true);
					} else {
						objectPart.SetActive (false);
					}
					if (SaveLoad.savedGames [0].paintOnChips) {
						objectPart.SetActive (false);
					}
				}
				if(objectPart.transform.name == "closetSpot"){
					if(SaveLoad.savedGames [0].closetOpen){
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "paintSpot") {
					if (SaveLoad.savedGames [0].paintOnChips || !SaveLoad.savedGames [0].closetOpen) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}
				}
				if (objectPart.transform.name == "dirtSpot") {
					if (SaveLoad.savedGames [0].dirt && !SaveLoad.savedGames [0].breakerUnlocked) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "dirt") {
					if (SaveLoad.savedGames [0].dirt) {
						objectPart.SetActive (true);
					} else {
						objectPart.SetActive (false);
					}
				}
				if(objectPart.transform.name == "hatSpot"){
					// The hat and its spot are shown only while the hat hangs on the hook and has
					// not yet been put on the head.
					if(SaveLoad.savedGames [0].hatHook&&!SaveLoad.savedGames [0].hatOnHead){
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}else{
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if(objectPart.transform.name == "hat"){
					if(SaveLoad.savedGames [0].hatHook&&!SaveLoad.savedGames [0].hatOnHead){
						objectPart.SetActive (true);
					}else{
						objectPart.SetActive (false);
					}
				}
				if(objectPart.transform.name == "kellySpot"){
				// kellySpot is live only between putting the hat on the head and Kelly's death;
				// headSpot takes over after she dies, until she is bitten.
				if(SaveLoad.savedGames [0].hatOnHead&&!SaveLoad.savedGames [0].kellyDead){
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}else{
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if(objectPart.transform.name == "headSpot"){
					if(SaveLoad.savedGames [0].kellyDead&&!SaveLoad.savedGames [0].kellyBit){
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}else{
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "bagSpot") {
					if (SaveLoad.savedGames [0].openBag) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}

				// roombaSpot is available once the roomba is set and until the hanger is placed on
				// it.
				if (objectPart.transform.name == "roombaSpot") {
					if (SaveLoad.savedGames [0].roomba&&!SaveLoad.savedGames [0].hangerOn) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// The second bag spot is on once the bag is open, but the later veggieOnChips
				// check turns it off again.
				if (objectPart.transform.name == "bagSpot (1)") {
					if (SaveLoad.savedGames [0].openBag) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
					if (SaveLoad.savedGames [0].veggieOnChips) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "backpack") {
					if (SaveLoad.savedGames [0].openBag) {
						objectPart.GetComponent<Animator> ().SetTrigger ("opened");
					}
					if (SaveLoad.savedGames [0].veggieOnChips) {
						objectPart.GetComponent<Animator> ().SetTrigger ("noVeg");
					}
				}
				// The same position and sorting order that setHookOnRoomba applies in Update, so a
				// loaded save matches the live action. Sorting order 2 draws the hanger above
				// sprites with lower orders in its sorting layer.
				if (objectPart.transform.name == "justhanger") {
					if (SaveLoad.savedGames [0].hangerOn) {
						objectPart.transform.position = new Vector3(-.71f,-.63f);
						objectPart.GetComponent<SpriteRenderer> ().sortingOrder = 2;
					}
					if (SaveLoad.savedGames [0].jacketOn) {
						objectPart.GetComponent<Animator> ().SetTrigger ("jacket");
					}
					if (SaveLoad.savedGames [0].faceOn) {
						objectPart.GetComponent<Animator> ().SetTrigger ("face");
					}
				}
				if (objectPart.transform.name == "hangerSpot") {
					// hangerSpot is offered only after Kelly's death and before the hanger is
					// placed. hangerSpot (1) then follows hangerOn.
					if (!SaveLoad.savedGames [0].hangerOn&&SaveLoad.savedGames [0].kellyDead) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "hangerSpot (1)") {
					if (SaveLoad.savedGames [0].hangerOn) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "nailSpot") {
					if (SaveLoad.savedGames [0].paintings) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "paintingSpot") {
					if(SaveLoad.savedGames [0].closetOpen&&!SaveLoad.savedGames [0].paintings){
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}else{
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// hallwaypainting is shown while the closet is open, but paintings overrides that.
				// Meanwhile "painting" becomes visible once paintings is set, so only one of the
				// two shows after hanging.
				if (objectPart.transform.name == "hallwaypainting") {
					if(SaveLoad.savedGames [0].closetOpen){
						objectPart.SetActive (true);
					}else{
						objectPart.SetActive (false);
					}
					if(SaveLoad.savedGames [0].paintings){
					objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "painting") {
					if(SaveLoad.savedGames [0].paintings){
						objectPart.SetActive (true);
					}else{
						objectPart.SetActive (false);
					}
				}
			}
		}
		// The living room rewrites the same flags as Scene2, plus laundryCleared.
		if (scene.name == "Scene3B-LivingRoom") {
			SaveLoad.savedGames [0].laundryCleared = true;
			SaveLoad.savedGames [0].isKelly = false;
			SaveLoad.savedGames [0].isStacey = false;
			SaveLoad.savedGames [0].squirrelDead = true;
			foreach (GameObject objectPart in sceneParts) {
				if (objectPart.transform.name == "chipSpot") {
					if (SaveLoad.savedGames [0].chipsOnPlate) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "chips") {
					if (SaveLoad.savedGames [0].chipsOnPlate) {
						objectPart.SetActive (false);
					}
				}
				// The room animator receives off when the living room lights are saved as off.
				if (objectPart.transform.name == "LIVINGROOM") {
					if (!SaveLoad.savedGames [0].livingLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("off");
					}
				}
				if (objectPart.transform.name == "paintingSpot") {
					if (SaveLoad.savedGames [0].paintings) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "painting") {
					if (SaveLoad.savedGames [0].paintings) {
						objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "hatSpot") {
					if (SaveLoad.savedGames [0].hatHook) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				// The hat is shown here until hatHook is set, after which it appears in the
				// hallway instead.
				if (objectPart.transform.name == "hat") {
					if (SaveLoad.savedGames [0].hatHook) {
						objectPart.SetActive (false);
					} else {
						objectPart.SetActive (true);
					}
				}
				if (objectPart.transform.name == "Stacey") {
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
				}
				if (objectPart.transform.name == "Kelly") {
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
				}
			}

		}
		if (scene.name == "Scene3C-Kitchen") {
			SaveLoad.savedGames [0].laundryCleared = true;
			// A plate already on the table forces openPantry true in the save, so the openpantry
			// object below is shown.
			if (SaveLoad.savedGames [0].plateOnTable) {
				SaveLoad.savedGames [0].openPantry = true;
			}
			foreach (GameObject objectPart in sceneParts) {
				if (objectPart.transform.name == "plateSpot") {
					if (SaveLoad.savedGames [0].plateOnTable) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "openpantry") {
					if (SaveLoad.savedGames [0].openPantry) {
						objectPart.SetActive (true);
					} else {
						objectPart.SetActive (false);
					}
				}
				if (objectPart.transform.name == "tableSpot") {
					if (SaveLoad.savedGames [0].plateOnTable) {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "nachoSpot") {
					if (SaveLoad.savedGames [0].plateOnTable&&!SaveLoad.savedGames[0].staceyDead) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if(objectPart.transform.name == "Stacey"){
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
					// staceyBit takes precedence over staceyDead. blank fires first so the
					// animator starts from its reset state.
					if (SaveLoad.savedGames [0].staceyBit) {
						objectPart.GetComponent<Animator> ().SetTrigger ("bite");
					} else if (SaveLoad.savedGames [0].staceyDead) {
						objectPart.GetComponent<Animator> ().SetTrigger ("fall");
					}
				}
				if(objectPart.transform.name == "Kelly"){
					objectPart.GetComponent<Animator> ().SetTrigger ("blank");
					if (SaveLoad.savedGames [0].kellyWrongTriggered) {
						objectPart.GetComponent<Animator> ().SetTrigger ("wrong");
					}
				}
				if (objectPart.transform.name == "staceySpot") {
					// staceySpot needs all four flags: Stacey alive, girls triggered, and both
					// paint and veggie on the chips.
					if (!SaveLoad.savedGames [0].staceyDead && SaveLoad.savedGames [0].girlsTriggered && SaveLoad.savedGames [0].paintOnChips && SaveLoad.savedGames [0].veggieOnChips) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if (objectPart.transform.name == "headSpot") {
					if (SaveLoad.savedGames [0].staceyDead && !SaveLoad.savedGames [0].staceyBit) {
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					} else {
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
				}
				if(objectPart.transform.name == "WRONGicecream"){
					if (SaveLoad.savedGames [0].kellyWrongTriggered) {
						objectPart.GetComponent<Animator> ().SetTrigger ("wrong");
					}
				}
				// The Nachos animator replays each completed layer in order: plate, chips, veggie,
				// paint. blank fires last when Stacey is dead.
				if (objectPart.transform.name == "Nachos") {
					if(SaveLoad.savedGames [0].plateOnTable){
						objectPart.GetComponent<Animator> ().SetTrigger ("plate");
					}
					if(SaveLoad.savedGames [0].chipsOnPlate){
						objectPart.GetComponent<Animator> ().SetTrigger ("chips");
					}
					if(SaveLoad.savedGames [0].veggieOnChips){
						objectPart.GetComponent<Animator> ().SetTrigger ("veggie");
					}
					if(SaveLoad.savedGames [0].paintOnChips){
						objectPart.GetComponent<Animator> ().SetTrigger ("paint");
					}
					if(SaveLoad.savedGames [0].staceyDead){
						objectPart.GetComponent<Animator> ().SetTrigger ("blank");
					}

				}
			}

		}
		// The computer scene records lastScene as "comp" and sets the panel count to zero. It then
		// replays the logged-in, Kelly and Stacey interactions that match the saved flags.
		if (scene.name == "computer") {
			SaveLoad.savedGames [0].laundryCleared = true;
			SaveLoad.savedGames [0].lastScene = "comp";
			FPSM.GetComponent<filmPanelStateMachine> ().setNumberOfPanels (0);
			foreach (GameObject objectPart in sceneParts) {
				if(objectPart.transform.name == "homeSpot: Use"){
					if(SaveLoad.savedGames[0].loggedIn==true){
						objectPart.GetComponent<Interaction> ().Interact ();
					}
				}
				if (objectPart.transform.name == "kellySpot: Use") {
					Debug.Log ("SaveLoad.savedGames [0].isKelly " + SaveLoad.savedGames [0].isKelly);
					if(SaveLoad.savedGames[0].isKelly==true){
						objectPart.GetComponent<Interaction> ().Interact ();
					}
				}
				if (objectPart.transform.name == "staceySpot: Use") {
					Debug.Log ("SaveLoad.savedGames [0].isStacey " + SaveLoad.savedGames [0].isStacey);
					if(SaveLoad.savedGames[0].isStacey==true){
						objectPart.GetComponent<Interaction> ().Interact ();
					}
				}
			}
		}
		// The bedroom, until girlsTriggered, compares the active profile's thumbStates with
		// lastState. From that it writes lastDisliked, likedAfter, secondState and the trigger
		// flags, and fires thought-bubble animations. secondState is reset to "none" first, so it
		// keeps that value when no branch matches.
		if(scene.name == "Scene3D-BedRoom"){
			FPSM.GetComponent<filmPanelStateMachine> ().setNumberOfPanels (0);
			SaveLoad.savedGames [0].goBedroom = false;
			if (!SaveLoad.savedGames [0].girlsTriggered) {
				SaveLoad.savedGames [0].secondState = "none";
				if (SaveLoad.savedGames [0].isKelly) {
					// The flag logic sits inside the loop over parts. Writes that do not test a
					// part name repeat once per part with the same value, and an empty sceneParts
					// skips all of them.
					foreach(GameObject objectPart in sceneParts){
						// lastState is tested for "2", then "4", then neither, and the first match
						// wins. For example, a lastState containing "4" with stacey.thumbStates[1]
						// equal to 1 sets lastDisliked and secondState "stacey3", and fires
						// ideaBeach on Kelly's bubble.
						if (SaveLoad.savedGames [0].lastState.Contains ("2")) {
							SaveLoad.savedGames [0].lastDisliked = true;
							if (SaveLoad.savedGames [0].stacey.thumbStates [0] == 1) {
							}
						} else if (SaveLoad.savedGames [0].lastState.Contains ("4")) {
							SaveLoad.savedGames [0].lastDisliked = true;
							if (SaveLoad.savedGames [0].stacey.thumbStates [1] == 1) {
								SaveLoad.savedGames [0].secondState = "stacey3";
								if (objectPart.transform.name == "thoughtbubblesKelly") {
									objectPart.GetComponent<Animator> ().SetTrigger ("ideaBeach");
									SaveLoad.savedGames [0].kellyTrigger = true;
									SaveLoad.savedGames [0].kellyTriggered = true;
								}
							}
						}else{
							// Liked path. thumbStates[0] equal to 2 takes precedence over
							// thumbStates[1]. Only with a "1" in lastState do the trigger flags,
							// secondState "stacey2" and ideaNachos on Stacey's bubble follow.
							SaveLoad.savedGames [0].lastDisliked = false;
							if (SaveLoad.savedGames [0].stacey.thumbStates [0] == 2) {
								if (objectPart.transform.name == "thoughtbubblesStacey") {
									SaveLoad.savedGames [0].likedAfter = true;
									if(SaveLoad.savedGames [0].lastState.Contains ("1")){
										SaveLoad.savedGames [0].secondState = "stacey2";
										SaveLoad.savedGames [0].staceyTriggered = true;
										SaveLoad.savedGames [0].staceyTrigger = true;
										objectPart.GetComponent<Animator> ().SetTrigger ("ideaNachos");
									}
								}
							} else if (SaveLoad.savedGames [0].stacey.thumbStates [1] == 2) {
								if (objectPart.transform.name == "thoughtbubblesStacey") {
									SaveLoad.savedGames [0].likedAfter = true;
									if (SaveLoad.savedGames [0].lastState.Contains ("3")) {
									}
								}
							}else{
								// Neither thumb is liked. A "3" in lastState with thumb 1 at 1
								// picks "stacey3"; otherwise a "1" with thumb 0 at 1 picks
								// "stacey1".
								SaveLoad.savedGames [0].likedAfter = true;
								if(SaveLoad.savedGames [0].lastState.Contains ("3")&&SaveLoad.savedGames [0].stacey.thumbStates [1] == 1){
									if (objectPart.transform.name == "thoughtbubblesStacey") {
										SaveLoad.savedGames [0].secondState = "stacey3";
									}
								}else if(SaveLoad.savedGames [0].lastState.Contains ("1")&&SaveLoad.savedGames [0].stacey.thumbStates [0] == 1){
									if (objectPart.transform.name == "thoughtbubblesStacey") {
										SaveLoad.savedGames [0].secondState = "stacey1";
									}
								}
							}
						}
					}
				} else if (SaveLoad.savedGames [0].isStacey) {
					// Mirrors the Kelly branch with the profiles swapped. It first plays lastState
					// itself as a trigger name on Stacey's bubble unless she is dead, so lastState
					// must name a trigger of that animator.
					foreach(GameObject objectPart in sceneParts){
						if (objectPart.transform.name == "thoughtbubblesStacey"&&!SaveLoad.savedGames [0].staceyDead) {
							objectPart.GetComponent<Animator> ().SetTrigger (SaveLoad.savedGames [0].lastState);
						}
						if (SaveLoad.savedGames [0].lastState.Contains ("2")) {
							SaveLoad.savedGames [0].lastDisliked = true;
							// A "2" in lastState with kelly.thumbStates[0] at 1 gives secondState
							// "kelly1" and ideaNachos on Stacey's bubble.
							if (SaveLoad.savedGames [0].kelly.thumbStates [0] == 1) {
								SaveLoad.savedGames [0].secondState = "kelly1";
								if (objectPart.transform.name == "thoughtbubblesStacey") {
									objectPart.GetComponent<Animator> ().SetTrigger ("ideaNachos");
									SaveLoad.savedGames [0].staceyTrigger = true;
									SaveLoad.savedGames [0].staceyTriggered = true;
								}
							}
						} else if (SaveLoad.savedGames [0].lastState.Contains ("4")) {
							SaveLoad.savedGames [0].lastDisliked = true;
							if (SaveLoad.savedGames [0].kelly.thumbStates [1] == 1) {
							}
						}else{
							SaveLoad.savedGames [0].lastDisliked = false;
							// thumbStates[1] at 2 is checked before thumbStates[0]; only a "3" in
							// lastState leads on to "kelly4" and ideaBeach on Kelly's bubble.
							if (SaveLoad.savedGames [0].kelly.thumbStates [1] == 2) {
								SaveLoad.savedGames [0].likedAfter = true;
								if (objectPart.transform.name == "thoughtbubblesKelly"&&SaveLoad.savedGames [0].lastState.Contains ("3")) {
									SaveLoad.savedGames [0].secondState = "kelly4";
									SaveLoad.savedGames [0].kellyTrigger = true;
									SaveLoad.savedGames [0].kellyTriggered = true;
									objectPart.GetComponent<Animator> ().SetTrigger ("ideaBeach");
								}
							} else if (SaveLoad.savedGames [0].kelly.thumbStates [0] == 2) {
								SaveLoad.savedGames [0].likedAfter = true;
								if (objectPart.transform.name == "thoughtbubblesKelly"&&SaveLoad.savedGames [0].lastState.Contains ("1")) {
								}
							}else{
								SaveLoad.savedGames [0].likedAfter = true;
								if(SaveLoad.savedGames [0].lastState.Contains ("3")&&SaveLoad.savedGames [0].kelly.thumbStates [1] == 1){
									if (objectPart.transform.name == "thoughtbubblesKelly") {
										SaveLoad.savedGames [0].secondState = "kelly3";
									}
								}else if(SaveLoad.savedGames [0].lastState.Contains ("1")&&SaveLoad.savedGames [0].kelly.thumbStates [0] == 1){
									if (objectPart.transform.name == "thoughtbubblesKelly") {
										SaveLoad.savedGames [0].secondState = "kelly1";
									}
								}
							}
						}
					}
				}
			}
		}
		if(scene.name == "introWorld"){
			foreach(GameObject objectPart in sceneParts){
				// The Sister part is hidden on every load of the intro scene.
				if(objectPart.transform.name=="Sister"){
					objectPart.SetActive (false);
				}
			}
		}
		// Each DC scene forces squirrelDead and resets its own puzzle flags to false on entry, so
		// every visit starts that puzzle from the beginning.
		if (scene.name == "DCScene2") {
			SaveLoad.savedGames [0].squirrelDead = true;
			SaveLoad.savedGames [0].sinkOn = false;
			SaveLoad.savedGames [0].sinkOver = false;
			SaveLoad.savedGames [0].sinkIron = false;
			SaveLoad.savedGames [0].plugged = false;
		}
		if (scene.name == "DCSceneBed") {
			SaveLoad.savedGames [0].squirrelDead = true;
			SaveLoad.savedGames [0].brokeMirror = false;
			SaveLoad.savedGames [0].cutBear = false;
			SaveLoad.savedGames [0].fillBear = false;
			SaveLoad.savedGames [0].stoolBear = false;
			SaveLoad.savedGames [0].openWindow = false;
			foreach(GameObject objectPart in sceneParts){
			// teddySpot (1) starts off; setStoolBear in Update turns it on later.
			if (objectPart.transform.name == "teddySpot (1)") {
					objectPart.GetComponent<Hotspot> ().TurnOff ();
				}
			}
		}
		if (scene.name == "DCSceneKit") {
			SaveLoad.savedGames [0].squirrelDead = true;
			SaveLoad.savedGames [0].ovenOn = false;
			SaveLoad.savedGames [0].ovenOpen = false;
			SaveLoad.savedGames [0].chemMixed = false;
			SaveLoad.savedGames [0].bleachOven = false;
			SaveLoad.savedGames [0].openPantry = false;		}
	}

	/// <summary>
	/// Shows or hides an object; a null object does nothing. A LimitVisibility component is used in
	/// preference to a Renderer, through its isLockedOff flag. With affectChildren true,
	/// GetComponentsInChildren also returns the object's own Renderer, so that renderer is set even
	/// when LimitVisibility handled the root.
	/// </summary>
	public void setVisibility(GameObject modifiedObject, bool visibleState, bool affectChildren = false) { 
		if (modifiedObject) {
			if (modifiedObject.GetComponent <LimitVisibility>()) {
				modifiedObject.GetComponent<LimitVisibility>().isLockedOff = !visibleState;
			} 
			else if (modifiedObject.GetComponent <Renderer>()) {
				modifiedObject.GetComponent <Renderer>().enabled = visibleState;
			}
			if (affectChildren)
			{
				Renderer[] childRenderers = modifiedObject.GetComponentsInChildren <Renderer>();
				foreach (Renderer childRenderer in childRenderers)
				{
					childRenderer.enabled = visibleState;
				}
			}
		}
	}
	// Update is called once per frame
	void Update (){
		
		//init debug tools
		if (Input.GetKeyDown(KeyCode.D))
		{
			// D key: sets the flags for the late-game state in one step, including both girls
			// dead, all nacho layers done and the hat and paintings in place.
			SaveLoad.savedGames [0].squirrelDead = true;
			SaveLoad.savedGames [0].kellyDead = true;
			SaveLoad.savedGames [0].staceyDead = true;
			SaveLoad.savedGames [0].kellyTriggered = true;
			SaveLoad.savedGames [0].staceyTriggered = true;
			SaveLoad.savedGames [0].hatOnHead = true;
			SaveLoad.savedGames [0].girlsTriggered = true;
			SaveLoad.savedGames [0].paintings = true;
			SaveLoad.savedGames [0].hatHook = true;
			SaveLoad.savedGames [0].plateOnTable = true;
			SaveLoad.savedGames [0].chipsOnPlate = true;
			SaveLoad.savedGames [0].paintOnChips = true;
			SaveLoad.savedGames [0].veggieOnChips = true;
		}if (Input.GetKeyDown(KeyCode.F))
		{
			// F sets dirt, B marks the bedroom lights off, and T sets squirrelDead and the trigger
			// flags without killing anyone.
			SaveLoad.savedGames [0].dirt = true;
		}
		if (Input.GetKeyDown(KeyCode.B))
		{
			SaveLoad.savedGames [0].bedroomLights= false;
		}
		if (Input.GetKeyDown(KeyCode.T))
		{
			SaveLoad.savedGames [0].squirrelDead = true;
			SaveLoad.savedGames [0].kellyTriggered = true;
			SaveLoad.savedGames [0].staceyTriggered = true;
			SaveLoad.savedGames [0].girlsTriggered = true;
		}
		// One-shot request: each fuse breaker whose light is saved as off is switched off, then
		// the request is cleared. Breakers (0) to (4) map to the laundry, kitchen, hall, bedroom
		// and living room lights.
		if (SaveLoad.savedGames [0].setSwitches) {
			foreach (GameObject objectPart in sceneParts) {
				if (objectPart.transform.name == "fusebreaker") {
					if (!SaveLoad.savedGames [0].laundryLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("switchOff");
					}
				}
				if (objectPart.transform.name == "fusebreaker (1)") {
					if (!SaveLoad.savedGames [0].kitchenLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("switchOff");
					}
				}

				if (objectPart.transform.name == "fusebreaker (2)") {
					if (!SaveLoad.savedGames [0].hallLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("switchOff");
					}
				}
				if (objectPart.transform.name == "fusebreaker (3)") {
					if (!SaveLoad.savedGames [0].bedroomLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("switchOff");
					}
				}
				if (objectPart.transform.name == "fusebreaker (4)") {
					if (!SaveLoad.savedGames [0].livingLights) {
						objectPart.GetComponent<Animator> ().SetTrigger ("switchOff");
					}
				}
			}
			SaveLoad.savedGames [0].setSwitches = false;
		}
		// The coroutine is started and dryerPause is cleared in the same frame; the interaction
		// itself runs only after dryerEvent's delay.
		if(SaveLoad.savedGames [0].dryerPause==true){
			Debug.Log ("scenePart count "+sceneParts.Count);
			foreach (GameObject objectPart in sceneParts) {
				if (objectPart.transform.name == "dryerSpot: AfterUse"){
					StartCoroutine (dryerEvent(objectPart));
				}
			}
			SaveLoad.savedGames[0].dryerPause=false;
		}
		// The thumb icons are redrawn every frame from one profile, checked in the order Kelly,
		// Misty, Stacey. The profile is read into a local, passed by ref, and stored back.
		if(SaveLoad.savedGames[0].isKelly==true){
			profile tempProfile = SaveLoad.savedGames[0].kelly;
			setThumbs (ref tempProfile);
			SaveLoad.savedGames [0].kelly = tempProfile;
		}else if(SaveLoad.savedGames[0].isMisty==true){
			profile tempProfile = SaveLoad.savedGames[0].misty;
			setThumbs (ref tempProfile);
			SaveLoad.savedGames [0].misty = tempProfile;
		}else if(SaveLoad.savedGames[0].isStacey==true){
			profile tempProfile = SaveLoad.savedGames[0].stacey;
			setThumbs (ref tempProfile);
			SaveLoad.savedGames [0].stacey = tempProfile;
		}
		if (initSceneFPHack) {
			// fovDelta stays 1 at an aspect of 1.5 or above. Below that, for example at 4:3 (about
			// 1.333), an orthographic size of 5 becomes 5.625, showing more of the scene.
			float fovDelta = 1;

			if(KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.7f){
				 fovDelta = 1f;
			}else if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.6f){
				fovDelta = 1f;
			}else if (KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.aspect >= 1.5f){
				fovDelta = 1f;
			}else {
				fovDelta = 1.125f;
			}

			// Multiplying compounds if repeated, so this must run once per scene load; the flag is
			// cleared at the end of this block.
			KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize = KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart._camera.orthographicSize * fovDelta;
			if (isScene3D) {
				// In 3D, the marker's PlayerStart becomes the scene default, the player is
				// switched again, and the camera cuts to the marker's camera in zero seconds. The
				// sprite child is then set to a 45 degree X rotation and a uniform scale of 10.
				KickStarter.sceneSettings.defaultPlayerStart = newPlayerStarts[newPlayerIndex].GetComponent<PlayerStart>();
				KickStarter.sceneSettings.defaultPlayerStart.cameraOnStart = newPlayerStarts[newPlayerIndex].GetComponent<PlayerStart>().cameraOnStart;
				KickStarter.settingsManager.cameraPerspective = CameraPerspective.ThreeD;
				switchPlayer (0, newPlayerIndex);
				KickStarter.mainCamera.attachedCamera.ResetTarget();
				KickStarter.mainCamera.SetGameCamera(newPlayerStarts[newPlayerIndex].GetComponent<PlayerStart>().cameraOnStart, 0f, MoveMethod.Linear);
				Vector3 vec3 = new Vector3 (45f, 0.0f, 0.0f);
				Vector3 vec32 = new Vector3 (10f, 10f, 10f);
				KickStarter.player.spriteChild.transform.eulerAngles = vec3;
				KickStarter.player.spriteChild.transform.localScale = vec32;
			}else{
				// The 2D prefab choice is re-run here because initializeSceneParts may have set
				// squirrelDead since Start.
				if(SaveLoad.savedGames[0].squirrelDead==true){
					switchPlayer (2, newPlayerIndex);
				}else{
					KickStarter.settingsManager.cameraPerspective = CameraPerspective.TwoD;
					switchPlayer (1, newPlayerIndex);
				}
			}
			if(SaveLoad.savedGames [0].selectedFilmPanels[0] != "_Alpha"){
				// Sets select_00_Black false and then true on the first two panel animators,
				// leaving it true. filmPanels must hold at least two entries.
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels [0].GetComponent <Animator> ().SetBool ("select_00_Black", false);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels [0].GetComponent <Animator> ().SetBool ("select_00_Black", true);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels [1].GetComponent <Animator> ().SetBool ("select_00_Black", false);
				FPSM.GetComponent<filmPanelStateMachine> ().filmPanels [1].GetComponent <Animator> ().SetBool ("select_00_Black", true);
			}
			initSceneFPHack = false;
		}
		// One request per check, taken in the order of this else chain: bucket, seesaw, rock, sock
		// shoe, sock hanger, hat, paintings, plate, chips, paint, veggie, hanger, jacket, face,
		// unlock, sink overflow, sink iron, plug, chemicals, bleach oven, mirror, cut bear, fill
		// bear, stool bear. Each branch plays its cutscene, schedules its sound, updates parts,
		// sets its done flag and clears its request. Other pending requests wait until check is
		// raised again.
		if (SaveLoad.savedGames [0].check) {
			if (SaveLoad.savedGames [0].setBucketOnStump) {
				foreach (GameObject objectPart in sceneParts) {
					Debug.Log ("setBucketOnStump" + SaveLoad.savedGames [0].setBucketOnStump);
					if (objectPart.transform.name == "stumpSpot") {
						objectPart.SetActive (false);
						objectPart.GetComponent<Hotspot> ().TurnOff ();
					}
					if (objectPart.transform.name == "bucketSpot") {
						objectPart.SetActive (true);
						objectPart.GetComponent<Hotspot> ().TurnOn ();
					}
					if (objectPart.transform.name == "seesaw") {
						objectPart.GetComponent<Animator> ().SetTrigger ("next1");
					}
				}
				// Update mirrors what initializeSceneParts would restore, so the live result
				// matches a reload. stumpSpot off, bucketSpot on and next1 match the Scene1-C
				// rules for bucketOnStump.
				this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("BucketonStump");
				SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"bucketDrop");
				SaveLoad.savedGames [0].bucketOnStump = true;
				SaveLoad.savedGames [0].setBucketOnStump = false;
			} else {
				if (SaveLoad.savedGames [0].setSeesaw) {
					Debug.Log ("setSeesaw" + SaveLoad.savedGames [0].setSeesaw);
					foreach (GameObject objectPart in sceneParts) {
						if (objectPart.transform.name == "bucketSpot") {
							objectPart.SetActive (false);
							objectPart.GetComponent<Hotspot> ().TurnOff ();
						}
						if (objectPart.transform.name == "seesawSpot") {
							objectPart.SetActive (true);
							objectPart.GetComponent<Hotspot> ().TurnOn ();
						}
						if (objectPart.transform.name == "seesaw") {
							objectPart.GetComponent<Animator> ().SetTrigger ("next2");
						}
					}
					this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("SidingonBucket");
					SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"sidingBent");
					SaveLoad.savedGames [0].seesaw = true;
					SaveLoad.savedGames [0].setSeesaw = false;
				} else {
					if (SaveLoad.savedGames [0].setRockSeesaw) {
						Debug.Log ("setRockSeesaw" + SaveLoad.savedGames [0].setRockSeesaw);
						foreach (GameObject objectPart in sceneParts) {
							if (objectPart.transform.name == "rockSpot") {
								objectPart.SetActive (false);
								objectPart.GetComponent<Hotspot> ().TurnOff ();
							}
							if (objectPart.transform.name == "rock") {
								objectPart.SetActive (false);
							}	
							if (objectPart.transform.name == "seesawSpot") {
								objectPart.SetActive (false);
								objectPart.GetComponent<Hotspot> ().TurnOff ();
							}
							if (objectPart.transform.name == "seesaw") {
								objectPart.GetComponent<Animator> ().SetTrigger ("next3");
							}
						}
						this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("RockonSeesaw");
						SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"metalHit");
						SaveLoad.savedGames [0].rockSeesaw = true;
						SaveLoad.savedGames [0].setRockSeesaw = false;
					} else {
						// The shoe cutscene variant depends on inSock. A sock already hanging is
						// reset, so sockShoe and sockHang end mutually exclusive, and stinked is
						// set for later.
						if (SaveLoad.savedGames [0].setSockShoe) {
							Debug.Log ("setSockShoe" + SaveLoad.savedGames [0].setSockShoe);
							if (SaveLoad.savedGames [0].inSock == true) {
								this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("fullSockShoe");
							} else {
								this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("sockShoe");
							}
							foreach (GameObject objectPart in sceneParts) {
								if (objectPart.transform.name == "stinkyShoe") {
									objectPart.GetComponent<Animator> ().SetTrigger ("shoe");
								}else if (objectPart.transform.name == "hangingsock"&&SaveLoad.savedGames[0].sockHang==true) {
									// The else-if chain gives each part at most one action; a part
									// named stinkyShoe never reaches the hanging-sock test.
									objectPart.GetComponent<Animator> ().SetTrigger ("reset");
								}else if (objectPart.transform.name == "sockSpot") {
									objectPart.GetComponent<Hotspot> ().TurnOff ();
								}
							}
							SaveLoad.savedGames [0].sockShoe = true;
							SaveLoad.savedGames [0].stinked = true;
							SaveLoad.savedGames [0].sockHang = false;
							SaveLoad.savedGames [0].setSockShoe = false;
						} else {
							// The inverse of the shoe branch. The pillowBrush sound is scheduled
							// 0.2 s out, and the shoe is reset if it held the sock.
							if (SaveLoad.savedGames [0].setSockHang) {
								Debug.Log ("setSockShoe" + SaveLoad.savedGames [0].setSockShoe);
								if (SaveLoad.savedGames [0].inSock == true) {
									this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("fullSockHanger");
								} else {
									this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("sockOnHanger");
								}
								SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.2f,"pillowBrush");
								foreach (GameObject objectPart in sceneParts) {
									if (objectPart.transform.name == "hangingsock") {
										// The stink or clean trigger depends on stinked, which
										// only the shoe branch sets. fill is added on top when
										// inSock is set.
										if (SaveLoad.savedGames [0].stinked == true) {
											objectPart.GetComponent<Animator> ().SetTrigger ("stink");
										} else {
											objectPart.GetComponent<Animator> ().SetTrigger ("clean");
										}
										if (SaveLoad.savedGames [0].inSock == true) {
											objectPart.GetComponent<Animator> ().SetTrigger ("fill");
										}
									} else if (objectPart.transform.name == "stinkyShoe"&&SaveLoad.savedGames[0].sockShoe==true) {
										objectPart.GetComponent<Animator> ().SetTrigger ("reset");
									}
									else if (objectPart.transform.name == "sockSpot") {
										objectPart.GetComponent<Hotspot> ().TurnOff ();
									}
								}
								SaveLoad.savedGames [0].sockShoe = false;
								SaveLoad.savedGames [0].sockHang = true;
								SaveLoad.savedGames [0].setSockHang = false;
							} else {
								if (SaveLoad.savedGames [0].setHatHook) {
						// The hat is shown on the hook, hookSpot turned off and hatSpot turned on.
						// This is the state the hallway rules restore when hatHook is set.
						this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("hatHook");
						SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.3f,"pillowImpact");
						foreach (GameObject objectPart in sceneParts) {
							if (objectPart.transform.name == "hat") {
								objectPart.SetActive (true);
							} else if (objectPart.transform.name == "hookSpot") {
								objectPart.GetComponent<Hotspot> ().TurnOff ();
							} else if (objectPart.transform.name == "hatSpot") {
								objectPart.GetComponent<Hotspot> ().TurnOn ();
							}
						}
						SaveLoad.savedGames [0].hatHook = true;
						SaveLoad.savedGames [0].setHatHook = false;
					} else {
						if (SaveLoad.savedGames [0].setPaintings) {
							// Hanging the painting shows "painting", hides hallwaypainting and
							// turns off both spots that led here.
							this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("hangPainting");
							SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.4f,"nail");
							foreach (GameObject objectPart in sceneParts) {
								if (objectPart.transform.name == "painting") {
									objectPart.SetActive (true);
								} else if (objectPart.transform.name == "nailSpot") {
									objectPart.GetComponent<Hotspot> ().TurnOff ();
								} else if (objectPart.transform.name == "paintingSpot") {
									objectPart.GetComponent<Hotspot> ().TurnOff ();
								} else if (objectPart.transform.name == "hallwaypainting") {
									objectPart.SetActive (false);
								}

							}
							SaveLoad.savedGames [0].paintings = true;
							SaveLoad.savedGames [0].setPaintings = false;
						} else {
							// The plate branch enables nachoSpot directly. The kitchen rules also
							// require Stacey to be alive, which this branch does not check.
							if (SaveLoad.savedGames [0].setPlateOnTable) {
								this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("plate");
								SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.2f,"plateTable");
								foreach (GameObject objectPart in sceneParts) {
									if (objectPart.transform.name == "plateSpot") {
										objectPart.GetComponent<Hotspot> ().TurnOff ();
									} else if (objectPart.transform.name == "Nachos") {
										objectPart.GetComponent<Animator> ().SetTrigger ("plate");
									} else if (objectPart.transform.name == "tableSpot") {
										objectPart.GetComponent<Hotspot> ().TurnOff ();
									} else if (objectPart.transform.name == "nachoSpot") {
										objectPart.GetComponent<Hotspot> ().TurnOn ();
									}

								}
								SaveLoad.savedGames [0].plateOnTable = true;
								SaveLoad.savedGames [0].setPlateOnTable = false;
							} else {
								// Chips are added only with the plate on the table; otherwise the
								// request is cleared and nothing plays. chipsOnPlate is set inside
								// the loop, so it stays false when no Nachos part exists.
								if (SaveLoad.savedGames [0].setChipsOnPlate) {
									if (SaveLoad.savedGames [0].plateOnTable) {
										this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("chips");
										SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.3f,"woodChips");
										foreach (GameObject objectPart in sceneParts) {
											if (objectPart.transform.name == "Nachos") {
												objectPart.GetComponent<Animator> ().SetTrigger ("chips");
												SaveLoad.savedGames [0].chipsOnPlate = true;
											}
										}
									}
									SaveLoad.savedGames [0].setChipsOnPlate = false;
								} else {
									// The paint cutscene variant depends on whether the veggie is
									// already on the chips. The veggie branch below mirrors this,
									// keyed on paintOnChips.
									if (SaveLoad.savedGames [0].setPaintOnChips) {
										if (SaveLoad.savedGames [0].veggieOnChips) {
											this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("cheeseOnVeg");
										} else {
											this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("cheeseChips");
										}
										SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"mudSplat");
										foreach (GameObject objectPart in sceneParts) {
											if (objectPart.transform.name == "Nachos") {
												objectPart.GetComponent<Animator> ().SetTrigger ("paint");
											}
										}
										SaveLoad.savedGames [0].paintOnChips = true;
										SaveLoad.savedGames [0].setPaintOnChips = false;
									} else {
										if (SaveLoad.savedGames [0].setVeggieOnChips) {
											if (SaveLoad.savedGames [0].paintOnChips) {
												this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("vegOnCheese");
											} else {
												this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("vegChips");
											}
											SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"stickSnap");
											foreach (GameObject objectPart in sceneParts) {
												if (objectPart.transform.name == "Nachos") {
													objectPart.GetComponent<Animator> ().SetTrigger ("veggie");
												}
											}
											SaveLoad.savedGames [0].veggieOnChips = true;
											SaveLoad.savedGames [0].setVeggieOnChips = false;
										} else {
											// The hanger is moved to the same spot that the
											// hallway rules restore. hangerSpot (1) is turned on
											// unless both jacket and face are already on the
											// hanger.
											if (SaveLoad.savedGames [0].setHookOnRoomba) {
												this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("hangerOnRoomba");
												SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"placeWood");
												foreach (GameObject objectPart in sceneParts) {
													if (objectPart.transform.name == "justhanger") {
														objectPart.transform.position = new Vector3 (-.71f, -.63f);
														objectPart.GetComponent<SpriteRenderer> ().sortingOrder = 2;
													}
													if (objectPart.transform.name == "roombaSpot") {
														objectPart.GetComponent<Hotspot> ().TurnOff ();
													}
													if (objectPart.transform.name == "hangerSpot") {
														objectPart.GetComponent<Hotspot> ().TurnOff ();
													}
													if (SaveLoad.savedGames [0].jacketOn == false || SaveLoad.savedGames [0].faceOn == false) {
														if (objectPart.transform.name == "hangerSpot (1)") {
															objectPart.GetComponent<Hotspot> ().TurnOn ();
														}
													} else {
														if (objectPart.transform.name == "hangerSpot (1)") {
															objectPart.GetComponent<Hotspot> ().TurnOff ();
														}
													}
												}
												SaveLoad.savedGames [0].hangerOn = true;
												SaveLoad.savedGames [0].setHookOnRoomba = false;
											} else {
												// With the face already on, the combined cutscene
												// plays and hangerSpot (1) is turned off, because
												// both items are now on the hanger. The face branch
												// below mirrors this.
												if (SaveLoad.savedGames [0].setJacketOnHook) {
													if (SaveLoad.savedGames [0].faceOn == true) {
														this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("faceThenJacket");
													} else {
														this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("jacketOnHanger");
													}
													SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"hangShirt");
													foreach (GameObject objectPart in sceneParts) {
														if (objectPart.transform.name == "justhanger") {
															objectPart.GetComponent<Animator> ().SetTrigger ("jacket");
														}
														if(SaveLoad.savedGames [0].faceOn == true){
															if (objectPart.transform.name == "hangerSpot (1)") {
																objectPart.GetComponent<Hotspot> ().TurnOff ();
															}
														}
													}
													SaveLoad.savedGames [0].jacketOn = true;
													SaveLoad.savedGames [0].setJacketOnHook = false;
												} else {
													if (SaveLoad.savedGames [0].setFaceOnHook) {
														if (SaveLoad.savedGames [0].jacketOn == true) {
															this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("jacketThenFace");
														} else {
															this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("faceOnHanger");
														}
														SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"juicyHit");
														foreach (GameObject objectPart in sceneParts) {
															if (objectPart.transform.name == "justhanger") {
																objectPart.GetComponent<Animator> ().SetTrigger ("face");
															}
															if(SaveLoad.savedGames [0].jacketOn==true){
																if (objectPart.transform.name == "hangerSpot (1)") {
																	objectPart.GetComponent<Hotspot> ().TurnOff ();
																}
															}
														}
														SaveLoad.savedGames [0].faceOn = true;
														SaveLoad.savedGames [0].setFaceOnHook = false;
													} else {
														// The lock pick opens cupboard0001 and sets
														// breakerUnlocked. That flag reopens the cupboard in
														// Scene2 and retires dirtSpot in the hallway.
														if (SaveLoad.savedGames [0].setUnlock) {
															this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("pickLock");
															SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (1f,"DoorOpen");
															foreach (GameObject objectPart in sceneParts) {
																if (objectPart.transform.name == "cupboard0001") {
																	objectPart.GetComponent<Animator> ().SetTrigger ("open");
																}
															}
															SaveLoad.savedGames [0].breakerUnlocked = true;
															SaveLoad.savedGames [0].setUnlock = false;
														} else {
															// The overflow trigger fires after the sockSink
															// clip's length. If the sink is already plugged and
															// holds the iron, elecBro plays one second after
															// sockSink ends.
															if (SaveLoad.savedGames [0].setSinkOver) {
																this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("sockSink");
																if (SaveLoad.savedGames [0].plugged && SaveLoad.savedGames [0].sinkIron) {
																	StartCoroutine (initRootDelay (this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("sockSink") + 1f, () => {
																		SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"elecZap");
																		this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("elecBro");
																	}));
																}
																foreach (GameObject objectPart in sceneParts) {
																	if (objectPart.transform.name == "overFlow") {
																		float overDelay = this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("sockSink");
																		StartCoroutine (initRootDelay (overDelay, () => {
																			objectPart.GetComponent<Animator> ().SetTrigger ("over");
																		}));

																	}
																	if (objectPart.transform.name == "sockSpot") {
																		objectPart.GetComponent<Hotspot> ().TurnOff ();
																	}
																	if (SaveLoad.savedGames [0].plugged && SaveLoad.savedGames [0].sinkIron) {
																		if (objectPart.transform.name == "ironSpot") {
																			objectPart.GetComponent<Hotspot> ().TurnOff ();
																		}
																		if (objectPart.transform.name == "brother") {
																			// With sockSink at 3 s and elecBro at 2 s, elecBro
																			// starts at 4 s, the death trigger fires at 6 s and
																			// bodyImpact sounds at 7 s, one second after the death
																			// animation starts.
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("sockSink") + this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro") + 2f,"bodyImpact");
																			float deathDelay = this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("sockSink") + this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro") + 1f;
																			StartCoroutine (initRootDelay (deathDelay, () => {
																				objectPart.GetComponent<Animator> ().SetTrigger ("death");
																			}));
																		}
																		if (objectPart.transform.name == "broSpot") {
																			objectPart.GetComponent<Hotspot> ().TurnOn ();
																		}
																	}
																}
																SaveLoad.savedGames [0].sinkOver = true;
																SaveLoad.savedGames [0].setSinkOver = false;
															} else {
																// Three cases: sink not yet overflowed plays
																// ironEmptySink; overflowed and unplugged plays
																// fullNoPlug; overflowed and plugged plays
																// ironFullSink, then elecBro after ironFullSink's
																// length.
																if (SaveLoad.savedGames [0].setSinkIron) {
																	if (SaveLoad.savedGames [0].sinkOver) {
																		if (!SaveLoad.savedGames [0].plugged) {
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.11f,"waterSplash");
																			this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("fullNoPlug");
																		}
																		if (SaveLoad.savedGames [0].plugged) {
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.11f,"waterSplash");
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.2f,"elecZap");
																			this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("ironFullSink");
																			StartCoroutine (initRootDelay (this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("ironFullSink"), () => {
																				SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"elecZap");
																				this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("elecBro");
																			}));
																		}
																	} else {
																		SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.11f,"plasticMetalHit");
																		this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("ironEmptySink");
																	}
																	foreach (GameObject objectPart in sceneParts) {
																		if (objectPart.transform.name == "iron") {
																			objectPart.GetComponent<Animator> ().SetTrigger ("sink");
																		}
																		// The fatal changes need plugged and sinkOver
																		// together. With ironFullSink at 2 s and elecBro at
																		// 2 s, death fires at 4 s and bodyImpact sounds at 5
																		// s.
																		if (SaveLoad.savedGames [0].plugged && SaveLoad.savedGames [0].sinkOver) {
																			if (objectPart.transform.name == "ironSpot") {
																				objectPart.GetComponent<Hotspot> ().TurnOff ();
																			}
																			if (objectPart.transform.name == "brother") {
																				SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("ironFullSink") + this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro")+ 1f,"bodyImpact");
																				float deathDelay = this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("ironFullSink") + this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro");
																				StartCoroutine (initRootDelay (deathDelay, () => {
																					objectPart.GetComponent<Animator> ().SetTrigger ("death");
																				}));
																			}
																			if (objectPart.transform.name == "broSpot") {
																				objectPart.GetComponent<Hotspot> ().TurnOn ();
																			}
																		}
																	}
																	SaveLoad.savedGames [0].sinkIron = true;
																	SaveLoad.savedGames [0].setSinkIron = false;
																} else {
																	// If water and iron are already in the sink, elecBro
																	// plays at once. Death fires after elecBro's length
																	// and bodyImpact one second later; for example 2 s
																	// and 3 s.
																	if (SaveLoad.savedGames [0].setPlugged) {
																		if (SaveLoad.savedGames [0].sinkOver && SaveLoad.savedGames [0].sinkIron) {
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"elecZap");
																			this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("elecBro");
																		}
																		foreach (GameObject objectPart in sceneParts) {
																			if (objectPart.transform.name == "iron") {
																				objectPart.GetComponent<Animator> ().SetTrigger ("plug");
																			}
																			if (objectPart.transform.name == "socketSpot") {
																				objectPart.GetComponent<Hotspot> ().TurnOff ();
																			}
																			if (SaveLoad.savedGames [0].sinkOver && SaveLoad.savedGames [0].sinkIron) {
																				if (objectPart.transform.name == "ironSpot") {
																					objectPart.GetComponent<Hotspot> ().TurnOff ();
																				}
																				if (objectPart.transform.name == "brother") {
																					SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro") + 1f,"bodyImpact");
																					float deathDelay =   this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().clipLength ("elecBro");
																					StartCoroutine (initRootDelay (deathDelay, () => {
																						objectPart.GetComponent<Animator> ().SetTrigger ("death");
																					}));
																				}
																				if (objectPart.transform.name == "broSpot") {
																					objectPart.GetComponent<Hotspot> ().TurnOn ();
																				}
																			}
																		}
																		SaveLoad.savedGames [0].plugged = true;
																		SaveLoad.savedGames [0].setPlugged = false;
																	} else {
																		// Mixing hides the windex bottle and its spot, and
																		// starts the smoke animation on the bleach.
																		if (SaveLoad.savedGames [0].setChemMixed) {
																			SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"pourLiquid");
																			this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("mixChem");
																			foreach (GameObject objectPart in sceneParts) {
																				if (objectPart.transform.name == "windexSpot") {
																					objectPart.GetComponent<Hotspot> ().TurnOff ();
																				}
																				if (objectPart.transform.name == "windex") {
																					objectPart.SetActive (false);
																				}
																				if (objectPart.transform.name == "bleach") {
																					objectPart.GetComponent<Animator> ().SetTrigger ("smoke");
																				}
																			}
																			SaveLoad.savedGames [0].chemMixed = true;
																			SaveLoad.savedGames [0].setChemMixed = false;
																		} else {
																			// The bleach is moved to a fixed position, and
																			// plateSpot is turned off.
																			if (SaveLoad.savedGames [0].setBleachOven) {
																				SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"bucketDrop");
																				this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("bleachOven");
																				foreach (GameObject objectPart in sceneParts) {
																					if (objectPart.transform.name == "plateSpot") {
																						objectPart.GetComponent<Hotspot> ().TurnOff ();
																					}
																					if (objectPart.transform.name == "bleach") {
																						objectPart.transform.position = new Vector3 (-1.47f, .38f);
																					}
																				}
																				SaveLoad.savedGames [0].bleachOven = true;
																				SaveLoad.savedGames [0].setBleachOven = false;
																			} else {
																				// Breaking the mirror also takes the necklace and
																				// retires necklaceSpot.
																				if (SaveLoad.savedGames [0].setBrokeMirror) {
																					SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"glassBreak");
																					this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("breakMirror");
																					foreach (GameObject objectPart in sceneParts) {
																						if (objectPart.transform.name == "mirror") {
																							objectPart.GetComponent<Animator> ().SetTrigger ("break");
																						}
																						if (objectPart.transform.name == "necklace") {
																							objectPart.GetComponent<Animator> ().SetTrigger ("take");
																						}
																						if (objectPart.transform.name == "necklaceSpot") {
																							objectPart.GetComponent<Hotspot> ().TurnOff ();
																						}
																					}
																					SaveLoad.savedGames [0].brokeMirror = true;
																					SaveLoad.savedGames [0].setBrokeMirror = false;
																				} else {
																					if (SaveLoad.savedGames [0].setCutBear) {
																						SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"quickCut");
																						this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("cutBear");
																						foreach (GameObject objectPart in sceneParts) {
																							if (objectPart.transform.name == "teddbear") {
																								objectPart.GetComponent<Animator> ().SetTrigger ("cut");
																							}
																							if (objectPart.transform.name == "drawerSpot") {
																								objectPart.GetComponent<Hotspot> ().TurnOff ();
																							}
																						}
																						SaveLoad.savedGames [0].cutBear = true;
																						SaveLoad.savedGames [0].setCutBear = false;
																					} else {
																						// Filling the bear clears the mirror's glass and
																						// mirrorSpot. teddySpot (1) is turned off only if
																						// the bear already sits on the stool.
																						if (SaveLoad.savedGames [0].setFillBear) {
																							this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("glassBear");
																							foreach (GameObject objectPart in sceneParts) {
																								if (objectPart.transform.name == "teddbear") {
																									objectPart.GetComponent<Animator> ().SetTrigger ("glass");
																								}
																								if (objectPart.transform.name == "mirror") {
																									objectPart.GetComponent<Animator> ().SetTrigger ("noGlass");
																								}
																								if (objectPart.transform.name == "mirrorSpot") {
																									objectPart.GetComponent<Hotspot> ().TurnOff ();
																								}
																								if (SaveLoad.savedGames [0].stoolBear == true) {
																									if (objectPart.transform.name == "teddySpot (1)") {
																										objectPart.GetComponent<Hotspot> ().TurnOff ();
																									}
																								}
																							}
																							SaveLoad.savedGames [0].fillBear = true;
																							SaveLoad.savedGames [0].setFillBear = false;
																						} else {
																							if (SaveLoad.savedGames [0].setStoolBear) {
																								SFXSound.GetComponent<controllerAudio> ().callConcurrentFunction (.1f,"pillowImpact");
																								// Cutscene variant by progress: filled bear first,
																								// then cut bear, then plain.
																								if (SaveLoad.savedGames [0].fillBear) {
																									this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("bearChair3");
																								} else if (SaveLoad.savedGames [0].cutBear) {
																									this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("bearChair2");
																								} else {
																									this.cutsceneStateMachine.GetComponent<cutsceneStateMachine> ().playCutscene ("bearChair1");
																								}
																								foreach (GameObject objectPart in sceneParts) {
																									if (objectPart.transform.name == "teddySpot") {
																										objectPart.GetComponent<Hotspot> ().TurnOff ();
																									}
																									if (objectPart.transform.name == "stoolSpot") {
																										objectPart.GetComponent<Hotspot> ().TurnOff ();
																										objectPart.SetActive (false);
																									}
																									// teddySpot (1) is turned on only while the bear is
																									// not yet filled, so that spot is available between
																									// placing the stool and filling the bear.
																									if (SaveLoad.savedGames [0].fillBear == false) {
																										if (objectPart.transform.name == "teddySpot (1)") {
																											objectPart.GetComponent<Hotspot> ().TurnOn ();
																										}
																									} else {
																										if (objectPart.transform.name == "teddySpot (1)") {
																											objectPart.GetComponent<Hotspot> ().TurnOff ();
																										}
																									}
																									// The bear is moved to a fixed position and mirrored
																									// horizontally to sit on the stool.
																									if (objectPart.transform.name == "teddbear") {
																										objectPart.transform.position = new Vector3 (-.85f, -.48f);
																										objectPart.GetComponent<SpriteRenderer> ().flipX = true;
																									}
																								}
																								SaveLoad.savedGames [0].stoolBear = true;
																								SaveLoad.savedGames [0].setStoolBear = false;	
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			}
			}
			}
			// These run after every check, including one where no set* flag matched. The save is
			// written before check is cleared, so the saved copy still has check set.
			initializeHints.updateHintProgress();
			SaveLoad.Save ();
			SaveLoad.savedGames [0].check = false;
		}
	}
	/// <summary>
	/// Saves the current player's data, then swaps in settingsManager.players[playerIndex] facing
	/// the marker's rotation. The new player is teleported to the marker and takes its rotation and
	/// local scale. Both indices must be within range.
	/// </summary>
	public void switchPlayer (int playerIndex, int markerIndex){
		// New Player prefab and old player prefab
		KickStarter.saveSystem.SaveCurrentPlayerData();
		Vector3 oldPlayerPos = Vector3.zero;
		Quaternion oldPlayerRot = new Quaternion();
		Vector3 oldSpriteScale = Vector3.one;
		oldPlayerPos = KickStarter.player.transform.position;
		oldPlayerRot = KickStarter.player.transform.rotation;
		oldSpriteScale = KickStarter.player.transform.localScale;

		// Spawns new prefab
		Quaternion newRot = Quaternion.identity;
		newRot = newPlayerStarts[markerIndex].transform.rotation;
		// The new player only exists after this call, so it is re-read from KickStarter.player on
		// the next line.
		KickStarter.ResetPlayer (KickStarter.settingsManager.players [playerIndex].playerOb, KickStarter.settingsManager.players [playerIndex].ID, true, newRot, false);
		Player newPlayer = KickStarter.player;
		newPlayer.Teleport (newPlayerStarts [markerIndex].transform.position ,false);
		newPlayer.SetRotation (newPlayerStarts [markerIndex].transform.rotation);
		newPlayer.transform.localScale = newPlayerStarts [markerIndex].transform.localScale;
	}

	/// <summary>
	/// Waits 1 s normally or 2.7 s when dryerVisitor is set, then runs the object's Interaction.
	/// </summary>
	public IEnumerator dryerEvent(GameObject obj){
		if(SaveLoad.savedGames[0].dryerVisitor == false){
		yield return new WaitForSeconds (1);
		}else{
			yield return new WaitForSeconds (2.7f);
		}
		obj.GetComponent<Interaction> ().Interact ();
		yield return null;
	}

	/// <summary>
	/// Runs the action once after delay seconds of WaitForSeconds time. Timed sounds and triggers
	/// in Update chain clip lengths through this helper. The coroutine stops, and the action never
	/// runs, if this object is deactivated or destroyed first.
	/// </summary>
	public IEnumerator initRootDelay(float delay, System.Action lambda){
		yield return new WaitForSeconds (delay);
		lambda ();
	}

	/// <summary>
	/// For each index js, the part "THUMBS0001 (js) ON" is active only when the state is 1, and
	/// "THUMBS0002 (js) ON" only when it is 2. For example, states {1, 0} show only THUMBS0001 (0)
	/// ON and hide the other three parts.
	/// </summary>
	public void setThumbs(ref profile prof){
		for (int js = 0; js < prof.thumbStates.Length; js++) {
		foreach (GameObject objectPart in sceneParts) {
			if (objectPart.transform.name == "THUMBS0001 (" + js + ") ON") {
				if (prof.thumbStates [js] == 1) {
					objectPart.SetActive (true);
				} else {
					objectPart.SetActive (false);
				}
			} else if (objectPart.transform.name == "THUMBS0002 (" + js + ") ON") {
				if (prof.thumbStates [js] == 2) {
					objectPart.SetActive (true);
					} else {
					objectPart.SetActive (false);
				}
			}
			}
		}
	}
}
