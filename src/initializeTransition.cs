using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "transition" scene between two scenes. When an action set the ad trigger and ad removal is
/// not paid, the ad-removal offer opens first and the load waits until that menu is closed. Closed
/// by "no thanks", the interstitial is shown through the play-ad action before the load; closed by
/// the purchase, or with no trigger or removal paid, it goes straight on to the saved destination.
/// </summary>
public class initializeTransition : MonoBehaviour
{
    public static bool adTrigger;
    public static bool adRemovalPaid;
    public static bool adRemovalMenuClosed;

    private AC.ActionCustomPlayAd playAd = new AC.ActionCustomPlayAd();

    void Start()
    {
        adRemovalMenuClosed = !adTrigger || adRemovalPaid;
        if (!adRemovalMenuClosed)
        {
            controllerMenu.requestAdRemoval();
        }
    }

    void Update()
    {
        // As AC runs an action: Run is called again while it asks to wait.
        if (adRemovalMenuClosed && (!adTrigger || adRemovalPaid || playAd.Run() == 0f))
        {
            adRemovalMenuClosed = false;
            adTrigger = false;
            SceneManager.LoadScene(SaveLoad.savedGames[0].destinationSceneIndex);
        }
    }
}
