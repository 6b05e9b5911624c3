/*
 * Chooses and plays a phone call when the handset is clicked, reading and advancing story flags in
 * theDatentank. The goblin call comes first once GoblinCoinsStolen is set and GoblinCallReceived
 * is not. Otherwise a story call plays only when hasJustCalled is false, and phoneAudioZone resets
 * that flag when something enters its trigger. Each call coroutine sets isOnPhone for its whole
 * length so clicks during a call are ignored, and each call except the dial-tone one sets
 * hasJustCalled, so later clicks hear the dial tone until that reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phoneScript : MonoBehaviour
{
    public AudioClip pickupPhoneClip;
    public AudioClip congratulationsClip;
    public AudioClip hangupPhoneClip;
    public AudioClip coinClip;
    public AudioClip dialtoneClip;
    public AudioClip pleasewaitClip;
    public AudioClip insuranceClip;
    public AudioClip iknowClip;
    public AudioSource playthissound;
    /// <summary>
    /// phoneCall1 reads a coinmainscript component from other.
    /// </summary>
    public GameObject other;

    bool isOnPhone;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown () {
        if(!isOnPhone){
        if(theDatentank.GoblinCoinsStolen && !theDatentank.GoblinCallReceived)
            StartCoroutine(phoneCallGoblin());
        else{
            if(!theDatentank.hasJustCalled){    
        // Story state 1 plays once and moves to 2; after that, 2 and 3 alternate, one call per
        // hasJustCalled reset, and any other value gives the dial tone.
        if(theDatentank.phoneStoryState == 1)   
        StartCoroutine(phoneCall1());
        else if(theDatentank.phoneStoryState == 2)
        StartCoroutine(phoneCall2());
        else if(theDatentank.phoneStoryState == 3)
        StartCoroutine(phoneCall3());
        else StartCoroutine(emptyPhone());
            }
        else
        StartCoroutine(emptyPhone());
            }
            
    }
    }

    public IEnumerator phoneCall1()
    {
       isOnPhone = true;
       // Stop ends whatever this AudioSource was playing, so the pickup clip starts on its own.
       playthissound.Stop();
       playthissound.PlayOneShot(pickupPhoneClip, 1f); 
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(congratulationsClip, 1f); 
        yield return new WaitForSeconds(7);
       playthissound.PlayOneShot(hangupPhoneClip, 0.7f); 
        yield return new WaitForSeconds(1);
       // Each of the three coin sounds, one second apart, is paired with its own start of
       // VoidCoinCounterCoroutine on other's coinmainscript.
       playthissound.PlayOneShot(coinClip, 0.6f); 
       StartCoroutine(other.GetComponent<coinmainscript>().VoidCoinCounterCoroutine());
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(coinClip, 0.6f); 
       StartCoroutine(other.GetComponent<coinmainscript>().VoidCoinCounterCoroutine());
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(coinClip, 0.6f); 
       StartCoroutine(other.GetComponent<coinmainscript>().VoidCoinCounterCoroutine());
        yield return new WaitForSeconds(1);
       // The whole call takes 1+7+1+1+1+1 = 12 s before the state advances.
       theDatentank.phoneStoryState = 2;
       theDatentank.hasJustCalled = true;
       isOnPhone = false;
    }

    public IEnumerator phoneCall2()
    {
       isOnPhone = true;
       playthissound.Stop();
       playthissound.PlayOneShot(pickupPhoneClip, 1f); 
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(pleasewaitClip, 1f); 
        // The hold line gets 24 s, which makes this the longest call at 26 s.
        yield return new WaitForSeconds(24);
       playthissound.PlayOneShot(hangupPhoneClip, 0.7f); 
        yield return new WaitForSeconds(1);
       theDatentank.phoneStoryState = 3;
       theDatentank.hasJustCalled = true;
       isOnPhone = false;
    }

        public IEnumerator phoneCall3()
    {
       isOnPhone = true;
       playthissound.Stop();
       playthissound.PlayOneShot(pickupPhoneClip, 1f); 
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(insuranceClip, 1f); 
        yield return new WaitForSeconds(7);
       playthissound.PlayOneShot(hangupPhoneClip, 0.7f); 
        yield return new WaitForSeconds(1);
       // Going back to 2 makes the next story call the hold line again.
       theDatentank.phoneStoryState = 2;
       theDatentank.hasJustCalled = true;
       isOnPhone = false;
    }

    public IEnumerator phoneCallGoblin()
    {
       isOnPhone = true;
       playthissound.Stop();
       playthissound.PlayOneShot(pickupPhoneClip, 1f); 
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(iknowClip, 1f); 
        yield return new WaitForSeconds(6);
       playthissound.PlayOneShot(hangupPhoneClip, 0.7f); 
        yield return new WaitForSeconds(1);
       // GoblinCallReceived keeps the goblin call from repeating.
       theDatentank.GoblinCallReceived = true;
       theDatentank.hasJustCalled = true;
       isOnPhone = false;
    }

    /// <summary>
    /// Plays pickup, dial tone and hangup over 6 s without changing any story flag.
    /// </summary>
    public IEnumerator emptyPhone()
    {
       isOnPhone = true;
       playthissound.Stop();
       playthissound.PlayOneShot(pickupPhoneClip, 1f); 
        yield return new WaitForSeconds(1);
       playthissound.PlayOneShot(dialtoneClip, 0.8f); 
        yield return new WaitForSeconds(4);
       playthissound.PlayOneShot(hangupPhoneClip, 0.7f); 
        yield return new WaitForSeconds(1);
       isOnPhone = false;
    }


    

}
