/*
 * Fills a grid of more-games entries from MoreGames and passes clicks on them back to it. Start
 * calls InitUI, and InitPage then writes an icon, title and description into each of the first
 * MoreGames.count slots of allIconObj and hides the rest. Click handlers read the entry index from
 * the digits in the clicked object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISdkMoreGame : MonoBehaviour
{
    //第三版ui根节点
    public GameObject thisGame;
    //更多游戏右边
    public GameObject secondGame;
    /// <summary>
    /// banner 主页面跑马的ui
    /// </summary>
    public GameObject[] banners;
    /// <summary>
    /// 跑马灯pos
    /// </summary>
    public GameObject[] dots;
    /// <summary>
    /// 20个icon图对应的obj
    /// </summary>
    public GameObject[] allIconObj;

    float timer;
    //更多游戏的图片索引
    int _index;
    /// <summary>
    /// 初始化UI
    /// </summary>
    void InitUI()
    {
        InitPage();
    }

    void InitPage()
    {
        // If count is larger than allIconObj.Length, the extra entries are not shown; if it is 0,
        // every slot is hidden.
        int _length = MoreGames.count;
        for (int i = 0; i < allIconObj.Length; i++)
        {
            if (i < _length)
            {
                //间接填充i的数据
                GameObject tempObj = allIconObj[i];
                // Each slot needs children named Icon, Title and Des that carry a RawImage and
                // Text components.
                tempObj.transform.Find("Icon").GetComponent<RawImage>().texture = MoreGames.Instance.GetNormalIconTexture(i);
                //配置标题
                tempObj.transform.Find("Title").GetComponent<Text>().text = MoreGames.Instance.GetMoreGameTitle(i);
                //配置描述文字
                tempObj.transform.Find("Des").GetComponent<Text>().text = MoreGames.Instance.GetMoreGameDes(i);
            }
            else
            {
                allIconObj[i].SetActive(false);
            }
        }
    }

    void Start()
    {
        InvokeRepeating("UpdateBanner", 2, 2);
        InvokeRepeating("CheckDot", 0, 0.5f);
        InitUI();
    }	
   
    void Update()
    {
    }

    //点击下方按钮
    public void ClickIconURL(GameObject _obj)
    {
        // Everything after the fourth character must be an integer: a five-character name ending
        // in 7 gives index 7. Any other suffix makes int.Parse throw.
        int index = int.Parse(_obj.name.Substring(4));
        MoreGames.Instance.ClickUrl(index);
    }

    void UpdateBanner()
    {

    }

    void CheckDot()
    {
        
    }

    //点击banner中的图片
    void ClickBannerURL(GameObject obj)
    {
        // Same scheme with a six-character prefix before the index.
        int index = int.Parse(obj.name.Substring(6));
        MoreGames.Instance.ClickSpecialUrl(index);
    }
    
    public void OnBtnCloseClick()
    {
        // Closing is left to MoreGames.
        MoreGames.Instance.CloseMoreGames();
    }
}
