/*
 * Holds the state of one playthrough as flat settable properties, which the game's actions read
 * and write and which SaveLoad serializes as a list with XmlSerializer. The public parameterless
 * constructor and the get/set pairs are what XmlSerializer needs. Loading builds each Game with
 * the defaults below and then overwrites whatever the file holds, so a property missing from the
 * file keeps its default. Most values are booleans that start false; only the ones with
 * initializers differ.
 */
using System;

/// <summary>
/// One saved game. Its values are public properties because the saved-game and profile actions
/// find them by name; a new game starts with every light on and the visitor in the dryer.
/// </summary>
[Serializable]
public class Game
{
    /// <summary>
    /// Both destination indexes start at 0 in a new game.
    /// </summary>
    public int destinationPlayerIndex { get; set; }
    public int destinationSceneIndex { get; set; }
    /// <summary>
    /// Each profile starts as its own fresh instance, so kelly, misty and stacey are not null in a
    /// new game.
    /// </summary>
    public profile kelly { get; set; } = new profile();
    /// <summary>
    /// Starts as an empty string rather than null; the same holds for lastState.
    /// </summary>
    public string lastScene { get; set; } = "";
    public string lastState { get; set; } = "";
    public profile misty { get; set; } = new profile();
    /// <summary>
    /// Starts as the word none rather than empty.
    /// </summary>
    public string secondState { get; set; } = "none";
    /// <summary>
    /// A new game always has two slots, both _Alpha. A loaded file sets whatever array it holds.
    /// </summary>
    public string[] selectedFilmPanels { get; set; } = new string[2] { "_Alpha", "_Alpha" };
    public profile stacey { get; set; } = new profile();
    /// <summary>
    /// One of five room-light flags (bedroom, hall, kitchen, laundry and living) that start true,
    /// so every light is on at the start.
    /// </summary>
    public bool bedroomLights { get; set; } = true;
    public bool bleachOven { get; set; }
    public bool breakerUnlocked { get; set; }
    public bool broBit { get; set; }
    public bool brokeMirror { get; set; }
    public bool brokenBirdHouse { get; set; }
    public bool brotherDead { get; set; }
    public bool bucketOnStump { get; set; }
    public bool check { get; set; }
    public bool chemMixed { get; set; }
    public bool chipsOnPlate { get; set; }
    public bool closetOpen { get; set; }
    public bool cutBear { get; set; }
    public bool dirt { get; set; }
    public bool dirtOpen { get; set; }
    public bool dryerPause { get; set; }
    /// <summary>
    /// The only other flag that starts true.
    /// </summary>
    public bool dryerVisitor { get; set; } = true;
    public bool end { get; set; }
    public bool faceOn { get; set; }
    public bool fillBear { get; set; }
    public bool firstScene1 { get; set; }
    public bool firstScene3 { get; set; }
    public bool girlsTriggered { get; set; }
    public bool goBedroom { get; set; }
    public bool hallLights { get; set; } = true;
    public bool hangerOn { get; set; }
    public bool hatHook { get; set; }
    public bool hatOnHead { get; set; }
    public bool hintActive { get; set; }
    public bool inBro { get; set; }
    public bool inSock { get; set; }
    public bool isKelly { get; set; }
    public bool isMisty { get; set; }
    public bool isStacey { get; set; }
    public bool jacketOn { get; set; }
    public bool kellyBit { get; set; }
    public bool kellyDead { get; set; }
    public bool kellyTrigger { get; set; }
    public bool kellyTriggered { get; set; }
    public bool kellyWrongTriggered { get; set; }
    public bool kitchenLights { get; set; } = true;
    public bool lastDisliked { get; set; }
    public bool laundryCleared { get; set; }
    public bool laundryLights { get; set; } = true;
    public bool likedAfter { get; set; }
    public bool livingLights { get; set; } = true;
    public bool loggedIn { get; set; }
    public bool noFace { get; set; }
    public bool openBag { get; set; }
    public bool openBreaker { get; set; }
    public bool openPantry { get; set; }
    public bool openWindow { get; set; }
    public bool ovenOn { get; set; }
    public bool ovenOpen { get; set; }
    public bool paintOnChips { get; set; }
    public bool paintings { get; set; }
    public bool plateOnTable { get; set; }
    public bool plugged { get; set; }
    public bool rockSeesaw { get; set; }
    public bool roomba { get; set; }
    public bool roombaOpen { get; set; }
    public bool seesaw { get; set; }
    public bool setBleachOven { get; set; }
    public bool setBrokeMirror { get; set; }
    public bool setBucketOnStump { get; set; }
    public bool setChemMixed { get; set; }
    public bool setChipsOnPlate { get; set; }
    public bool setCutBear { get; set; }
    public bool setFaceOnHook { get; set; }
    public bool setFillBear { get; set; }
    public bool setHatHook { get; set; }
    public bool setHookOnRoomba { get; set; }
    public bool setJacketOnHook { get; set; }
    public bool setPaintOnChips { get; set; }
    public bool setPaintings { get; set; }
    public bool setPlateOnTable { get; set; }
    public bool setPlugged { get; set; }
    public bool setRockSeesaw { get; set; }
    public bool setSeesaw { get; set; }
    public bool setSinkIron { get; set; }
    public bool setSinkOver { get; set; }
    public bool setSockHang { get; set; }
    public bool setSockShoe { get; set; }
    public bool setStoolBear { get; set; }
    public bool setSwitches { get; set; }
    public bool setUnlock { get; set; }
    public bool setVeggieOnChips { get; set; }
    public bool sinkIron { get; set; }
    public bool sinkOn { get; set; }
    public bool sinkOver { get; set; }
    public bool sockHang { get; set; }
    public bool sockShoe { get; set; }
    public bool squirrelDead { get; set; }
    public bool squirrelEating { get; set; }
    public bool staceyBit { get; set; }
    public bool staceyDead { get; set; }
    public bool staceyTrigger { get; set; }
    public bool staceyTriggered { get; set; }
    public bool staceyWrongTriggered { get; set; }
    public bool stinked { get; set; }
    public bool stoolBear { get; set; }
    public bool veggieOnChips { get; set; }
}
