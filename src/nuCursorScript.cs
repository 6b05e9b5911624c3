using UnityEngine;

/// <summary>
/// Moves this object to the mouse position to act as a drawn cursor, and hides the system one.
/// </summary>
public class nuCursorScript : MonoBehaviour
{
    private Vector3 worldPosition;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    Cursor.lockState = CursorLockMode.None;
    // Set every frame, so the cursor stays hidden even if another script shows it.
    Cursor.visible = false;
    Vector3 mouse = Input.mousePosition;
    // A depth at the near clip plane is needed, because a z of 0 would map every point to the
    // camera position.
    mouse.z = Camera.main.nearClipPlane;
    worldPosition = Camera.main.ScreenToWorldPoint (mouse);
    transform.position = worldPosition; 
    }
}
