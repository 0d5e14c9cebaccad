/*
 * Drives the menu screen. The static me picks which one of four canvases Start activates. For
 * canvas 1, it also shows on or off icons matching the static SoundBgm and Soundeffect flags. The
 * two toggle buttons flip those flags, which the cat, pickup and music scripts poll every frame.
 * Turning music back on picks a track from HM.nowBg and instantiates a new music object. On
 * Android, the back key returns to home.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MNM : MonoBehaviour
{
    private GameObject Cat;
    /// <summary>
    /// Set before this scene loads. A value outside 1 to 4 leaves every canvas in its
    /// scene-authored state.
    /// </summary>
    public static int me;
    public Canvas me1;
    public Button me1b1;
    public Button me1b2;
    public Image me1S1on;
    public Image me1S1off;
    public Image me1S2on;
    public Image me1S2off;
    public GameObject bgmusic;

    public Canvas me2;
    public Canvas me3;
    public Canvas me4;

    /// <summary>
    /// Static, so the settings survive scene changes for as long as the app runs.
    /// </summary>
    public static bool SoundBgm = true;
    public static bool Soundeffect = true;

    private void Start()
    {
        if (me == 1)
        {
            me1.gameObject.SetActive(true);
            me2.gameObject.SetActive(false);
            me3.gameObject.SetActive(false);
            me4.gameObject.SetActive(false);
            // Exactly one of each on/off image pair is active, matching the current flag.
            if (SoundBgm)
            {
                me1S1on.gameObject.SetActive(true);
                me1S1off.gameObject.SetActive(false);
            }
            else
            {
                me1S1on.gameObject.SetActive(false);
                me1S1off.gameObject.SetActive(true);
            }
            if (Soundeffect)
            {
                me1S2on.gameObject.SetActive(true);
                me1S2off.gameObject.SetActive(false);
            }
            else
            {
                me1S2on.gameObject.SetActive(false);
                me1S2off.gameObject.SetActive(true);
            }
        }
        else if (me == 2)
        {
            me1.gameObject.SetActive(false);
            me2.gameObject.SetActive(true);
            me3.gameObject.SetActive(false);
            me4.gameObject.SetActive(false);
        }
        else if (me == 3)
        {
            me1.gameObject.SetActive(false);
            me2.gameObject.SetActive(false);
            me3.gameObject.SetActive(true);
            me4.gameObject.SetActive(false);
        }
        else if (me == 4)
        {
            me1.gameObject.SetActive(false);
            me2.gameObject.SetActive(false);
            me3.gameObject.SetActive(false);
            me4.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        // Only Android builds react to the Escape key, which Unity uses for the back button.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // timeScale is global and carries over into the loaded home scene.
                Time.timeScale = 0;
                SceneManager.LoadScene("home");
            }
        }
    }

    public void btOK()
    {
        SceneManager.LoadScene("home");
    }
    public void btme1b1()
    {
        if (SoundBgm)
        {
            SoundBgm = false;
            me1S1on.gameObject.SetActive(false);
            me1S1off.gameObject.SetActive(true);
        }
        else
        {
            SoundBgm = true;
            me1S1on.gameObject.SetActive(true);
            me1S1off.gameObject.SetActive(false);
            // nowBg 0 sets bgmN to 1, which plays clip 2. nowBg 1 sets bgmN to 2, which plays clip
            // 1. Other values leave bgmN unchanged.
            if (HM.nowBg == 0)
            {
                HMmusic.bgmN = 1;
            }
            else if (HM.nowBg == 1)
            {
                HMmusic.bgmN = 2;
            }
            // A new player is needed because the previous one destroyed itself once SoundBgm went
            // false.
            Instantiate(bgmusic);
        }
    }

    public void btme1b2()
    {
        // Only the flag and icons change; sound scripts pick it up on their next Update.
        if (Soundeffect)
        {
            Soundeffect = false;
            me1S2on.gameObject.SetActive(false);
            me1S2off.gameObject.SetActive(true);
        }
        else
        {
            Soundeffect = true;
            me1S2on.gameObject.SetActive(true);
            me1S2off.gameObject.SetActive(false);
        }
    }

    private void OnApplicationPause(bool pause)
    {
    }
}
