using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Home scene manager. Its statics hold the saved background and cat, what is owned, and the
/// saved background's layer prefabs.
/// </summary>
public class HM : MonoBehaviour
{
    public static int nowBg, nowCat;
    public static int[] bgGet = new int[2];
    public static int[] cGet = new int[16];
    public static GameObject BGsky, BGcloud, BGforest1, BGforest2, BGground, BGbuilding;
    public GameObject[] C;
    public GameObject bgmusic;

    void Start()
    {
        // MNM's back key comes here with time stopped.
        Time.timeScale = 1;

        Object[] BGrsc = null;
        if (nowBg == 0)
        {
            BGrsc = Resources.LoadAll("bg1");
        }
        else if (nowBg == 1)
        {
            BGrsc = Resources.LoadAll("bg2");
        }
        BGsky = BGrsc[0] as GameObject;
        BGcloud = BGrsc[1] as GameObject;
        BGforest1 = BGrsc[2] as GameObject;
        BGforest2 = BGrsc[3] as GameObject;
        BGground = BGrsc[4] as GameObject;
        BGbuilding = BGrsc[5] as GameObject;

        // Layers and cat that are already kept remove these copies in their Awake.
        Instantiate(BGsky, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(BGcloud, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(BGforest1, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(BGforest2, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(BGground, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(C[nowCat], new Vector2(-1.799f, -2.785046f), Quaternion.identity);

        if (MNM.SoundBgm && GameObject.FindGameObjectWithTag("BGMUSIC") == null)
        {
            if (nowBg == 0)
            {
                HMmusic.bgmN = 1;
            }
            else if (nowBg == 1)
            {
                HMmusic.bgmN = 2;
            }
            Instantiate(bgmusic);
        }
    }

    public void btGame()
    {
        GM.isGameStart = true;
        SceneManager.LoadScene("game");
    }

    public void btItemB()
    {
        SceneManager.LoadScene("itemB");
    }

    public void btItemC()
    {
        SceneManager.LoadScene("itemC");
    }

    public void btMenu(int n)
    {
        MNM.me = n;
        SceneManager.LoadScene("menu");
    }
}
