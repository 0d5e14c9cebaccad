/*
 * Drives a skin-selection screen that steps through backgrounds (Nb, wrapping over MAXb 2) and
 * cats (Nc, wrapping over MAXc 16), treating an entry as owned when HM.bgGet or HM.cGet holds 1.
 * Arrow handlers update labels and buy widgets at once, then start BGN, which one frame later
 * toggles the background and music or spawns the cat prefab from C. A cat purchase runs Buyitem,
 * then the GetItem popup, then GetItemOKbt, which saves ownership and the reduced GM.Pscore
 * through EncryptedPlayerPrefs. btSelect saves the browsed pair and btHome restores the saved one,
 * and both rebuild background layers via LoadBG before the home scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class IBM : MonoBehaviour {

    public Text ldt;
	public Image ci, bi;
	public Text Ct, Bt;
	public Button BbuyB, CbuyB;
	public Text BbuyT, CbuyT;
	public Text Ptext;
	GameObject bgmusic;
	public GameObject newbgmusic;
	public Canvas quit;
	public Text skill;
	public GameObject[] bg;
	/// <summary>
	/// Indexed by Nb, so it needs MAXb entries; bprice below is indexed the same way.
	/// </summary>
	private string[] bname = { "풀숲 속에서", "밤하늘 아래" };
	private int[] bprice = new int[2];

	private int Nb = 0;      //배경 넘버
	private int MAXb = 2; //배경 최대값
	public static bool isBgBtClick; //배경버튼 클릭여부

	/// <summary>
	/// Prefabs indexed by Nc; BGN spawns C[Nc], so it needs MAXc entries, like cname and cprice.
	/// </summary>
	public GameObject[] C;
	private string[] cname = { "까미", "치즈", "고드미", "턱시냥", "아메메", "아비", "샤밍", "러블리", "젬마","티샤","봉구","쪼니","라떼","모카","루나","루디" };
	/// <summary>
	/// Indices 0 and 1 cost 0, matching the two cats that LM.GetData treats as owned when nothing
	/// is saved.
	/// </summary>
	private int[] cprice = { 0, 0, 30, 30, 100, 100, 100, 100, 300, 300, 300, 300, 300, 300, 300, 300 }; //가격
	private int Nc = 0;      //고양이 넘버
	private int MAXc = 16; //고양이 최대값
	public static bool isCatBtClick;//고양이버튼 클릭여부

    public GameObject nabieff;
	GameObject Nobg;
	GameObject Nocat;

    //itemget
    public Text getitemtext;
	public Text getitemfailtext;
	public Canvas GetItem;
    public Canvas GetItemFail;
    public Canvas saveItemFail2;

    UnityEngine.Object[] BGrsc;
    bool Nb_music_bthome;
    // Use this for initialization
    void Start () {
        Nc = HM.nowCat;
        Nb = HM.nowBg;
        Ptext.text = GM.Pscore + " NB";

        bgmusic = GameObject.FindGameObjectWithTag("BGMUSIC");

        Bt.text = bname[Nb];
        Ct.text = cname[Nc];
        bg[Nb].SetActive(true);
        ldt.gameObject.SetActive(false);
        GetItem.gameObject.SetActive(false);
        GetItemFail.gameObject.SetActive(false);
        saveItemFail2.gameObject.SetActive(false);

        skilltext(Nc);
    }

    private void Update()
    {
        // Android back key only: timeScale 0 freezes scaled time and shows the quit popup until
        // quitcl sets it back to 1.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0; //(되돌릴 경우 = 1) Pause
            quit.gameObject.SetActive(true);//팝업
        }
    }

    public void quitok()
    {
        Application.Quit();
    }
    public void quitcl()
    {
        Time.timeScale = 1; //(되돌릴 경우 = 1) Pause
        quit.gameObject.SetActive(false);
    }

    public void btR()
	{
		// Wraps forward: Nb 1 becomes 2, which reaches MAXb and resets to 0.
		Nb += 1;
		if (Nb >= MAXb)
		{
			Nb = 0; 
		}

		isBgBtClick = true;
		bgmusic = GameObject.FindGameObjectWithTag("BGMUSIC");

		if (HM.bgGet[Nb] == 1)
		{
			Bt.text = bname[Nb];
			bi.gameObject.SetActive(true);
			Bt.gameObject.SetActive(true);
			BbuyB.gameObject.SetActive(false);
			BbuyT.gameObject.SetActive(false);
		}
		else
		{
			BbuyT.text = bprice[Nb] + " NB";
			bi.gameObject.SetActive(false);
			Bt.gameObject.SetActive(false);
			BbuyB.gameObject.SetActive(true);
			BbuyT.gameObject.SetActive(true);
		}

		// The current music is destroyed now, while BGN(1) waits a frame before toggling bg and
		// spawning new music through newmusic.
		StartCoroutine(BGN(1));
		Destroy(bgmusic);
	}

	public void btL()
	{
		Nb -= 1;
		if (Nb < 0)
		{
			Nb = MAXb - 1;
		}

		isBgBtClick = true;
		bgmusic = GameObject.FindGameObjectWithTag("BGMUSIC");

		if (HM.bgGet[Nb] == 1)
		{
			Bt.text = bname[Nb];
			bi.gameObject.SetActive(true);
			Bt.gameObject.SetActive(true);
			BbuyB.gameObject.SetActive(false);
			BbuyT.gameObject.SetActive(false);
		}
		else
		{
			BbuyT.text = bprice[Nb] + " NB";
			bi.gameObject.SetActive(false);
			Bt.gameObject.SetActive(false);
			BbuyB.gameObject.SetActive(true);
			BbuyT.gameObject.SetActive(true);
		}
		Bt.text = bname[Nb];
		
		StartCoroutine(BGN(1));
		Destroy(bgmusic);
	}

	public void CbtR()
	{
		Nc += 1;
		if (Nc >= MAXc)
		{
			Nc = 0; 
		}

		isCatBtClick = true;
		// Unlike backgrounds, the cat image ci stays visible when unowned; only the name gives way
		// to the price and buy button.
		if (HM.cGet[Nc] == 1)
		{
			Ct.text = cname[Nc];
			ci.gameObject.SetActive(true);
			Ct.gameObject.SetActive(true);
			CbuyB.gameObject.SetActive(false);
			CbuyT.gameObject.SetActive(false);
		}
		else
		{
			CbuyT.text = cprice[Nc] + " NB";
			ci.gameObject.SetActive(true);
			Ct.gameObject.SetActive(false);
			CbuyB.gameObject.SetActive(true);
			CbuyT.gameObject.SetActive(true);
		}
        skilltext(Nc);
		Ct.text = cname[Nc];

		StartCoroutine(BGN(2));
	}

	public void CbtL()
	{
		// Wraps backward: Nc 0 becomes -1 and resets to MAXc - 1 = 15.
		Nc -= 1;
		if (Nc < 0)
		{
			Nc = MAXc - 1;
		}

		isCatBtClick = true;

		if (HM.cGet[Nc] == 1)
		{
			Ct.text = cname[Nc];
			ci.gameObject.SetActive(true);
			Ct.gameObject.SetActive(true);
			CbuyB.gameObject.SetActive(false);
			CbuyT.gameObject.SetActive(false);
		}
		else
		{
			CbuyT.text = cprice[Nc] + " NB";
			ci.gameObject.SetActive(true);
			Ct.gameObject.SetActive(false);
			CbuyB.gameObject.SetActive(true);
			CbuyT.gameObject.SetActive(true);
		}
        skilltext(Nc);
        Ct.text = cname[Nc];

		StartCoroutine(BGN(2));
	}

    /// <summary>
    /// Nb 0 loads all assets of Resources folder bg1 and Nb 1 loads folder bg2, setting
    /// HMmusic.bgmN to Nb + 1, the same mapping newmusic uses.
    /// </summary>
    void LoadBG()
    {
        if (Nb == 0)
        {
            BGrsc = Resources.LoadAll("bg1");
            HMmusic.bgmN = 1;
        }
        else if (Nb == 1)
        {
            BGrsc = Resources.LoadAll("bg2");
            HMmusic.bgmN = 2;
        }

        // Fields are taken by position 0 to 5 of the loaded array, so the folder needs at least
        // six assets or indexing throws; a non-GameObject asset becomes null through the as cast.
        HM.BGsky = BGrsc[0] as GameObject;
        HM.BGcloud = BGrsc[1] as GameObject;
        HM.BGforest1 = BGrsc[2] as GameObject;
        HM.BGforest2 = BGrsc[3] as GameObject;
        HM.BGground = BGrsc[4] as GameObject;
        HM.BGbuilding = BGrsc[5] as GameObject;
    }

	public void btSelect()
	{
        if (HM.bgGet[Nb] == 0|| HM.cGet[Nc] == 0)
        {
            
            saveItemFail2.gameObject.SetActive(true);
        }
        else
        {
            ldt.gameObject.SetActive(true);
            LoadBG();
            Instantiate(HM.BGsky, new Vector2(-1.5f, 4), Quaternion.identity);
            Instantiate(HM.BGcloud, new Vector2(-1.5f, 4), Quaternion.identity);
            Instantiate(HM.BGforest1, new Vector2(-1.5f, 4), Quaternion.identity);
            Instantiate(HM.BGforest2, new Vector2(-1.5f, 4), Quaternion.identity);
            Instantiate(HM.BGground, new Vector2(-1.5f, 4), Quaternion.identity);

            // Stored under nb and nc, the keys LM.GetData reads back into HM.nowBg and HM.nowCat
            // at startup.
            HM.nowBg = Nb;
            EncryptedPlayerPrefs.SetInt("nb", Nb);
            HM.nowCat = Nc;
            EncryptedPlayerPrefs.SetInt("nc", Nc);

            StartCoroutine(home());
        }
	}
    
	public void btHome()
	{
        // Discards browsing. Example: saved bg 0 and browsed bg 1, so the music is destroyed and
        // BGN(1) restarts it with bgmN 1 for bg 0.
        Nb_music_bthome = false;
        if (Nb != HM.nowBg)
        {
            Nb_music_bthome = true;
            bgmusic = GameObject.FindGameObjectWithTag("BGMUSIC");
            Destroy(bgmusic);
        }

		isBgBtClick = false;

        // Reset before the coroutines run a frame later, so BGN(1), BGN(3) and LoadBG all use the
        // saved indices.
        Nb = HM.nowBg;
		Nc = HM.nowCat;
		isCatBtClick = true;

        if (Nb_music_bthome)
        {
            StartCoroutine(BGN(1));
        }
        // BGN(3) spawns the saved cat and starts home(), which yields once more, so the scene
        // loads about two frames after this call.
        StartCoroutine(BGN(3));

        LoadBG();
        Instantiate(HM.BGsky, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(HM.BGcloud, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(HM.BGforest1, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(HM.BGforest2, new Vector2(-1.5f, 4), Quaternion.identity);
        Instantiate(HM.BGground, new Vector2(-1.5f, 4), Quaternion.identity);
    }

    /// <summary>
    /// Mode 1 shows bg[Nb] and restarts music, mode 2 spawns the browsed cat, and mode 3 spawns the
    /// saved cat and goes home; any other value does nothing after the one-frame wait.
    /// </summary>
    IEnumerator BGN(int B)
	{
		yield return null;
		//배경 생성
		if (B == 1)
		{
			isBgBtClick = false;
			switch (Nb)
			{
				case 0:
					bg[0].SetActive(true);
					bg[1].SetActive(false);
                    newmusic(0);
                    break;
				case 1:
					bg[0].SetActive(false);
					bg[1].SetActive(true);
                    newmusic(1);
					break;
			}
		}//고양이 생성 (나가기 선택)
		else if (B == 2)
		{
			isCatBtClick = false;
            
            Instantiate(C[Nc], new Vector2(-1.799f, -2.785046f), Quaternion.identity);

			if (HM.cGet[Nc] != 1)
			{
				Nocat = GameObject.FindGameObjectWithTag("CAT");
				Nocat.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			}
		}//고양이 생성 (선택완료)
		else if (B == 3)
		{
			isCatBtClick = false;
			Instantiate(C[Nc], new Vector2(-1.799f, -2.785046f), Quaternion.identity);
            StartCoroutine(home());
		}
	}

    /// <summary>
    /// Maps n 0 to bgmN 1 and n 1 to bgmN 2; any other n keeps the previous bgmN but still spawns
    /// newbgmusic.
    /// </summary>
    void newmusic(int n)
    {
        switch (n)
        {
            case 0:
                HMmusic.bgmN = 1;
                break;
            case 1:
                HMmusic.bgmN = 2;
                break;
        }
        Instantiate(newbgmusic);
    }

    IEnumerator home()
	{
		yield return null;
		SceneManager.LoadScene("home");
	}

	public void Buyitem()
	{
        // Only opens a popup; nothing is bought until GetItemOKbt. Equal amounts count as
        // affordable. Example: cprice 30 with Pscore 12 shows a shortfall of 18.
        if (cprice[Nc] <= GM.Pscore)
        {
            getitemtext.text = cprice[Nc]+"NB로 스킨을 구매합니다.";
            GetItem.gameObject.SetActive(true);
        }
        else
        {
            getitemfailtext.text = (cprice[Nc] - GM.Pscore)+"NB가 모자라요.";
            GetItemFail.gameObject.SetActive(true);
        }
    }
	/// <summary>
	/// Index to save key: 0-3 use ks1-ks4, 4-7 use s1-s4, and 8-15 use gd1-gd8, the keys LM.GetData
	/// reads; any other n changes nothing.
	/// </summary>
	void catBuySave(int n)
	{
		switch (n)
		{
			case 0:
				EncryptedPlayerPrefs.SetInt("ks1", 1);
				HM.cGet[0] = 1;
				break;
			case 1:
				EncryptedPlayerPrefs.SetInt("ks2", 1);
				HM.cGet[1] = 1;
				break;
			case 2:
				EncryptedPlayerPrefs.SetInt("ks3", 1);
				HM.cGet[2] = 1;
				break;
			case 3:
				EncryptedPlayerPrefs.SetInt("ks4", 1);
				HM.cGet[3] = 1;
				break;
			case 4:
				EncryptedPlayerPrefs.SetInt("s1", 1);
				HM.cGet[4] = 1;
				break;
			case 5:
				EncryptedPlayerPrefs.SetInt("s2", 1);
				HM.cGet[5] = 1;
				break;
			case 6:
				EncryptedPlayerPrefs.SetInt("s3", 1);
				HM.cGet[6] = 1;
				break;
			case 7:
				EncryptedPlayerPrefs.SetInt("s4", 1);
				HM.cGet[7] = 1;
				break;
			case 8:
				EncryptedPlayerPrefs.SetInt("gd1", 1);
				HM.cGet[8] = 1;
				break;
			case 9:
				EncryptedPlayerPrefs.SetInt("gd2", 1);
				HM.cGet[9] = 1;
				break;
			case 10:
				EncryptedPlayerPrefs.SetInt("gd3", 1);
				HM.cGet[10] = 1;
				break;
			case 11:
				EncryptedPlayerPrefs.SetInt("gd4", 1);
				HM.cGet[11] = 1;
				break;
			case 12:
				EncryptedPlayerPrefs.SetInt("gd5", 1);
				HM.cGet[12] = 1;
				break;
			case 13:
				EncryptedPlayerPrefs.SetInt("gd6", 1);
				HM.cGet[13] = 1;
				break;
			case 14:
				EncryptedPlayerPrefs.SetInt("gd7", 1);
				HM.cGet[14] = 1;
				break;
			case 15:
				EncryptedPlayerPrefs.SetInt("gd8", 1);
				HM.cGet[15] = 1;
				break;
		}
	}

    /// <summary>
    /// Indices 8 to 15, the 300-priced cats, show the skill label; 0 to 7 hide it; other values
    /// leave it as it is.
    /// </summary>
    void skilltext(int n)
    {
        switch (n)
        {
            case 0:case 1:case 2:case 3: case 4: case 5:case 6:case 7:
                skill.gameObject.SetActive(false);
                break;
            case 8:case 9:case 10:case 11:case 12:case 13:case 14:case 15:
                skill.gameObject.SetActive(true);
                skill.text = "<능력>\n"+"3단 점프";
                break;
        }
    }

    /// <summary>
    /// Does not re-check the balance: in this class the GetItem popup is opened only by Buyitem,
    /// after cprice[Nc] &lt;= GM.Pscore passes.
    /// </summary>
    public void GetItemOKbt()
    {
        Instantiate(nabieff, new Vector2(-3.24f, -3.83f), Quaternion.identity);
        catBuySave(Nc);

        Nocat = GameObject.FindGameObjectWithTag("CAT");
        Nocat.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

        Ct.text = cname[Nc];
        ci.gameObject.SetActive(true);
        Ct.gameObject.SetActive(true);
        CbuyB.gameObject.SetActive(false);
        CbuyT.gameObject.SetActive(false);

        // The balance is saved under p, which LM.GetData loads into GM.Pscore; ownership was saved
        // just before by catBuySave.
        GM.Pscore -= cprice[Nc];
        Ptext.text = GM.Pscore + " NB";
        EncryptedPlayerPrefs.SetInt("p", GM.Pscore);

        GetItem.gameObject.SetActive(false);
    }

    public void saveItemFail2OKbt()
    {
        saveItemFail2.gameObject.SetActive(false);
    }

    public void GetItemFailCLbt()
    {
        GetItemFail.gameObject.SetActive(false);
    }

    public void GetItemCLbt()
    {
        GetItem.gameObject.SetActive(false);
    }

    void OnApplicationPause(bool pause)
    {

    }
}
