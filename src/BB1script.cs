/*
 * Runs the bar's beer purchase and drinking cycle, with coins held in theDatentank. The ClickBeer
 * handlers charge 1, 2 or 5 coins, hide tafel and start a serving coroutine. That coroutine holds
 * the shared talkRequest.isTalkingPx lock while the dwarf speaks and pours, then shows one beer
 * sprite and sets BeerOnBar. The Drink handlers swap that sprite for the empty glass and clear
 * BeerOnBar; the dark beer also starts SuperDrunk, which slows theMusic's pitch and then restores
 * it. StealCoins is a one-time bonus remembered through GoblinCoinsStolen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BB1script : MonoBehaviour
{
    public GameObject tafel;
    public GameObject brightBeerSprite;
    public GameObject mediumBeerSprite;
    public GameObject darkBeerSprite;
    public GameObject emptyBeerSprite;
    public GameObject drunkByBeer;
    public GameObject coinstealHider;
    public GameObject coinstealButton;
    public GameObject talkFace;
    public GameObject dwarf;
    public AudioSource playthissound;
    public AudioClip beer1Clip;
    public AudioClip beer2Clip;
    public AudioClip beer3Clip;
    public AudioClip breakGlassClip;
    public AudioClip einschenkenClip;
    public AudioClip drinkBeerClip;
    public AudioClip stealCoinsClip;
    public AudioClip noMoreCoinsClip;
    public AudioClip burpClip;
    public bool isDrunk;
    public AudioSource theMusic;

    private void Start()
    {
        playthissound = dwarf.GetComponent<AudioSource>();
        
        // GoblinCoinsStolen is kept in theDatentank rather than on this component, so the steal
        // button stays hidden when the scene loads again after the coins were taken.
        if(theDatentank.GoblinCoinsStolen)
        {
          coinstealButton.SetActive(false);
          coinstealHider.SetActive(true);
    
        }
        
    }

    /// <summary>
    /// Grants 3 coins once: hiding the button and setting GoblinCoinsStolen stop it from being
    /// pressed again, and phoneScript reads that flag to start its goblin call.
    /// </summary>
    public void StealCoins()
    {
       if(talkRequest.isTalkingPx == false)
       {
        coinstealButton.SetActive(false);
        coinstealHider.SetActive(true);
        theDatentank.anzahlVoidcoins = theDatentank.anzahlVoidcoins + 3;
        playthissound.PlayOneShot(stealCoinsClip, 0.8f);
        theDatentank.GoblinCoinsStolen = true;
       } 
    }

    /// <summary>
    /// Clicks are ignored while any character holds the talk lock, and with too few coins only
    /// noCash plays and nothing is charged. Example: with 4 coins this handler leaves 3, while
    /// ClickBeer3 would fall through to noCash.
    /// </summary>
    public void ClickBeer1()
    {
        if(talkRequest.isTalkingPx == false){
        if(theDatentank.anzahlVoidcoins >= 1)
        {
         tafel.SetActive(false);
         theDatentank.anzahlVoidcoins = theDatentank.anzahlVoidcoins - 1;
         // StartCoroutine runs DwarfServesBeer1 up to its first wait straight away, so the talk
         // lock is already set when this handler returns.
         StartCoroutine(DwarfServesBeer1());
        }
        else
        StartCoroutine(noCash());
        }
    }

    public IEnumerator DwarfServesBeer1()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(beer1Clip, 1f); 
     yield return new WaitForSeconds(4.0f);
     talkFace.SetActive(false);
     playthissound.PlayOneShot(einschenkenClip, 0.5f); 
     yield return new WaitForSeconds(1.0f);
     emptyBeerSprite.SetActive(false);
     brightBeerSprite.SetActive(true);
     // While BeerOnBar is set, dwarfScript plays its taunt instead of reopening tafel, until the
     // glass is drunk.
     talkRequest.BeerOnBar = true;
     talkRequest.isTalkingPx = false;
    }

    public void DrinkBrightBeer()
    {
        playthissound.PlayOneShot(drinkBeerClip, 1f); 
        brightBeerSprite.SetActive(false);
        talkRequest.BeerOnBar = false;
        emptyBeerSprite.SetActive(true);
    }

    public void ClickBeer2()
    {
        if(talkRequest.isTalkingPx == false){
        if(theDatentank.anzahlVoidcoins >= 2)
        {
         tafel.SetActive(false);
         theDatentank.anzahlVoidcoins = theDatentank.anzahlVoidcoins - 2;
         StartCoroutine(DwarfServesBeer2());
        }
        else
        StartCoroutine(noCash());
        }
        
    }

    public IEnumerator DwarfServesBeer2()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(beer2Clip, 1f); 
     yield return new WaitForSeconds(4.0f);
     talkFace.SetActive(false);
     playthissound.PlayOneShot(einschenkenClip, 0.5f); 
     yield return new WaitForSeconds(1.0f);
     emptyBeerSprite.SetActive(false);
     mediumBeerSprite.SetActive(true);
     talkRequest.BeerOnBar = true;
     talkRequest.isTalkingPx = false;
    }

    public void DrinkMediumBeer()
    {
        playthissound.PlayOneShot(drinkBeerClip, 1f); 
        mediumBeerSprite.SetActive(false);
        talkRequest.BeerOnBar = false;
        emptyBeerSprite.SetActive(true);
    }

        public void ClickBeer3()
    {
        if(talkRequest.isTalkingPx == false){
        if(theDatentank.anzahlVoidcoins >= 5)
        {
         tafel.SetActive(false);
         theDatentank.anzahlVoidcoins = theDatentank.anzahlVoidcoins - 5;
         StartCoroutine(DwarfServesBeer3());
        }
        else
        StartCoroutine(noCash());
        }
    }

    public IEnumerator DwarfServesBeer3()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(beer3Clip, 1f); 
     yield return new WaitForSeconds(7.0f);
     talkFace.SetActive(false);
     playthissound.PlayOneShot(einschenkenClip, 0.5f); 
     yield return new WaitForSeconds(1.0f);
     emptyBeerSprite.SetActive(false);
     darkBeerSprite.SetActive(true);
     talkRequest.BeerOnBar = true;
     talkRequest.isTalkingPx = false;
    }

     public void DrinkDarkBeer()
    {
        playthissound.PlayOneShot(drinkBeerClip, 1f); 
        darkBeerSprite.SetActive(false);
        talkRequest.BeerOnBar = false;
        emptyBeerSprite.SetActive(true);
        // Once Joanna has given her beer line, drinking the dark beer moves her to status 6, so
        // her next click plays the told-you line.
        if(talkRequest.JoannaToldYou == true)
        {
            talkRequest.JoannaTalkStatus = 6;
        }
        StartCoroutine(SuperDrunk());
    }

    /// <summary>
    /// Holds the talk lock for the whole effect. Starting from pitch 1, the music drops 0.01 every
    /// 0.1 s until it is at most 0.5 (about 50 steps, 5 s). It then holds for 7 s and rises 0.02
    /// per step back to 1 (about 25 steps, 2.5 s).
    /// </summary>
    public IEnumerator SuperDrunk()
    {
        talkRequest.isTalkingPx = true;
        isDrunk = true;
        yield return new WaitForSeconds(1.0f);
        drunkByBeer.SetActive(true);
        while (theMusic.pitch > 0.5)
        {   
           theMusic.pitch = theMusic.pitch - 0.01f;
           yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(7.0f);
        while (theMusic.pitch < 1)
        {   
           theMusic.pitch = theMusic.pitch + 0.02f;
           yield return new WaitForSeconds(0.1f);
        }
        drunkByBeer.SetActive(false);
        isDrunk = false;
        // The rising loop stops once pitch reaches 1, possibly slightly above it after float
        // steps, so pitch is set back to exactly 1.
        theMusic.pitch= 1f;
        talkRequest.isTalkingPx = false;
    }

    
    /// <summary>
    /// While drunk, clicking the empty glass only burps and leaves the glass on the bar; otherwise
    /// the glass is hidden with a breaking sound.
    /// </summary>
    public void RemoveEmptyBeer()
    {
        if(isDrunk == true){    
        playthissound.PlayOneShot(burpClip, 1f);
        }else {
        emptyBeerSprite.SetActive(false);
        playthissound.PlayOneShot(breakGlassClip, 0.7f); 
        }
        
    }

    /// <summary>
    /// Holds the talk lock for 6 s, so no other click interrupts the dwarf's no-coins line.
    /// </summary>
    public IEnumerator noCash()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(noMoreCoinsClip, 1f); 
     yield return new WaitForSeconds(6.0f);
     talkFace.SetActive(false);
     talkRequest.isTalkingPx = false;
    }

}
