using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the bar scene. The static talkRequest flags outlive the scene, so they are reset here.
/// </summary>
public class leaveDungeonBarScript : MonoBehaviour
{

    public void ExitDungeonBar()
    {
        if(talkRequest.isTalkingPx == false)
        {
         SceneManager.LoadScene("VoidGalleryScene");
            // LoadScene takes effect at the end of the frame, so the resets after it still run.
            talkRequest.isTalkingPx = false;
            talkRequest.BeerOnBar = false;
            // Restores the system cursor that the drawn cursor script hid.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }
}
