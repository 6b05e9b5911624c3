using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Door inside the dungeon scene that moves the player to a fixed spot when clicked.
/// </summary>
public class DungeonDoorScript : MonoBehaviour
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
      // The target coordinates must match the room layout in the scene; z stays 0.
      PlayerTransform.position = new Vector3(-10f, -49f, 0f);
    }


}
