/*
 * Adds one to the shared Void Coin count, writes the total into the text message and shows that
 * message's object for two seconds each time the coroutine is started.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class coinmainscript : MonoBehaviour
{
    public GameObject VoidCoinText;
    public TextMeshProUGUI textObject;
    public string coinmessagestart = "You own ";
    public string coinmessageend = " Void Coins";
    public string coinmessage;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    public IEnumerator VoidCoinCounterCoroutine()
    {

        theDatentank.anzahlVoidcoins++;
        coinmessage = coinmessagestart + theDatentank.anzahlVoidcoins + coinmessageend;
        textObject.SetText(coinmessage);
        

        VoidCoinText.SetActive(true);

        
        // Overlapping runs each hide the text after their own wait.
        yield return new WaitForSeconds(2f);
        VoidCoinText.SetActive(false);
    }
}
