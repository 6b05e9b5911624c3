using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Exit door that moves the player back to a fixed spot in the dungeon scene.
/// </summary>
public class ExitDungeonDoorScript : MonoBehaviour
{

    public AudioSource playthissound;
    public Transform PlayerTransform;

    // Start is called before the first frame update
    void Start()
    {
        playthissound=GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

     
    }

      void OnMouseDown() {
        playthissound.Play();
        // Fixed destination in world space, which must be kept in step with the scene layout.
        PlayerTransform.position = new Vector3(-54, 7f, 0);
    }


}
