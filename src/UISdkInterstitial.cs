/*
 * Runs a three-page promotional carousel inside a pop-up panel that also has quit, stay and
 * more-games buttons. Each enable zeroes the clock, builds three review-count strings and starts
 * Init. After 0.1 s, Init loads slide textures from MoreGames and puts the strip on page 0. Every
 * frame, UpdateScroll advances a 9-second cycle that slides content between x = 892, 0 and -892,
 * sets the dot colours and the static _index. UpdateCurGamePage then shows that page's icon, title
 * and review text. Disabling resets _index and the clock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


public class UISdkInterstitial : MonoBehaviour
{
    [HideInInspector]
    public GameObject thisGame;

    [HideInInspector]
    public GameObject[] sprites;
    [HideInInspector]
    public GameObject[] dots;
    [HideInInspector]
    public GameObject iconObj;
    [HideInInspector]
    public GameObject btnDownload;
    [HideInInspector]
    public GameObject btnClose;
    [HideInInspector]
    public GameObject lable_gameName;
    [HideInInspector]
    public GameObject lable_pinglunNum;

    [HideInInspector]
    public bool isQuit = false;
    float timer;

    [HideInInspector]
    public GameObject[] bigPic;
    [HideInInspector]
    public string[] bigURL;

    //跑马
    public Transform content;
    /// <summary>
    /// Horizontal x of content: 892 shows page 0, 0 shows page 1, and -892 shows page 2.
    /// </summary>
    public float distance;
    Vector3 contentVec;
    /// <summary>
    /// Seconds into the current cycle; OnEnable and OnDisable reset it to 0, and so does every pass
    /// beyond 9 s.
    /// </summary>
    public float time;

    public Image dot1;
    public Image dot2;
    public Image dot3;

    public RawImage[] pop_image;

    public RawImage pop_icon;
    public Text pop_name;
    public Text pop_pinglun;

    /// <summary>
    /// Slide speed in local units per unscaled second, so one 892-unit move takes about 0.3 s.
    /// </summary>
    private float bounceFri = 3000f;

    /// <summary>
    /// One display string per page, indexed by _index 0–2.
    /// </summary>
    private string[] pinglunNum = new string[3];

    //小图片index，大图片也根据这个index来跟新
    public static int _index = 0;

    /// <summary>
    /// 单例 
    /// </summary>
    private static UISdkInterstitial _instance = null;
    /// <summary>
    /// Stays null until the first Start runs; if several instances exist, the last one to start is
    /// returned.
    /// </summary>
    public static UISdkInterstitial Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        // Set in Start, not when the panel is enabled, so the first OnEnable runs before Instance
        // is assigned.
        _instance = this;
        InvokeRepeating("UpdateCurBanner", 2, 2);
        InvokeRepeating("CheckDot", 0, 0.5f);
    }	

    void Update()
    {
        UpdateScroll();
    }

    private void UpdateCurBanner()
    {
    }
    void OnEnable()
    {
        //加载数据
        time = 0;
        // Built again on every enable, so the shown numbers change each time the panel opens.
        for (int i = 0; i < 3; i ++ )
        {
            pinglunNum[i] = GetPinglunNum();
        }
        // Runs as a coroutine so the texture copy waits 0.1 s while frames continue.
        StartCoroutine(Init());
    }

    void OnDisable() 
    {
        _index = 0;
        time = 0;
    }

    //更新现有的跑马
    public void UpdateScroll()
    {
        // Uses scaled deltaTime, so the schedule stops while Time.timeScale is 0, whereas the
        // slides move by unscaled time.
        time = time + Time.deltaTime;
        // From 3 s to 6 s the strip slides from 892 toward 0 and then holds. _index keeps the
        // value 1 after the slide ends, because nothing resets it here.
        if (time > 3 && distance > 0)
        {

            distance -= Time.unscaledDeltaTime * bounceFri;
            if (distance < 0)
            {
                distance = 0;
            }
            dot1.color = Color.white;
            dot2.color = Color.gray;
            dot3.color = Color.white;

            _index = 1;
        }
        // From 6 s to 9 s the strip slides on to -892 and stays clamped there on page 2.
        if (time > 6 && time < 9)
        {
            distance -= Time.unscaledDeltaTime * bounceFri;
            if (distance < -892)
            {
                distance = -892;
            }

            dot1.color = Color.white;
            dot2.color = Color.white;
            dot3.color = Color.gray;

            _index = 2;
        }
        // After 9 s the strip jumps back to 892 without animation, page 0 is selected, and the
        // cycle starts again.
        if (time > 9)
        {
            distance = 892;
            dot3.color = Color.white;
            dot2.color = Color.white;
            dot1.color = Color.gray;
            time = 0;

            _index = 0;
        }
        // Applied every frame, so until Init sets 892 the strip sits at whatever value distance
        // already had.
        contentVec = new Vector3(distance, 0, 0);
        content.localPosition = contentVec;

        // Refreshed every frame from the current _index.
        UpdateCurGamePage();
        
    }

    IEnumerator Init()
    {
        // While this waits, Update is already scrolling with the current distance and time.
        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < pop_image.Length; i ++ )
        {
            // Needs an entry in big_sprite for every pop_image slot.
            pop_image[i].texture = MoreGames.Instance.big_sprite[i];
        }
        // Puts the strip back on page 0; OnEnable has already zeroed time.
        distance = 892;
        _index = 0;
        contentVec = new Vector3(distance, 0, 0);
        content.localPosition = contentVec;
        dot1.color = Color.gray;
        dot2.color = Color.white;
        dot3.color = Color.white;
    }

    void UpdateCurGamePage()
    {
        //修改图标
        pop_icon.texture = MoreGames.Instance.GetBannerIconTexture(_index);
        pop_name.text = MoreGames.Instance.GetBannerTitle(_index);
        // _index only takes the values 0–2 here, which matches the three strings.
        pop_pinglun.text = pinglunNum[_index];
    }

    string GetPinglunNum()
    {
        // The integer Random.Range excludes its maximum, so num is 1000–4999. For example, 3047
        // gives one = 3 and two = 47, which prints as "(3,047)".
        int num = Random.Range(1000, 5000);

        int one = num / 1000;
        int two = num % 1000;
        return "(" + one + "," + two.ToString("000") + ")";
    }

    void CheckDot()
    {
    }
    
    public void OpenBigURL()
    {
        // Opens the link for the page now on screen.
        MoreGames.Instance.ClickSpecialUrl(_index);
    }

    /// <summary>
    /// 打开大图片对应的玩儿
    /// </summary>
    /// <param name="_obj"></param>
    private void OpenCurBannerUrl(GameObject _obj)
    {
        MoreGames.Instance.ClickSpecialUrl(_index);
    }

    /// <summary>
    /// 关闭插屏对话框
    /// </summary>
    public void QuitGame_BtnNo()
    {
        // Deactivating the panel triggers OnDisable, which rewinds the carousel to page 0.
        gameObject.SetActive(false);
    }

    public void QuitGame_BtnYes()
    {
        // Application.Quit ends the player; in the editor it has no effect.
        Application.Quit();
    }

    public void QuitGame_BtnMoreGame()
    {
        // Hands off to the SDK singleton to show its more-games view.
        CytarenSdk.Instance.OpenMoreGame();
    }

    public void OnBtnCloseClick(GameObject _obj)
    {
        // Same as QuitGame_BtnNo; _obj is not used.
        gameObject.SetActive(false);
    }

    //喜欢下载按钮：
    public void OnDownloadClick()
    {
    }
}
