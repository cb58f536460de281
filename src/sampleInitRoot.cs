/*
 * Test harness that listens for the static enter and exit events raised by sampleSMB and logs the
 * scene part names each time. It maps keys Z, X, C and V to listing the parts, firing the "Play"
 * trigger, and loading scenes 0 and 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;


/// <summary>
/// Attribute with no members. Its constructor accepts a type and discards it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type){}
}

public class sampleInitRoot : MonoBehaviour {

    public List<GameObject> sceneParts;

	// Use this for initialization
	void Start () {

	}

    /// <summary>
    /// Subscribed while enabled and removed in OnDisable, so a disabled or destroyed object is not
    /// reached by the static events.
    /// </summary>
    void OnEnable() {
        sampleSMB.OnAnimationEnter += startAnimation;
        sampleSMB.OnAnimationExit += finishAnimation;
    }

    void OnDisable() {
        sampleSMB.OnAnimationEnter -= startAnimation;
        sampleSMB.OnAnimationExit -= finishAnimation;
    }
    
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Z))
        {
            listSceneParts();
        }
        else if (Input.GetKeyDown(KeyCode.X)) {
            playAnimation();
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            SceneManager.LoadScene(0);
        }
        else if (Input.GetKeyDown(KeyCode.V))
        {
            SceneManager.LoadScene(1);
        }
	}
    public void listSceneParts()
    {
        foreach (GameObject pp in sceneParts)
        {
            Debug.Log(pp.name);
        }
    }
    public void startAnimation() {

        Debug.Log("Start");
        listSceneParts();
    }

    public void finishAnimation()
    {
        Debug.Log("Done");
        listSceneParts();
    }

    public void playAnimation() {
        foreach (GameObject pp in sceneParts)
        {
            // Every part named "Animation" receives the trigger. Such a part must carry an
            // Animator, otherwise GetComponent returns null and the call throws.
            if (pp.name == "Animation") {
                pp.GetComponent<Animator>().SetTrigger("Play");    
            }
        }
    }
}
