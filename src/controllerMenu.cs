/*
 * Static hub for the in-game menus. It holds global music and SFX flags with a change event,
 * routes menu clicks by menu title and then button title, and keeps the visible in-game hint menu
 * in step with initializeHints.hintTotal. Four settings menus stand for the four flag
 * combinations: 1 is both on, 2 is music only, 3 is SFX only and 4 is both off. Each toggle flips
 * one flag and swaps to the matching menu. Hint counts 0 to 3 each have their own in-game menu,
 * and any count above 3 uses the unlimited one. Outside the scene named mainMenu, a change of
 * count turns the old menu off and the new one on. The static temp fields are scratch slots that
 * several methods overwrite.
 */
using UnityEngine;
using AC;
using UnityEngine.SceneManagement;

public class controllerMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so these flags are shared by every instance and survive scene loads.
    /// </summary>
    private static bool music = true;
    private static bool SFX = true;

    public static bool musicOn
    {
        get { return music; }
        set
        {
            // The event fires only on a real change. The first argument tells listeners whether
            // music (true) or SFX (false) changed, and both current flags come with it.
            if (music != value)
            {
                music = value;
                if (OnAudioChanged != null)
                {
                    OnAudioChanged(true, music, SFX);
                }
            }
        }
    }

    public static bool SFXOn
    {
        get { return SFX; }
        set
        {
            if (SFX != value)
            {
                SFX = value;
                if (OnAudioChanged != null)
                {
                    OnAudioChanged(false, music, SFX);
                }
            }
        }
    }

    public delegate void OnVariableChangeDelegate(bool musicChanged, bool newMusicOn, bool newSFXOn);
    public static event OnVariableChangeDelegate OnAudioChanged;

    /// <summary>
    /// Scratch reference that getInGameHintsMenu and several other methods overwrite, so its value
    /// holds only until the next such call.
    /// </summary>
    public static Menu tempMenu;
    public static MenuButton tempMenuButton;
    public static MenuLabel tempMenuLabel;
    public static bool firstTimeOpened;

    public static Menu tempPreviousMenu;
    public static Menu tempNextMenu;

    // Start is called before the first frame update
    void Start()
    {

        firstTimeOpened = false;
        // The PlayerPrefs key defaults to 1 when missing, so a fresh install counts as the first
        // opening.
        if (PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1) == 1)
        {
            firstTimeOpened = true;
        }
        else
        {
            Debug.Log("NOT First Time Opening - Did Not Increase Hint Total");
        }

        Scene current = SceneManager.GetActiveScene();
        Debug.Log("Active scene is '" + current.name + "'.");

        // Looks up the menu for the current hint count before deciding whether to show or hide it.
        tempMenu = getInGameHintsMenu();

        // The hint menu is shown only in these named scenes; every other scene, transition
        // included, turns it off.
        if (current.name == "Scene1-B" || current.name == "Scene1-C" || current.name == "Scene2" || current.name == "Scene3A-Hallway" || current.name == "Scene3B-LivingRoom" || current.name == "Scene3C-Kitchen" || current.name == "SceneEnd" || current.name == "computer" || current.name == "DCScene2" || current.name == "DCSceneBed" || current.name == "DCSceneKit")
        {
            tempMenu.TurnOn(true);
        }
        else if(current.name == "transition")
        {
            tempMenu.TurnOff(true);
        }
        else
        {
            tempMenu.TurnOff(true);
            
        }
            
    }

    // Update is called once per frame
    void Update()
    {
        // The W and S keys add or remove one hint directly, with the same menu swap as a purchase
        // or a spent hint.
        if (Input.GetKeyDown("w"))
        {
            increaseHintTotal();
        }
        else if (Input.GetKeyDown("s"))
        {
            decreaseHintTotal();
        }

        // A free hint is given only when the count is 0 and hints are not unlocked. The
        // PlayerPrefs key is set to 0 only in that case. firstTimeOpened is cleared either way, so
        // the check runs once per Start.
        if(firstTimeOpened == true)
        {
            if (initializeHints.hintTotal == 0 && initializeHints.hintUnlock == false)
            {
                Debug.Log("First Time Opening - Increased Hint Total");
                PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
                increaseHintTotal();

                SaveLoad.savedPersist.Save();
            }

            

            firstTimeOpened = false;
        }


    }

    /// <summary>
    /// Click router for the menus. It matches the menu title first, then the clicked element's
    /// title. The casts to MenuButton throw if another kind of element is passed, and a title that
    /// matches no branch does nothing.
    /// </summary>
    public static void accessMenuSettings(Menu inputMenu, MenuElement inputMenuElement, int inputButtonPressed)
    {

        if(inputMenu.title == "TheVisitor_InGame(Pause)")
        {
            
            // The pause button picks the settings menu for the current flags and toggles it. For
            // example, music off with SFX on picks menu 3.
            if (musicOn == true && SFXOn == true)
            {

                tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1");

            }
            else if (musicOn == false && SFXOn == true)
            {
                tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3");

            }
            else if (musicOn == true && SFXOn == false)
            {
                tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2");

            }
            else if (musicOn == false && SFXOn == false)
            {
                tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4");
            }
            

            if (tempMenu.IsOn() == true)
            {
                tempMenu.TurnOff(true);
            }
            else
            {
                tempMenu.TurnOn(true);

            }
           

        }
        else if(inputMenu.title == "TheVisitor_SettingsMenu1")
        {
            // In menu 1 both flags are on, so each toggle turns one off.
            tempMenuButton = (MenuButton)inputMenuElement;
            if(tempMenuButton.title == "ReturnToMainMenu")
            {
                returnToMainMenu(inputMenu);
            }
            else if(tempMenuButton.title == "Music")
            {
                // Each toggle sets its flag first, which raises OnAudioChanged, and then swaps
                // menus. Here, Music in menu 1 turns music off and moves to menu 3 (SFX only).
                musicOn = false;
                
                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3"));
                
            }
            else if (tempMenuButton.title == "SFX")
            {
                SFXOn = false;

                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2"));

                
            }
            else if (tempMenuButton.title == "CloseSettings")
            {
                inputMenu.TurnOff(true);
            }
        }
        else if (inputMenu.title == "TheVisitor_SettingsMenu2")
        {
            // Menu 2 has music on and SFX off. Music moves to menu 4 (both off), and SFX moves
            // back to menu 1.
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "ReturnToMainMenu")
            {
                returnToMainMenu(inputMenu);
            }
            else if (tempMenuButton.title == "Music")
            {
                musicOn = false;

                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4"));

            }
            else if (tempMenuButton.title == "SFX")
            {
                SFXOn = true;

                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1"));


            }
            else if (tempMenuButton.title == "CloseSettings")
            {
                inputMenu.TurnOff(true);
            }
        }
        else if(inputMenu.title == "TheVisitor_SettingsMenu3")
        {
            // Menu 3 has SFX on only. Music restores menu 1, and SFX moves to menu 4.
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "ReturnToMainMenu")
            {
                returnToMainMenu(inputMenu);
            }
            else if (tempMenuButton.title == "Music")
            {
                musicOn = true;
                
                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu1"));
                
            }
            else if (tempMenuButton.title == "SFX")
            {
                SFXOn = false;
                
                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu4"));
                
            }
            else if (tempMenuButton.title == "CloseSettings")
            {
                inputMenu.TurnOff(true);
            }
        }
        else if(inputMenu.title == "TheVisitor_SettingsMenu4")
        {
            // Menu 4 has both off, and each toggle turns one flag back on.
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "ReturnToMainMenu")
            {
                returnToMainMenu(inputMenu);
            }
            else if (tempMenuButton.title == "Music")
            {
                musicOn = true;
                
                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu2"));
                
            }
            else if (tempMenuButton.title == "SFX")
            {
                SFXOn = true;
                
                reverseMenus(inputMenu, PlayerMenus.GetMenuWithName("TheVisitor_SettingsMenu3"));
                
            }
            else if (tempMenuButton.title == "CloseSettings")
            {
                inputMenu.TurnOff(true);
            }
        }
        else if(inputMenu.title == "TheVisitor_InGame(0Hints)")
        {
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "HintsButton")
            {
                // With zero hints the button only opens the purchase menu, and only while no hint
                // is active.
                if (SaveLoad.savedGames[0].hintActive == false)
                {
                    PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").TurnOn(true);
                }

            }
        }
        else if (inputMenu.title == "TheVisitor_InGame(1Hints)" || inputMenu.title == "TheVisitor_InGame(2Hints)" || inputMenu.title == "TheVisitor_InGame(3Hints)" || inputMenu.title == "TheVisitor_InGame(UnlimitedHints)")
        {
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "HintsButton")
            {
                if (SaveLoad.savedGames[0].hintActive == false)
                {

                    // An unlocked player spends no hint; otherwise the count drops by one, which
                    // also swaps the in-game menu. Progress and names are updated before the new
                    // progress is copied into previousHintProgress. Both the persistent save and
                    // the game save are then written.
                    if (initializeHints.hintUnlock == false)
                    {
                        decreaseHintTotal();
                    }

                    initializeHints.updateHintProgress();
                    initializeHints.updateHintNames(initializeHints.currentHintProgress);

                    initializeHints.hintAnimate = true;
                    SaveLoad.savedGames[0].hintActive = true;

                    initializeHints.previousHintProgress = initializeHints.currentHintProgress;

                    SaveLoad.savedPersist.Save();
                    SaveLoad.Save();


                }

            }
        }
        else if(inputMenu.title == "TheVisitor_HintsMenu1")
        {
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "3Hints")
            {
                // Purchases are only started here. purchaseHintAmount and purchaseHintUnlock below
                // change the count and the menus.
                initializeInAppPurchases.Instance.BuyHints3();
            }
            else if(tempMenuButton.title == "UnlimitedHints")
            {
                initializeInAppPurchases.Instance.BuyHintsAll();
            }
            else if(tempMenuButton.title == "X")
            {
                inputMenu.TurnOff(true);
            }
        }
        else if (inputMenu.title == "TheVisitor_AdRemovalMenu1")
        {
            tempMenuButton = (MenuButton)inputMenuElement;
            if (tempMenuButton.title == "AdRemoval")
            {
                initializeInAppPurchases.Instance.BuyRemoveAds();
            }
            else if (tempMenuButton.title == "X")
            {
                inputMenu.TurnOff(true);
                // Closing sets adRemovalMenuClosed, the same flag purchaseAdRemoval sets, so both
                // ways out leave it true.
                initializeTransition.adRemovalMenuClosed = true;
            }
        }

    }

    /// <summary>
    /// Does nothing unless both menus exist, so a null from getInGameHintsMenu leaves the current
    /// menu on.
    /// </summary>
    public static void reverseMenus(Menu inputMenuIsOn, Menu inputMenuIsOff)
    {
        if(inputMenuIsOn != null && inputMenuIsOff != null)
        {
            inputMenuIsOn.TurnOff(true);
            inputMenuIsOff.TurnOn(true);
        }
    }

    public static void returnToMainMenu(Menu currentInputMenu)
    {
        currentInputMenu.TurnOff(true);
        PlayerMenus.GetMenuWithName("TheVisitor_InGame(Pause)").TurnOff(true);
        // Resets the global integer variables with IDs 0 and 51 to 0 before loading build index 6.
        GlobalVariables.SetIntegerValue(0, 0, true);
        GlobalVariables.SetIntegerValue(51, 0, true);
        SceneManager.LoadScene(6);
    }

    public static void requestAdRemoval()
    {
        tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_AdRemovalMenu1");
        tempMenu.TurnOn(true);
    }

    public static void purchaseAdRemoval()
    {
        // Marks ad removal as paid and the menu as closed, saves, and then hides the ad-removal
        // menu.
        initializeTransition.adRemovalPaid = true;
        initializeTransition.adRemovalMenuClosed = true;
        SaveLoad.Save();

        tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_AdRemovalMenu1");
        tempMenu.TurnOff(true);
        
    }

    public static void purchaseHintUnlock()
    {
        initializeHints.hintUnlock = true;
        // A very large count makes getInGameHintsMenu choose the unlimited menu, and it is set
        // before that lookup so the next menu matches.
        initializeHints.hintTotal = 1000000000;

        tempNextMenu = getInGameHintsMenu();
        Debug.Log("tempNextMenu is '" + tempNextMenu.title + "'.");

        Scene current = SceneManager.GetActiveScene();
        Debug.Log("Active scene is '" + current.name + "'.");

        if (current.name != "mainMenu")
        {
            Debug.Log("in != \"mainMenu\"'");
            // Outside the main menu the 0-hints menu is turned off and the unlimited one turned
            // on; this swap only acts if both lookups return a menu.
            reverseMenus(PlayerMenus.GetMenuWithName("TheVisitor_InGame(0Hints)"), tempNextMenu);
        }
        else
        {
            SaveLoad.Load();
        }
        // Setting the unlock values again after SaveLoad.Load keeps them in place if the load
        // replaced them, before the save.
        initializeHints.hintUnlock = true;
        initializeHints.hintTotal = 1000000000;

        SaveLoad.Save();
        

        tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1");
        tempMenu.TurnOff(true);

        
    }

    public static void purchaseHintAmount()
    {
        // Three single steps add three hints. Outside the main menu each step swaps menus in turn,
        // e.g. 0→1→2→3.
        increaseHintTotal();
        increaseHintTotal();
        increaseHintTotal();
        SaveLoad.Save();

        tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1");
        tempMenu.TurnOff(true);
    }

    /// <summary>
    /// Looks up the menu before and after the change so the old one goes off and the new one comes
    /// on; in the main menu only the count changes. From 5 to 6 both lookups give the unlimited
    /// menu, which is turned off and then on again.
    /// </summary>
    public static void increaseHintTotal()
    {
        tempPreviousMenu = getInGameHintsMenu();
        initializeHints.hintTotal++;
        tempNextMenu = getInGameHintsMenu();

        Scene current = SceneManager.GetActiveScene();
        Debug.Log("Active scene is '" + current.name + "'.");
        if (current.name != "mainMenu")
        {
            reverseMenus(tempPreviousMenu, tempNextMenu);
        }
       
    }
    

    /// <summary>
    /// No lower bound is checked. Going down from 0 gives -1, for which getInGameHintsMenu returns
    /// null, so reverseMenus does nothing.
    /// </summary>
    public static void decreaseHintTotal()
    {
        tempPreviousMenu = getInGameHintsMenu();
        initializeHints.hintTotal--;
        tempNextMenu = getInGameHintsMenu();

        Scene current = SceneManager.GetActiveScene();
        Debug.Log("Active scene is '" + current.name + "'.");
        if (current.name != "mainMenu")
        {
            reverseMenus(tempPreviousMenu, tempNextMenu);
        }
        

    }

    /// <summary>
    /// Also stores its result in tempMenu, replacing whatever a caller had put there. It returns
    /// null for negative counts.
    /// </summary>
    public static Menu getInGameHintsMenu()
    {
        Debug.Log("Hint Total: '" + initializeHints.hintTotal);

        if (initializeHints.hintTotal == 0)
        {
            tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(0Hints)");
        }
        else if (initializeHints.hintTotal == 1)
        {
            tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(1Hints)");
        }
        else if (initializeHints.hintTotal == 2)
        {
            tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(2Hints)");
        }
        else if (initializeHints.hintTotal == 3)
        {
            tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(3Hints)");
        }
        else if (initializeHints.hintTotal > 3)
        {
            tempMenu = PlayerMenus.GetMenuWithName("TheVisitor_InGame(UnlimitedHints)");
        }
        else
        {
            tempMenu = null;
        }
        return tempMenu;
    }
}
