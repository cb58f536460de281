/*
 * Runs the main menu by raycasting each left click and acting on the name of every collider hit:
 * starting or continuing a game, loading other scenes by build index, starting in-app purchases or
 * a restore, or opening external pages. It also manages a restore-purchases button. The button is
 * hidden on players other than iPhone and macOS. Once the static restored flag on
 * initializeInAppPurchases turns true, it is swapped for a restored button that fades in. Start
 * clears that flag, so a restore from an earlier visit does not show as already done here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AC;

public class controllerMainMenu : MonoBehaviour
{
    public Interaction playInteraction;
    public Text donationTextValue;
    public GameObject restoreButton;
    public GameObject restoredButton;

    // Start is called before the first frame update
    void Start()
    {
        initializeInAppPurchases.purchasesRestored = false;
        if(restoreButton != null && restoreButton.activeSelf == true)
        {
            if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXPlayer)
            {

                restoreButton.gameObject.SetActive(false);
                  
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit[] rch = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), 100);
            // Every hit is handled, so overlapping buttons along one ray can all fire from a
            // single click.
            foreach (RaycastHit rh in rch)
            {
                Debug.Log("transform name " + rh.transform.name);
                if (rh.transform.name == "PlayButton")
                {
                    OnClickPlay();
                }
                else if (rh.transform.name == "ContinueButton")
                {
                    OnClickContinue();
                }
                else if (rh.transform.name == "DirectorsCutButton")
                {
                    OnClickDirectorsCut();
                }
                else if (rh.transform.name == "DonationsButton")
                {
                    OnClickDonations();
                }
                else if (rh.transform.name == "RestoreButton")
                {
                    OnClickRestore();
                }
                else if (rh.transform.name == "MainMenuButton")
                {
                    OnClickMainMenu();
                }
                else if (rh.transform.name == "DonateButton")
                {
                    OnClickDonate();
                }
                else if (rh.transform.name == "PurchaseDCButton")
                {
                    OnClickPurchaseDC();
                }
                else if (rh.transform.name == "PlayMoreButton")
                {
                    OnClickPlayMore();
                }
            }
        }
        // Repeating the platform check every frame hides the button even if something turns it
        // back on after Start.
        if(restoreButton != null)
        {
            if (restoreButton.activeSelf == true)
            {
                if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXPlayer)
                {

                    restoreButton.gameObject.SetActive(false);

                }
            }

            // After the swap the restore button is inactive, so the swap and the fade-in run once.
            if (restoreButton.activeSelf == true && initializeInAppPurchases.purchasesRestored == true)
            {
                restoreButton.gameObject.SetActive(false);
                restoredButton.gameObject.SetActive(true);
                restoredButton.GetComponent<Animator>().Play("generalFadeIn");
            }
        }
        
    }

    private void OnClickPlay()
    {
        // The save is reset first, and then the assigned interaction runs.
        SaveLoad.StartNewGame();
        playInteraction.Interact();
    }

    private void OnClickContinue()
    {
        SaveLoad.Load();
        // Loads saved data, then build index 3. The scene indices used in this class must match
        // the build settings order.
        SceneManager.LoadScene(3);
    }

    private void OnClickRestore()
    {
        initializeInAppPurchases.Instance.RestorePurchases();
    }

    private void OnClickDirectorsCut()
    {
        SceneManager.LoadScene(13);
    }

    private void OnClickDonations()
    {
        SceneManager.LoadScene(14);
    }

    private void OnClickMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    private void OnClickDonate()
    {
        string url = string.Empty;
        string email = "support@bralanix.example";
        string donation_description = "Donation";
        string country = "CA";
        // The amount is taken from whatever the donation label currently shows.
        string amount = donationTextValue.text;
        string currency = "CAD";

        url = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business="
            + email + "&lc=" + country + "&amount=" + amount + "&item_name="
            + donation_description + "&currency_code=" + currency + "&bn=PP%2dDonationsBF";

        Application.OpenURL(url);
    }

    private void OnClickPurchaseDC()
    {
        initializeInAppPurchases.Instance.BuyDirectorsCut();
    }

    private void OnClickPlayMore()
    {
        // Opens the developer's store page in the browser.
        string url = "https://play.google.com/store/apps/developer?id=Bralanix%20Games%20Inc.";
        Application.OpenURL(url);
    }
}
