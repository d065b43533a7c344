using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the first track, then keeps picking a random different track after each one ends plus a
/// gap.
/// </summary>
public class MusicController : MonoBehaviour
{
    public AudioClip[] tracks;
    private AudioSource source;
    private int lastPlayedTrack;
    public int TimeBetweenSongs;
    public static MusicController instance;

    private void Awake()
    {
        // A second instance only logs; it stays active and keeps running its own Start.
        if(instance != null)
        {
            Debug.LogError("More than 1 MusicController in scene!");
            return;
        }

        instance = this;
    }

    void Start()
    {
        source = GetComponent<AudioSource>();
        // Throws if tracks is empty; at least one clip must be assigned.
        source.clip = tracks[0];
        source.Play();
        lastPlayedTrack = 0;
        StartCoroutine("WaitForEndOfTrack", tracks[0]);
    }

    private void PlayNextTrack()
    {
        //Play random track thats not the same as last played track
        int index = Random.Range(0, tracks.Length);

        // Rerolls by recursion until the index differs; with a single track it replays that track.
        if(index == lastPlayedTrack && tracks.Length > 1)
        {
            PlayNextTrack();
            return;
        }

        source.clip = tracks[index];
        source.Play();

        lastPlayedTrack = index;
        StartCoroutine("WaitForEndOfTrack", tracks[index]);
    }

    IEnumerator WaitForEndOfTrack(AudioClip track)
    {
        // The wait uses scaled time, so it stalls while timeScale is 0 in the pause menu.
        yield return new WaitForSeconds(track.length + TimeBetweenSongs);
        PlayNextTrack();
    }

    public void PauseCurrentTrack()
    {
        source.Pause();
    }

    public void UnpauseCurrentTrack()
    {
        source.UnPause();
    }

    public void ToggleMusic()
    {
        if(GameManager.instance.musicEnabled)
        {
            if(!GameManager.instance.isPaused)
            {
                // A track resumed from pause plays on with its own wait; with none playing, the
                // old wait is stopped before the next track starts its own.
                if(!source.isPlaying)
                {
                    StopCoroutine("WaitForEndOfTrack");
                    PlayNextTrack();
                }
                return;
            }
            // Stopping a coroutine by string only affects ones started by string name, as these are.
            StopCoroutine("WaitForEndOfTrack");
            return;
        }
        source.Stop();
        StopCoroutine("WaitForEndOfTrack");
    }
}
