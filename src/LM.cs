/*
 * Runs the startup scene: it activates the Google Play Games platform in Awake, starts a sign-in
 * whose result is ignored, and loads saved progress into static fields of HM and GM. After one
 * second it loads cartoon when the FS value is 0 and home otherwise. The Escape key jumps straight
 * to home at any time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LM : MonoBehaviour
{
    /// <summary>
    /// Read from FS in GetData; 0, the default when nothing is stored, sends Start to the cartoon
    /// scene.
    /// </summary>
    public static int isFirstStart;

    void Awake()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    void Start()
    {
        Social.localUser.Authenticate((bool success) => {

        });

        GetData();

        // GetData must run first, since it sets isFirstStart.
        if (isFirstStart == 0)
        {
            StartCoroutine(GoCartoon());
        }
        else
        {
            StartCoroutine(GoHome());
        }
    }
    
    private void Update()
    {
        // Applies on every platform, not only Android, and loads home directly without a popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("home");
        }
    }

    void GetData()
    {
        // Fills EncryptedPlayerPrefs.keys with 23 entries before any GetInt call below.
        EncryptedPlayerPrefs.keys = new string[23];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_00";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_01";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_02";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_03";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_04";
        EncryptedPlayerPrefs.keys[5] = "KEY_PLACEHOLDER_05";
        EncryptedPlayerPrefs.keys[6] = "KEY_PLACEHOLDER_06";
        EncryptedPlayerPrefs.keys[7] = "KEY_PLACEHOLDER_07";
        EncryptedPlayerPrefs.keys[8] = "KEY_PLACEHOLDER_08";
        EncryptedPlayerPrefs.keys[9] = "KEY_PLACEHOLDER_09";
        EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_10";
        EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_11";
        EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_12";
        EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_13";
        EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_14";
        EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_15";
        EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_16";
        EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_17";
        EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_18";
        EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_19";
        EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_20";
        EncryptedPlayerPrefs.keys[21] = "KEY_PLACEHOLDER_21";
        EncryptedPlayerPrefs.keys[22] = "KEY_PLACEHOLDER_22";

        isFirstStart = EncryptedPlayerPrefs.GetInt("FS", 0);

        // Keys nb, nc and p match the ones IBM writes on select and on purchase.
        HM.nowBg = EncryptedPlayerPrefs.GetInt("nb", 0);
        HM.nowCat = EncryptedPlayerPrefs.GetInt("nc", 0);
        GM.Bscore = EncryptedPlayerPrefs.GetInt("bs", 0);
        GM.Pscore = EncryptedPlayerPrefs.GetInt("p", 0);

        // Defaults make both backgrounds and cats 0 and 1 owned on a fresh install; every other
        // cat starts unowned until catBuySave in IBM stores 1.
        HM.bgGet[0] = EncryptedPlayerPrefs.GetInt("b0", 1);
        HM.bgGet[1] = EncryptedPlayerPrefs.GetInt("b1", 1);
        HM.cGet[0] = EncryptedPlayerPrefs.GetInt("ks1", 1);
        HM.cGet[1] = EncryptedPlayerPrefs.GetInt("ks2", 1);
        HM.cGet[2] = EncryptedPlayerPrefs.GetInt("ks3", 0);
        HM.cGet[3] = EncryptedPlayerPrefs.GetInt("ks4", 0);
        HM.cGet[4] = EncryptedPlayerPrefs.GetInt("s1", 0);
        HM.cGet[5] = EncryptedPlayerPrefs.GetInt("s2", 0);
        HM.cGet[6] = EncryptedPlayerPrefs.GetInt("s3", 0);
        HM.cGet[7] = EncryptedPlayerPrefs.GetInt("s4", 0);
        HM.cGet[8] = EncryptedPlayerPrefs.GetInt("gd1", 0);
        HM.cGet[9] = EncryptedPlayerPrefs.GetInt("gd2", 0);
        HM.cGet[10] = EncryptedPlayerPrefs.GetInt("gd3", 0);
        HM.cGet[11] = EncryptedPlayerPrefs.GetInt("gd4", 0);
        HM.cGet[12] = EncryptedPlayerPrefs.GetInt("gd5", 0);
        HM.cGet[13] = EncryptedPlayerPrefs.GetInt("gd6", 0);
        HM.cGet[14] = EncryptedPlayerPrefs.GetInt("gd7", 0);
        HM.cGet[15] = EncryptedPlayerPrefs.GetInt("gd8", 0);
    }

    IEnumerator GoHome()
    {
        // Both scene changes wait one second of scaled time after Start.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("home");
    }

    IEnumerator GoCartoon()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("cartoon");
    }

    void OnApplicationPause(bool pause)
    {

    }
}
