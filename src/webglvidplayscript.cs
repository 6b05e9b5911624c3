/*
 * Starts the attached video looping when the scene loads.
 */
using UnityEngine;
using UnityEngine.Video;
using System.IO;

public class webglvidplayscript : MonoBehaviour
{
    void Start()
    {
        VideoPlayer vp = GetComponent<VideoPlayer>();
        // The url set beforehand is treated as a path relative to the StreamingAssets folder.
        vp.url = Path.Combine(Application.streamingAssetsPath, vp.url);
        vp.playOnAwake = true;
        vp.isLooping = true;
        vp.Play();
    }

    void Update()
    {
        
    }
}
