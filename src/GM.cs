using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game scene manager. Its statics carry the run's state and the saved points.
/// </summary>
public class GM : MonoBehaviour
{
    public static int Pscore, Bscore, P;
    public static float speed;
    public static float GameoverSpeed;
    public static bool isClick, isGameOver, isGameStart, isCollg;
    public GameObject collgpf;

    void Start()
    {
        // A new run. isClick may still be latched from a tap after the last game over.
        isGameStart = false;
        isGameOver = false;
        isClick = false;
        P = 0;
        GameoverSpeed = 1;
        Instantiate(HM.BGbuilding, new Vector2(-1.5f, 4), Quaternion.identity);
    }

    void Update()
    {
        // The cats' Jump clears isClick.
        if (Input.GetMouseButtonDown(0))
        {
            isClick = true;
        }
        // collgCtl clears isCollg in its Start.
        if (isCollg)
        {
            Instantiate(collgpf);
        }
        // GameoverSpeed 0 stops the world, and marks the run's points as counted.
        if (isGameOver && GameoverSpeed > 0)
        {
            GameoverSpeed = 0;
            Pscore += P;
            EncryptedPlayerPrefs.SetInt("p", Pscore);
            if (P > Bscore)
            {
                Bscore = P;
                EncryptedPlayerPrefs.SetInt("bs", Bscore);
            }
        }
    }

    public void btHome()
    {
        SceneManager.LoadScene("home");
    }
}
