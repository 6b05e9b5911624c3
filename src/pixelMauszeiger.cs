/*
 * Shows mouseCursor as the visible, unlocked pointer with its hot spot at the top-left, and
 * reapplies this every frame so changes made by other code are undone.
 */
using UnityEngine;

public class pixelMauszeiger : MonoBehaviour
{
    public Texture2D mouseCursor;
    CursorMode cursorMode = CursorMode.Auto;
    Vector2 hotSpot = Vector2.zero;

    void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.SetCursor(mouseCursor, hotSpot, cursorMode);
    }

    void Update()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.SetCursor(mouseCursor, hotSpot, cursorMode);
        
    }
}
