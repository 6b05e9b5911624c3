/*
 * Clicking the goblin, when no character holds the shared talk lock, shows talkFace and plays
 * goblinClip. The coroutine keeps the lock for 8 s, so clicks on other characters are ignored
 * until talkFace is hidden again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class goblinScript : MonoBehaviour
{
    public AudioClip goblinClip;
    public AudioSource playthissound;
    public GameObject talkFace;

    // Start is called before the first frame update
    void Start()
    {

    playthissound=GetComponent<AudioSource>();

    }
  
    public void ClickGoblin()
    {
        if(talkRequest.isTalkingPx == false)
       {
        StartCoroutine(GoblinTalk());
       }
    }

    public IEnumerator GoblinTalk()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(goblinClip, 1f); 
     yield return new WaitForSeconds(8.0f);
     talkFace.SetActive(false);
     talkRequest.isTalkingPx = false;
    }

}
