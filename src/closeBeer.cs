/*
 * Hides tafel and frees the shared talk lock when it is closed.
 */
using UnityEngine;

public class closeBeer : MonoBehaviour
{
public GameObject tafel;

    public void CloseTafelFunc()
    {
        tafel.SetActive(false);
        talkRequest.isTalkingPx = false;
    }
}
