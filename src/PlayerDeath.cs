using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PlayerDeath : MonoBehaviour
{
    public GameObject postProcessingVolumeObject;
    PostProcessVolume volume;

    public static PlayerDeath instance;

    // Start is called before the first frame update
    void Start()
    {
        // Runs before the singleton check, so a duplicate still caches its volume.
        volume = postProcessingVolumeObject.GetComponent<PostProcessVolume>();

        if(instance != null)
        {
            return;
        }

        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // K triggers the death effect directly from the keyboard.
        if(Input.GetKeyDown(KeyCode.K))
        {
            Die();
        }
    }

    public void Die()
    {
        if(volume != null)
        {
            Bloom bloom;

            if(volume.profile.TryGetSettings(out bloom))
            {
                StartCoroutine(crankBloom(bloom));
            }
        }
    }

    /// <summary>
    /// Raises bloom intensity by 0.8, 400 times: about 320 added. Each 0.02 s wait ends on a whole
    /// frame, two at 60 fps, so it takes about 13 seconds.
    /// </summary>
    IEnumerator crankBloom(Bloom bloom)
    {
        for (int i = 0; i < 400; i++)
        {
            bloom.intensity.value += 0.8f;
            yield return new WaitForSeconds(0.02f);
        }
    }
}
