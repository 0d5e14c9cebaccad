/*
 * Detects the third cat's crash. When this child trigger meets an object tagged "HD" while the
 * game is running, it plays the meow, sets the cat animation to state 3, and knocks the parent
 * body upward. It also sets GM.isGameOver.
 */
using UnityEngine;

public class CatHD3crush : MonoBehaviour
{
    Rigidbody2D rigidbody2d;
    private AudioSource Catmeow;

    void Start()
    {
        Catmeow = GetComponent<AudioSource>();
        // The body is read from the parent, so this object must sit directly under the cat's
        // Rigidbody2D.
        rigidbody2d = gameObject.transform.parent.GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        if (!MNM.Soundeffect)
        {
            Catmeow.volume = 0f;
        }
        else
        {
            Catmeow.volume = 1f;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // The GM.isGameOver check makes the crash fire only once, because the body sets the flag
        // itself.
        if (coll.gameObject.tag == "HD" && !GM.isGameOver)
        {
            Catmeow.Play();
            Cat3Ctrl.Catanimator3.SetInteger("STATE", 3);
            rigidbody2d.velocity = Vector2.zero;
            rigidbody2d.AddForce(Vector2.up * 5f, ForceMode2D.Impulse);
            GM.isGameOver = true;
        }

    }
}
