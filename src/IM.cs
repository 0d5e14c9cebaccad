/*
 * Runs a viewer scene that cycles seven cats by index catN, spawning a cmpf and catpf pair and
 * showing the matching name in both labels, over one fixed background set and a bobbing fly
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class IM : MonoBehaviour {

    public GameObject[] bgpf1;
	public GameObject[] catpf;
	public GameObject[] cmpf;
	public Text Cntxt1, Cntxt2;
	GameObject bg1,bg2, bg3, bg4, bg5;
	GameObject cat, cm, fly;
	private int catN;
	private int MAXcmpf;
	private string[] catNlist= {"노랑이", "네로", "샤밍", "얼룩냥", "백설이", "흐리냥", "블루냥" };
	public GameObject flypf;
	bool isMove;
	public GameObject shadowPrefab;
	/// <summary>
	/// Set on each arrow press and cleared when CreateC spawns; CreateC skips spawning while
	/// isItemCatCreate is true.
	/// </summary>
	public static bool isItemBtclick;
    public static bool isItemCatCreate;
    // Use this for initialization
    void Start () {
        Createbg(1);

        fly = Instantiate(flypf, new Vector2(1f, 2.2f), Quaternion.identity);

        MAXcmpf = 7;
        StartCoroutine(CreateC());
        Instantiate(shadowPrefab, new Vector2(-1.43f, -3.73f), Quaternion.identity);
        isItemBtclick = false;
        isItemCatCreate = false;
    }
	// Update is called once per frame
	void Update () {
		Movefly();
	}

	public void CRbt()
	{
		catN += 1;
		// catN 6 becomes 7, equal to MAXcmpf, so it wraps to 0.
		if (catN == MAXcmpf)
		{
			catN = 0;
		}
        isItemBtclick = true;
        StartCoroutine(CreateC());
    }

	public void CLbt()
	{
		catN -= 1;
		if (catN < 0)
		{
			catN = MAXcmpf-1;
		}
        isItemBtclick = true;
        StartCoroutine(CreateC());
    }

	IEnumerator CreateC()
    {
        // Spawning waits 0.1 seconds of scaled time after Start or after a press.
        yield return new WaitForSeconds(0.1f);
        if (!isItemCatCreate)
        {
            isItemBtclick = false;
            Instantiate(cmpf[catN]);
            Instantiate(catpf[catN]);
            Cntxt1.text = catNlist[catN];
            Cntxt2.text = catNlist[catN];
        }

	}

	void Createbg(int bg)
	{
		Destroy(bg1);
		Destroy(bg2);
		Destroy(bg3);
		Destroy(bg4);
		Destroy(bg5);
		
			// Only bg 1 is handled; its five layers come from bgpf1[0] to bgpf1[4].
			switch (bg)
			{
				case 1:
					bg1 = Instantiate(bgpf1[0], new Vector2(-1.5f, 3), Quaternion.identity);
					bg2 = Instantiate(bgpf1[1], new Vector2(-1.5f, 3), Quaternion.identity);
					bg3 = Instantiate(bgpf1[2], new Vector2(-1.5f, 3), Quaternion.identity);
					bg4 = Instantiate(bgpf1[3], new Vector2(-1.5f, 3), Quaternion.identity);
					bg5 = Instantiate(bgpf1[4], new Vector2(-1.5f, 3), Quaternion.identity);
					break;
			}

	}

	void Movefly()
	{
		// Hysteresis: above 2.3 the fly sinks at 0.4 per second, below 2.1 it rises at 0.3 per
		// second, and in between it keeps its direction.
		if (fly.transform.position.y > 2.3f)
			isMove = false;
		else if (fly.transform.position.y < 2.1f)
			isMove = true;

		if (isMove == false)
			fly.transform.Translate(Vector2.down * 0.4f * Time.deltaTime);
		else
			fly.transform.Translate(Vector2.up * 0.3f * Time.deltaTime);
	}

	public void btHome()
	{
		SceneManager.LoadScene("home");
	}
}
