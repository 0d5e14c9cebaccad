using UnityEngine;

/// <summary>
/// Game scene manager. Its statics carry the run's state and the saved points.
/// </summary>
public class GM : MonoBehaviour
{
    public static int Pscore, Bscore, P;
    public static float speed;
    public static float GameoverSpeed;
    public static bool isClick, isGameOver, isGameStart, isCollg;
}
