using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen fade to black on a canvas. fadeStatus tells that a fade has begun, so the callers
/// keep the fade image in front of what they reorder.
/// </summary>
public class Utilities
{
    public bool fadeStatus;
    private GameObject fadeGO;
    private Image fadeImage;

    public void initializeFade(GameObject canvas)
    {
        fadeGO = new GameObject("fade");
        fadeGO.transform.SetParent(canvas.transform);
        fadeGO.AddComponent<RectTransform>().sizeDelta = canvas.GetComponent<RectTransform>().sizeDelta;
        fadeImage = fadeGO.AddComponent<Image>();
        fadeImage.color = new Color(0f, 0f, 0f, 0f);
        fadeGO.SetActive(false);
    }

    public void fadeToFront()
    {
        fadeGO.transform.SetSiblingIndex(-1);
    }

    public IEnumerator fadeOut(float duration)
    {
        fadeStatus = true;
        fadeGO.SetActive(true);
        for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
        {
            fadeImage.color = new Color(0f, 0f, 0f, elapsed / duration);
            yield return null;
        }
        fadeImage.color = Color.black;
    }
}
