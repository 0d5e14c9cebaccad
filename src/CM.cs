using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Intro scene manager.
/// </summary>
public class CM : MonoBehaviour
{
    public void btHome()
    {
        // LM skips the intro once FS is 1.
        EncryptedPlayerPrefs.SetInt("FS", 1);
        SceneManager.LoadScene("home");
    }
}
