/*
 * Clicking the door plays a dwarf-at-the-window exchange and decides whether the player may enter
 * VoidDungeon. Both animators get DwarfEventStart set to true, then to false after the speech,
 * between window sounds, and isTalking blocks new clicks until the sequence ends. A returning
 * player hears the short line and enters. A first visit with at least 10 coins hears the long
 * line, enters and is marked as having entered. Any other first visit ends after the speech
 * without loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DungeonDoorDwarfScript : MonoBehaviour
{
    /// <summary>
    /// Both animators receive the same DwarfEventStart values at the same moments, so they animate
    /// together.
    /// </summary>
    [SerializeField] private Animator myAnimationController;
    [SerializeField] private Animator myAnimationController2;
    public AudioClip windowsound;
    public AudioClip dwarftalk;
    public AudioClip dwarftalkallcoins;
    public AudioClip itsyouagainClip;
    public AudioClip dwarfdooropens;
    public AudioSource playthissound;
    bool isTalking;
    // Start is called before the first frame update
    void Start()
    {
        playthissound=GetComponent<AudioSource>();
        isTalking =false;
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    void OnMouseDown() {
        if(!isTalking){
           StartCoroutine(DwarfenTalk()); 
        }
    }

        /// <summary>
        /// Timings: a return visit waits 1+1+4+1+2+2 = 11 s before loading, a first visit with
        /// enough coins 19 s, and a first visit without them also 19 s but with no load.
        /// </summary>
        public IEnumerator DwarfenTalk()
    {
    if(theDatentank.hasEnteredTheDungeonBefore){
        isTalking = true;
        myAnimationController.SetBool("DwarfEventStart", true);
        myAnimationController2.SetBool("DwarfEventStart", true);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(itsyouagainClip, 1f); 
        yield return new WaitForSeconds(4);
        myAnimationController.SetBool("DwarfEventStart", false);
        myAnimationController2.SetBool("DwarfEventStart", false);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(2);
        playthissound.PlayOneShot(dwarfdooropens, 1f);
        yield return new WaitForSeconds(2);
        isTalking =false; 
        theDatentank.hasEnteredTheDungeonBefore = true;
        SceneManager.LoadScene("VoidDungeon");    
    }
    else{
        // The 10 coins are only compared here; anzahlVoidcoins is not reduced.
        if(theDatentank.anzahlVoidcoins >= 10){
        isTalking = true;
        myAnimationController.SetBool("DwarfEventStart", true);
        myAnimationController2.SetBool("DwarfEventStart", true);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(dwarftalkallcoins, 1f);
        yield return new WaitForSeconds(12);
        myAnimationController.SetBool("DwarfEventStart", false);
        myAnimationController2.SetBool("DwarfEventStart", false);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(2);
        playthissound.PlayOneShot(dwarfdooropens, 1f);
        yield return new WaitForSeconds(2);
        isTalking =false; 
        // Setting hasEnteredTheDungeonBefore sends later clicks into the short return branch.
        theDatentank.hasEnteredTheDungeonBefore = true;
        SceneManager.LoadScene("VoidDungeon");
        }
        else{
        isTalking = true;
        myAnimationController.SetBool("DwarfEventStart", true);
        myAnimationController2.SetBool("DwarfEventStart", true);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(dwarftalk, 1f); 
        yield return new WaitForSeconds(14);
        myAnimationController.SetBool("DwarfEventStart", false);
        myAnimationController2.SetBool("DwarfEventStart", false);
        yield return new WaitForSeconds(1);
        playthissound.PlayOneShot(windowsound, 0.7f); 
        yield return new WaitForSeconds(2);
        // No flag changes in this branch, so the next click replays the same speech until at least
        // 10 coins are held.
        isTalking =false;  
      }
        
    }
    
        }
        


}
