/*
 * Drives Joanna's dialogue through talkRequest.JoannaTalkStatus. Each click plays the line for the
 * current status under the shared talk lock and advances the status after that line's wait.
 * Statuses run 1, 2, 3, 4, 5, and 5 returns to 3, so later clicks cycle the court-magician, beer
 * and short lines. Status 4 also sets JoannaToldYou, after which BB1script's DrinkDarkBeer can set
 * status 6, whose line also returns to 3. ClickJamon plays a separate line without touching the
 * status.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class joannaScript : MonoBehaviour
{
public AudioClip joannaWelcome;
public AudioClip joannaVisitorMyself;
public AudioClip joannaCourtMagician;
public AudioClip joannaBeerExquisite;
public AudioClip joannaHeyShort;
public AudioClip joannaToldYou;
public AudioClip joannaForYears;
public AudioSource playthissound;
public GameObject talkFace;

    // Start is called before the first frame update
    void Start()
    {

    playthissound=GetComponent<AudioSource>();

    }


    public void ClickJamon()
    {
       if(talkRequest.isTalkingPx == false)
       {
        StartCoroutine(JoannaTalkJamon());
       } 
    }
  
    public void ClickJoanna()
    {
       if(talkRequest.isTalkingPx == false)
       {
         // These are separate ifs, yet only one line starts per click. Each coroutine changes
         // JoannaTalkStatus only after its wait, so the later checks still see the old value; at
         // status 1, for example, only the welcome starts.
         if(talkRequest.JoannaTalkStatus == 1)
           StartCoroutine(JoannaTalk01welcome());

         if(talkRequest.JoannaTalkStatus == 2)
           StartCoroutine(JoannaTalk02myself());

           if(talkRequest.JoannaTalkStatus == 3)
           StartCoroutine(JoannaTalk03courtmagician());

           if(talkRequest.JoannaTalkStatus == 4)
           StartCoroutine(JoannaTalk04beerexquisite());

            if(talkRequest.JoannaTalkStatus == 5)
           StartCoroutine(JoannaTalk05heyshort());

           if(talkRequest.JoannaTalkStatus == 6)
           StartCoroutine(JoannaTalk06toldyou());
       } 
    }

    public IEnumerator JoannaTalk01welcome()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaWelcome, 1f); 
     yield return new WaitForSeconds(10.0f);
     talkFace.SetActive(false);
     talkRequest.JoannaTalkStatus = 2;
     talkRequest.isTalkingPx = false;
    }

      public IEnumerator JoannaTalk02myself()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaVisitorMyself, 1f); 
     yield return new WaitForSeconds(7.0f);
     talkFace.SetActive(false);
     talkRequest.JoannaTalkStatus = 3;
     talkRequest.isTalkingPx = false;
    }

      public IEnumerator JoannaTalk03courtmagician()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaCourtMagician, 1f); 
     yield return new WaitForSeconds(7.0f);
     talkFace.SetActive(false);
     talkRequest.JoannaTalkStatus = 4;
     talkRequest.isTalkingPx = false;
    }

      public IEnumerator JoannaTalk04beerexquisite()
    {
      talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaBeerExquisite, 1f); 
     yield return new WaitForSeconds(8.0f);
     talkFace.SetActive(false);
     talkRequest.JoannaTalkStatus = 5;
     // Once set, JoannaToldYou lets drinking the dark beer move Joanna to status 6.
     talkRequest.JoannaToldYou = true;
     talkRequest.isTalkingPx = false;
    }

      public IEnumerator JoannaTalk05heyshort()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaHeyShort, 1f); 
     yield return new WaitForSeconds(2.0f);
     talkFace.SetActive(false);
     // Returning to 3 rather than 4 makes the court-magician line the next one, which starts the
     // 3-4-5 loop again.
     talkRequest.JoannaTalkStatus = 3;
     talkRequest.isTalkingPx = false;
    }

    public IEnumerator JoannaTalk06toldyou()
    {
     talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaToldYou, 1f); 
     yield return new WaitForSeconds(6.0f);
     talkFace.SetActive(false);
     // The told-you line also rejoins the loop at status 3.
     talkRequest.JoannaTalkStatus = 3;
     talkRequest.isTalkingPx = false;
    }

    public IEnumerator JoannaTalkJamon()
    {
        talkRequest.isTalkingPx = true;
     talkFace.SetActive(true);
     playthissound.PlayOneShot(joannaForYears, 1f); 
     yield return new WaitForSeconds(6.0f);
     talkFace.SetActive(false);
     talkRequest.isTalkingPx = false;
    }
    
}
