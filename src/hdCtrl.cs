/*
 * Spins an obstacle clockwise. It starts a quarter turn around in "game", turns at 30 + GM.speed
 * degrees per second times GameoverSpeed (the ground layer's rate), and is destroyed past a
 * rotation threshold or at game start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class hdCtrl : MonoBehaviour
{
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "game")
        {
            transform.Rotate(new Vector3(0, 0, 90));
        }
    }

    void Update()
    {

        transform.Rotate(new Vector3(0, 0, -(30f + GM.speed) * GM.GameoverSpeed * Time.smoothDeltaTime));


        // The quaternion z component is sin(θ/2), so -0.3 is crossed near θ = -35 degrees.
        if (transform.localRotation.z < -0.3f)
        {
            Destroy(gameObject);
        }
        else if (GM.isGameStart)
        {

            Destroy(gameObject);
        }
    }

}
