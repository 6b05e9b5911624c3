using UnityEngine;

/// <summary>
/// Plays the phone sound while a collider is inside the trigger zone and stops it on exit.
/// </summary>
public class phoneAudioZone : MonoBehaviour
{
    public AudioSource playthissound;
    public float Volume;

    // Start is called before the first frame update
    void Start()
    {
        playthissound=GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider Col){
        playthissound.Play();
        // Entering the zone clears the flag, so the next click on the phone can start a story call
        // again.
        theDatentank.hasJustCalled = false;
        }
    void OnTriggerExit(Collider Col){
        playthissound.Stop();
    }

}
