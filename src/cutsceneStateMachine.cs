/*
 * Plays cutscene animations on an overlay Animator by trigger and returns how long the matching
 * clip runs, so callers can wait that long. Start builds a hidden greyOut image under the object
 * named Canvas: a 2×2 dark, mostly opaque texture scaled to cover its parent. The string overload
 * shows the grey layer, fires the select_ trigger and starts a coroutine that hides the grey layer
 * after the clip's length. The index overload only fires a trigger and measures its clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AC;

public class cutsceneStateMachine : MonoBehaviour
{
    public GameObject cutsceneOverlay;

    private string cutsceneName;
    private float returningWaitTime;
    private Coroutine greyOverlayRoutine;

    private Canvas tempCanvas;
    private GameObject greyOut;
    private RawImage tempRawImage;
    private Texture2D tempTexture2D;
    private AspectRatioFitter tempAspectRatioFitter;

    // Start is called before the first frame update
    void Start()
    {
        greyOut = new GameObject("greyOut");
        // GameObject.Find needs an active object named Canvas with a Canvas component when Start
        // runs.
        tempCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        greyOut.gameObject.transform.SetParent(tempCanvas.gameObject.transform);
        tempRawImage = greyOut.AddComponent<RawImage>();
        tempAspectRatioFitter = greyOut.AddComponent<AspectRatioFitter>();
        // EnvelopeParent scales the image to cover the whole canvas while keeping its aspect
        // ratio.
        tempAspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;

        // Every pixel gets the same dark grey at 0.8 alpha, so the layer dims what lies behind it
        // without hiding it fully.
        tempTexture2D = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        tempTexture2D.SetPixel(0, 0, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(0, 1, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(1, 0, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.SetPixel(1, 1, new Color(0.1f, 0.1f, 0.1f, 0.8f));
        tempTexture2D.Apply();
        tempRawImage.texture = tempTexture2D;
        tempRawImage.SetNativeSize();

        greyOut.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public float playCutscene(int parameterIndex)
    {
        // The trigger is the Animator parameter at parameterIndex, so the index must be within the
        // controller's parameter list.
        cutsceneOverlay.GetComponent<Animator>().SetTrigger(cutsceneOverlay.GetComponent<Animator>().parameters[parameterIndex].name);
        cutsceneOverlay.transform.SetSiblingIndex(-1);
        AnimationClip[] clips = cutsceneOverlay.GetComponent<Animator>().runtimeAnimatorController.animationClips;
        returningWaitTime = 0f;
        foreach (AnimationClip clip in clips)
        {
            // The wait time is found only if a clip shares the parameter's name; if none does, it
            // is 0.
            if (clip.name == cutsceneOverlay.GetComponent<Animator>().parameters[parameterIndex].name)
            {
                // Every matching clip overwrites the value, so the last match wins, while
                // clipLength returns the first.
                returningWaitTime = clip.length;
            }
            
        }

        return returningWaitTime;
    }

    public float playCutscene(string parameterName)
    {
        // These three names turn toggleAspectRatio off on initializeCutscene; every other name
        // turns it on.
        if(parameterName == "Rewind" || parameterName == "Play" || parameterName == "BadTrack")
        {
            cutsceneOverlay.GetComponent<initializeCutscene>().toggleAspectRatio = false;
        }
        else
        {
            cutsceneOverlay.GetComponent<initializeCutscene>().toggleAspectRatio = true;
        }
        greyOut.transform.SetSiblingIndex(-1);
        cutsceneOverlay.GetComponent<Animator>().SetTrigger("select_" + parameterName);
        cutsceneOverlay.transform.SetSiblingIndex(-1);

        greyOut.SetActive(true);

        // The trigger is "select_" plus the name, but the clip is found by the bare name. With no
        // clip of that name the wait is 0 and the grey layer hides almost at once.
        returningWaitTime = clipLength(parameterName);

        // A later cutscene stops the earlier one's coroutine, so only the latest hides the dimming.
        if (greyOverlayRoutine != null)
        {
            StopCoroutine(greyOverlayRoutine);
        }
        greyOverlayRoutine = StartCoroutine(deactivateGreyOverlay(returningWaitTime));

        
        
        return returningWaitTime;
    }

    public IEnumerator deactivateGreyOverlay(float delay)
    {
        yield return new WaitForSeconds(delay);
        greyOut.SetActive(false);
    }



    /// <summary>
    /// Returns the length of the first clip whose name matches exactly, or 0 when none does.
    /// </summary>
    public float clipLength(string parameterName)
    {
        AnimationClip[] clips = cutsceneOverlay.GetComponent<Animator>().runtimeAnimatorController.animationClips;
        foreach (AnimationClip clip in clips)
        {
            if (clip.name == parameterName)
            {
                return clip.length;
            }
        }
        return 0;
    }
}
