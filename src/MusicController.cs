/*
 * At start, turns on the attached audio source when the stored music setting is 0, which is also
 * what an unset key returns.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    void Start()
    {
        if(PlayerPrefs.GetInt("music") == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }
}
