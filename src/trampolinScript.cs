/*
 * Launches the assigned player upward with a sound when the player enters this trigger.
 */
using UnityEngine;

public class trampolinScript : MonoBehaviour
{
    public float jumpForce = 10f;
    public GameObject thePlayer;
    public AudioClip trampolinClip;
    public AudioSource playthissound;
    public Vector3 jump;
    public bool isGrounded;
    Rigidbody rb;

    void Start()
    {
        rb = thePlayer.GetComponent<Rigidbody>();
        jump = new Vector3(1f, 16f, 0f);
    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject != thePlayer) return;
        playthissound.PlayOneShot(trampolinClip, 1f);
        // With the default jumpForce of 10, the impulse is (10, 160, 0), mostly upward with a
        // small push along x.
        rb.AddForce(jump * jumpForce, ForceMode.Impulse);
    }
    
}
