/*
 * Collects pickups for the cat. A "P" object adds 1 to GM.P and a "B" object adds 10. Each pickup
 * is destroyed, a score popup prefab appears at x = -1.4 and 1.2 above this object, and a
 * coroutine removes the popup 0.3 s later. The counter pp picks which "P" popup to show and resets
 * at game start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatPcrushCtl : MonoBehaviour
{
    private GameObject NB;
    private GameObject p;
    public GameObject NBpf;
    public GameObject[] ppf;
    /// <summary>
    /// Index into ppf for the next "P" popup, ranging from 0 to 9.
    /// </summary>
    private int pp;

    Transform target;
    private AudioSource GetP;
    // Start is called before the first frame update
    void Start()
    {
        target = GetComponent<Transform>();
        GetP = GetComponent<AudioSource>();

        pp = 0;
    }
    void Update()
    {
        if (!MNM.Soundeffect)
        {
            GetP.volume = 0f;
        }
        else
        {
            // Effects play at 0.9 rather than full volume when enabled.
            GetP.volume = 0.9f;
        }

        if (GM.isGameStart)
        {
            // Restarts the popup cycle whenever a game starts.
            pp = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "P")
        {
            GM.P++;
            Destroy(coll.gameObject);
            // Trace: pp 0 through 8 show ppf[0] to ppf[8] and increment. On the tenth pickup pp is
            // 9, so NBpf shows and pp returns to 0. This requires ppf to have at least nine
            // entries.
            if (pp > 8)
            {
                p = Instantiate(NBpf, new Vector2(-1.4f, target.position.y + 1.2f), Quaternion.identity);
                StartCoroutine(DestroyScore(p));
                pp = 0;
            }
            else
            {
                p = Instantiate(ppf[pp], new Vector2(-1.4f, target.position.y + 1.2f), Quaternion.identity);
                StartCoroutine(DestroyScore(p));
                pp++;
            }
            GetP.Play();
        }
        else if (coll.gameObject.tag == "B")
        {
            GetP.Play();
            // A "B" pickup is worth ten "P" pickups and always shows NBpf, without touching pp.
            GM.P += 10;
            Destroy(coll.gameObject);
            NB = Instantiate(NBpf, new Vector2(-1.4f, target.position.y + 1.2f), Quaternion.identity);
            StartCoroutine(DestroyScore(NB));
        }
    }
    /// <summary>
    /// Each popup gets its own coroutine, so overlapping popups each vanish 0.3 s after they
    /// appear.
    /// </summary>
    IEnumerator DestroyScore(GameObject score)
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(score);
    }
}
