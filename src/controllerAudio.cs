/*
 * Drives one AudioSource that serves both background music and sound effects. Start reads the
 * static mute flags from controllerMenu, loads the first clip, and loops and plays it as music
 * when enabled. Other code swaps the clip by name and plays it, either directly or after a delay
 * through a coroutine. Menu changes arrive through the static OnAudioChanged event and play or
 * stop the source. Because every clip shares the one source, switching to an effect replaces
 * whatever music was playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class controllerAudio : MonoBehaviour {

    AudioSource tempAudioSource;
    private bool toggleMusicOn = true;
    private bool toggleSFXOn = true;
    public bool toggleBackgroundMusic;
    bool switchEpicMusic;
    /// <summary>
    /// Clips are looked up by name. Start needs at least one entry because it loads index 0
    /// unconditionally.
    /// </summary>
    public List<AudioClip> audioSourceFiles;

    // Use this for initialization
    void Start()
    {
        Debug.Log("object name " + name);
        tempAudioSource = GetComponent<AudioSource>();
        Debug.Log("tempAudioSource name " + tempAudioSource.name);
        toggleMusicOn = controllerMenu.musicOn;
        toggleSFXOn = controllerMenu.SFXOn;
        switchSFXLoop(false);

        controllerMenu.OnAudioChanged += AudioChangeHandler;

        Scene scene = SceneManager.GetActiveScene();
        tempAudioSource.clip = audioSourceFiles[0];
        if (toggleBackgroundMusic && toggleMusicOn) {
            switchSFXLoop(true);
            tempAudioSource.Play();
        }
    }
    void OnDestroy()
    {
        // The event is static, so unsubscribing here keeps a destroyed object from being called
        // later.
        controllerMenu.OnAudioChanged -= AudioChangeHandler;
    }

    void Update()
    {
        if(switchEpicMusic){
            switchToEpicMusic();
            switchEpicMusic = false;
        }
    }

    //Function to mute/unmute background music
    public void controlMusicSource()
    {
        tempAudioSource = GetComponent<AudioSource>();
        if (toggleMusicOn)
        {
            tempAudioSource.Play();
        }
        else
        {
            tempAudioSource.Stop();
        }

    }

    public void switchSFXSource(string audioSourceName)
    {
        tempAudioSource = GetComponent<AudioSource>();
        // Every clip is checked, so with duplicate names the last match wins. With no match the
        // current clip stays.
        foreach (AudioClip audioSource in audioSourceFiles) {
            if (audioSource.name == audioSourceName)
            {
                tempAudioSource.clip = audioSource;
            }
        }
    }

    public void switchSFXLoop(bool enable){
      tempAudioSource = GetComponent<AudioSource>();
      if(enable){
        tempAudioSource.loop = true;
      }else{
        tempAudioSource.loop = false;
      }
    }

    public void playSFXSource(string audioSourceName)
    {
        tempAudioSource = GetComponent<AudioSource>();
        if (toggleSFXOn)
        {
            tempAudioSource.Play();
        }
    }

    public void stopSFXSource()
    {
        tempAudioSource = GetComponent<AudioSource>();
        tempAudioSource.Stop();
    }

    public void callConcurrentFunction(float delay, string audioSourceName)
    {
        StartCoroutine(playConcurrentSFXSource(delay, audioSourceName));
    }

    public IEnumerator playConcurrentSFXSource(float delay, string audioSourceName)
    {
        // After the delay this swaps to the named clip and plays it only if sound effects are
        // enabled.
        yield return new WaitForSeconds(delay);
        switchSFXSource(audioSourceName);
        playSFXSource(audioSourceName);
        yield return "Playing SFX Source";
    }

    void AudioChangeHandler(bool musicChanged, bool newMusicOn, bool newSFXOn)
    {
        toggleMusicOn = newMusicOn;
        toggleSFXOn =  newSFXOn;
        // Only a music change plays or stops the source. An SFX-only change just updates the
        // stored flag.
        if (musicChanged)
        {
            controlMusicSource();
        }
    }

    public void switchToEpicMusic(){
        tempAudioSource = GetComponent<AudioSource>();
        // Needs more than one clip. The clip named "Scene 5" replaces the current one and plays
        // when background music is on.
        if(audioSourceFiles.Count > 1){
            foreach (AudioClip audioSource in audioSourceFiles) {
                if (audioSource.name == "Scene 5")
                {
                    tempAudioSource.clip = audioSource;
                }
            }
            if (toggleBackgroundMusic && toggleMusicOn) {
                tempAudioSource.Play();
            }
            switchEpicMusic = true;
        }
    }
}
