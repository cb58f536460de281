using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "transition" scene between two scenes. When an action set the ad trigger and ad removal is
/// not paid, the ad-removal offer opens first and the load waits until that menu is closed, by a
/// purchase or by "no thanks"; otherwise it goes straight on to the saved destination scene.
/// </summary>
public class initializeTransition : MonoBehaviour
{
    public static bool adTrigger;
    public static bool adRemovalPaid;
    public static bool adRemovalMenuClosed;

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
        if (adRemovalMenuClosed)
        {
            adRemovalMenuClosed = false;
            adTrigger = false;
            SceneManager.LoadScene(SaveLoad.savedGames[0].destinationSceneIndex);
        }
    }
}
