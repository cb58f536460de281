using UnityEngine;

/// <summary>
/// What outlives a new game: the hint count, the hint unlock and the paid ad removal, kept in
/// PlayerPrefs. Load keeps the current value of a key that was never saved.
/// </summary>
public class persist
{
    public void Save()
    {
        PlayerPrefs.SetInt("hintTotal", initializeHints.hintTotal);
        PlayerPrefs.SetInt("hintUnlock", initializeHints.hintUnlock ? 1 : 0);
        PlayerPrefs.SetInt("adRemovalPaid", initializeTransition.adRemovalPaid ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void Load()
    {
        initializeHints.hintTotal = PlayerPrefs.GetInt("hintTotal", initializeHints.hintTotal);
        initializeHints.hintUnlock = PlayerPrefs.GetInt("hintUnlock", initializeHints.hintUnlock ? 1 : 0) == 1;
        initializeTransition.adRemovalPaid = PlayerPrefs.GetInt("adRemovalPaid", initializeTransition.adRemovalPaid ? 1 : 0) == 1;
    }
}
