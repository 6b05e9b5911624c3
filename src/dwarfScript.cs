/*
 * Handles clicks on the bar dwarf while no one holds talkRequest.isTalkingPx. With no beer on the
 * bar, the dwarf gives his order line for 5 s and then shows tafel, which BB1script's ClickBeer
 * handlers and closeBeer hide again. With a beer on the bar, he plays a 3 s taunt instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dwarfScript : MonoBehaviour
{
    public AudioClip dwarfOrderClip;
    public AudioClip dwarfYDSClip;
    public AudioSource playthissound;
    public GameObject talkFace;
    public GameObject tafel;

    // Start is called before the first frame update
    void Start()
    {

    playthissound=GetComponent<AudioSource>();

    }
  
    public void ClickDwarf()
    {
        if(talkRequest.isTalkingPx == false)
        {
            if(talkRequest.BeerOnBar == false){
            StartCoroutine(DwarfTalk());
            }
            else
            StartCoroutine(DwarfTaunt());

        }
    }

    public IEnumerator DwarfTalk()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(dwarfOrderClip, 1f); 
     yield return new WaitForSeconds(5.0f);
     talkFace.SetActive(false);
     // tafel appears only after the order line has finished.
     tafel.SetActive(true);
     talkRequest.isTalkingPx = false;
    }

      public IEnumerator DwarfTaunt()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(dwarfYDSClip, 1f); 
     yield return new WaitForSeconds(3.0f);
     talkFace.SetActive(false);
     talkRequest.isTalkingPx = false;
    }

}
