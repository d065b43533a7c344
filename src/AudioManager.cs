/*
 * Plays one sound at a world position for a requested category, picking a random clip from the
 * arrays for the four multi-clip categories. It exposes a static instance so other scripts can
 * call it without a reference.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip[] blasts;
    public AudioClip[] explosions;
    public AudioClip[] pops;
    public AudioClip[] cracks;
    public AudioClip clickIntro, clickExit;
    public AudioClip click1, pop1;

    public static AudioManager instance;

    /// <summary>
    /// The first constructed AudioManager becomes the shared instance, and any later ones leave it
    /// unchanged.
    /// </summary>
    public AudioManager()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Each category maps to exactly one branch, and a category not matched by any branch plays
    /// nothing.
    /// </summary>
    public void playCategoryAtPos(AudioCategory category, Vector3 pos)
    {
        if(category == AudioCategory.BLASTS)
        {
            // Integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1
            // and every clip in the array can be chosen with equal chance.
            int clipToPlay = Random.Range(0, blasts.Length);
            AudioSource.PlayClipAtPoint(blasts[clipToPlay], pos);
        }
        else if(category == AudioCategory.EXPLOSIONS)
        {
            int clipToPlay = Random.Range(0, explosions.Length);
            AudioSource.PlayClipAtPoint(explosions[clipToPlay], pos);
        }
        else if (category == AudioCategory.POPS)
        {
            int clipToPlay = Random.Range(0, pops.Length);
            AudioSource.PlayClipAtPoint(pops[clipToPlay], pos);
        }
        else if (category == AudioCategory.CRACKS)
        {
            int clipToPlay = Random.Range(0, cracks.Length);
            AudioSource.PlayClipAtPoint(cracks[clipToPlay], pos);
        }
        else if (category == AudioCategory.CLICK_INTRO)
        {
            // The click and pop categories each use one fixed clip instead of a random pick.
            AudioSource.PlayClipAtPoint(clickIntro, pos);
        }
        else if (category == AudioCategory.CLICK_EXIT)
        {
            AudioSource.PlayClipAtPoint(clickExit, pos);
        }
        else if (category == AudioCategory.PLACE_TURRET_CLICK)
        {
            AudioSource.PlayClipAtPoint(click1, pos);
        }
        else if (category == AudioCategory.REMOVE_TURRET_POP)
        {
            AudioSource.PlayClipAtPoint(pop1, pos);
        }
        
    }
}
