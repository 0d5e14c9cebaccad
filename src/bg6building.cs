/*
 * Spins a building clockwise. It starts half a turn around in "game", turns at 2 + 0.6·GM.speed
 * degrees per second times GameoverSpeed, and destroys itself past a rotation threshold or when a
 * game starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class bg6building : MonoBehaviour
{
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "game")
        {
            transform.Rotate(new Vector3(0, 0, 180));
        }
    }

    void Update()
    {

        transform.Rotate(new Vector3(0, 0, -(2f + GM.speed * 0.6f) * GM.GameoverSpeed * Time.smoothDeltaTime));

        // localRotation.z is a quaternion component, not an angle. For a turn θ about z it equals
        // sin(θ/2), so -0.8 is crossed near θ = -106 degrees.
        if (transform.localRotation.z < -0.8f)
        {
            Destroy(gameObject);
        }
        else if(GM.isGameStart)
        {
            Destroy(gameObject);
        }
    }

}
