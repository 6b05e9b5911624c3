using TMPro;
using UnityEngine;

public class CollectCoin : MonoBehaviour
{
    public AudioClip playthissound;
    private AudioSource audioSource;
    public GameObject other;
    // Start is called before the first frame update
    void Start()
    {
        //Fetch the AudioSource component of the GameObject (make sure there is one in the Inspector)
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider Col)
    {
        // Play the sound
        audioSource.PlayOneShot(playthissound, 0.7f);
        

        StartCoroutine(other.GetComponent<coinmainscript>().VoidCoinCounterCoroutine());


        // Removing the collider stops repeat counting and the renderer hides the coin. The object
        // lives 10 more seconds so the sound and the 2-second message coroutine can finish.
        Destroy(GetComponent<BoxCollider>());
        Destroy(GetComponent<MeshRenderer>());
        Destroy(gameObject, 10f);
    }
}
