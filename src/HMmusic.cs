/*
 * Plays background music persistently. One frame after Start it picks a clip by the static bgmN,
 * and it destroys itself as soon as MNM.SoundBgm turns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HMmusic : MonoBehaviour
{
    public AudioClip[] bgmc;
    public static int bgmN;
    private AudioSource bgms;

    public static bool instance = false;
    void Awake()
    {
        if (instance)
        {
            return;
        }
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        bgms = GetComponent<AudioSource>();
        StartCoroutine(bgmplay());
    }

    void Update()
    {
        // Checked every frame. MNM.btme1b1 creates a fresh copy when music is switched back on.
        if (!MNM.SoundBgm)
        {
            Destroy(gameObject);
        }
    }
    IEnumerator bgmplay()
    {
        // bgmN 1 plays bgmc[2] and bgmN 2 plays bgmc[1], so bgmc needs at least three clips. Any
        // other value plays nothing.
        yield return null;
        if (bgmN == 1)
        {
            bgms.clip = bgmc[2];
            bgms.Play();
        }
        else if (bgmN == 2)
        {
            bgms.clip = bgmc[1];
            bgms.Play();
        }
    }
}
