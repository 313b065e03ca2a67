/*
 * Runs a game menu scene with a main panel, a mode picker, a mission list and a weapon panel, and
 * public button handlers switch between them. Two private indices carry the player's choice from
 * those handlers into Update. counter holds the mode from 0 to 3, and levelcounter holds the
 * mission from 0 to 20. Every frame, Update repaints titles, highlights, locks and play buttons
 * from these indices and from PlayerPrefs keys such as "cash", "Level2" to "Level20" and three
 * countdown timers that it decrements in place. The chosen scene index ends up in the static
 * leveltoload, and several handlers call Java methods on the current Android activity.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour {

    public GameObject MainUI;
    public GameObject ModeUI;
    public GameObject LevelsUI;
    public GameObject settingsui;
    public GameObject gunsui;
    /// <summary>
    /// Scene index picked by the mode and mission handlers and rewritten by Update. As a static
    /// field it belongs to the class, not to this component, so its value is still there after the
    /// menu object is destroyed by a scene load.
    /// </summary>
    public static int leveltoload;
    public GameObject Loadlevelbtn;
    public static bool levelsMenu;
    public static bool isShowLoadingAd;

    public GameObject buttonSound;
    public Text FreeScore;
    public Text SurvivalTimer;

    public static MainMenuScript Instance = null;

    public GameObject scroll;
    public GameObject volume;

    /// <summary>
    /// Lock overlays for missions 2 to 20. Update hides each one as soon as its matching "LevelN"
    /// key in PlayerPrefs reads 1, and nothing in this class shows them again. Mission 1 has no
    /// lock because it has no unlock key.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    public GameObject lock14;
    public GameObject lock15;
    public GameObject lock16;
    public GameObject lock17;
    public GameObject lock18;
    public GameObject lock19;
    public GameObject lock20;
    public Text totalcash;
    /// <summary>
    /// Mission buttons indexed from 0, so buttons[n - 1] belongs to mission n. Update touches
    /// indices 0 to 19 on every frame, so the array needs at least 20 entries or Update throws an
    /// index exception.
    /// </summary>
    public GameObject[] buttons;
    public GameObject levelsunlockbutton;

    public GameObject set1;
    public GameObject set2;

    public Text moneyy;
    public GameObject cashpanel;
    public GameObject flare;

    public Text modedetails;
    public GameObject freebutton;
    public GameObject levelsbutton;
    public GameObject survivalbutton;
    /// <summary>
    /// Selected mode. 0 means none yet. 1 sets scene 2 and shows the best score from "FreeScore". 2
    /// hands the scene choice to the mission list. 3 sets scene 1 and shows the best time from
    /// "Timer". Free, Levels and Survival set it directly, modenext and modeback step it, and
    /// GunsBack reads it to choose which panel to return to.
    /// </summary>
    int counter;

    public Text modetitel;
    public Text modecash;
    public Text highscoretitle;
    public GameObject modetonext;
    public Text modefinalbuton;


    /// <summary>
    /// Selected mission. 0 means nothing is picked, and 1 to 20 are missions. The number handlers
    /// set it directly, and LevelCounternext and LevelCounterPrevious step it within 1 to 20.
    /// </summary>
    int levelcounter;
    public GameObject LevelPLaytButton;
    public Text levelname;
    public Text leveldetails;
    public Text leveltitle;
    public GameObject FG;
    public Text levelcash;
    public Text subleveltext;

    /// <summary>
    /// Guards the automatic jump to the mission list caused by GuiScript.nextbool so it fires once
    /// per Start. Because the field is static, it would keep its true value into the next load of
    /// this scene, which is why Start clears it.
    /// </summary>
    public static bool once;
    


    /// <summary>
    /// Latched to true while the settings or cash panel is open and "ADSUNLOCK" is not 1. It is
    /// cleared as soon as both panels are closed, so it can latch again on the next opening.
    /// </summary>
    bool twice;

    public static bool timerpref;
    public Text spintimer;
    public Text rewardedtimer;
    public Text statictimer;

    public Text spins;
    public Text statics;
    public Text rewardeds;

    public Button spin;
    public Button staticb;
    public Button rewarded;

    public GameObject freecashpanel;

    public GameObject CashReward_Panel;
    public GameObject SPinPanel;

    // Use this for initialization
    void Start()
    {
        // Restores normal time flow. Time.deltaTime is scaled by timeScale, so a scene that left
        // it at 0 would freeze every countdown in Update.
        Time.timeScale = 1;
        isShowLoadingAd = true;
        // Keeps the device display from dimming or locking while this menu and the game run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PlayerPrefs.SetInt("Active", 1);
        if (levelsMenu)
        {
            scroll.GetComponent<ScrollRect>().enabled = true;

        }

        // First-run setup. A missing int key reads as 0, so this block runs until "firsttimer" is
        // stored as 1. The three date strings come from DateTime.ToString(), so their format
        // follows the device's current culture.
        if (PlayerPrefs.GetInt("firsttimer") != 1)
        {
            PlayerPrefs.SetString("PlayDate", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("time", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("timeHr", System.DateTime.Now.ToString());
            // Countdowns in seconds, because Update subtracts Time.deltaTime. The static-reward
            // button becomes usable after 60 s spent in this menu and the rewarded one after 150
            // s. "spintimer" is not seeded, so it reads as the default 0 and only falls below
            // zero.
            PlayerPrefs.SetFloat("statictimer", 60);
            PlayerPrefs.SetFloat("rewardedtimer", 150);
            PlayerPrefs.SetInt("firsttimer", 1);

        }

        // Per-load selection state starts empty, with no mode and no mission. On the first frame
        // Update therefore shows the placeholder texts and hides the mode-next and mission play
        // buttons.
        twice = false;
        counter = 0;
       
        once = false;
        levelcounter = 0;
        // Update copies this scrollbar value into AudioListener.volume, so setting it to 1 here
        // restarts the game at full volume on every load of the menu.
        volume.GetComponent<Scrollbar>().value = 1;
        MainUI.SetActive(true);
        ModeUI.SetActive(false);
        LevelsUI.SetActive(false);
        // Shows the balance at once. Update rewrites the same three labels every frame, so a
        // change to "cash" made anywhere shows up without extra calls.
        totalcash.text = PlayerPrefs.GetInt("cash").ToString();
        modecash.text = PlayerPrefs.GetInt("cash").ToString();
        levelcash.text = PlayerPrefs.GetInt("cash").ToString();

    }
   
    // Update is called once per frame
    void Update()
    {
        totalcash.text = PlayerPrefs.GetInt("cash").ToString();
        modecash.text = PlayerPrefs.GetInt("cash").ToString();
        levelcash.text = PlayerPrefs.GetInt("cash").ToString();

        // The countdowns live in PlayerPrefs and tick only while this script updates, so time
        // spent in other scenes does not count. Nothing here stops them at zero. At 60 fps each
        // frame removes about 0.0167 s, so the 60 s timer needs about 3600 frames to reach 0 and
        // then keeps going negative.
        PlayerPrefs.SetFloat("spintimer", (PlayerPrefs.GetFloat("spintimer")) - Time.deltaTime);
        PlayerPrefs.SetFloat("statictimer", (PlayerPrefs.GetFloat("statictimer")) - Time.deltaTime);
        PlayerPrefs.SetFloat("rewardedtimer", (PlayerPrefs.GetFloat("rewardedtimer")) - Time.deltaTime);
        // F0 rounds to whole seconds, so a stored 59.6 shows as "60" and 0.4 shows as "0".
        statictimer.text = PlayerPrefs.GetFloat("statictimer").ToString("F0");
        rewardedtimer.text = PlayerPrefs.GetFloat("rewardedtimer").ToString("F0");

        // The spin button follows the DailyBonus.LetsSpin flag rather than the "spintimer" key.
        // Its countdown label and caption are hidden whenever spinning is allowed and shown
        // otherwise.
        if (DailyBonus.LetsSpin)
        {
            spin.interactable = true;
            spintimer.enabled = false;
            spins.enabled = false;

        }
        else
        {
            spin.interactable = false;
            spintimer.enabled = true;
            spins.enabled = true;
        }


        // A reward button becomes usable once its countdown is at or below 0, and its label pair
        // hides at the same moment. These blocks never reset a timer, so the button stays usable
        // until some other code writes a positive value back.
        if (PlayerPrefs.GetFloat("statictimer") <= 0)
        {
            staticb.interactable = true;
            statictimer.enabled = false;
            statics.enabled = false;

        }
        else
        {
            staticb.interactable = false;
            statictimer.enabled = true;
            statics.enabled = true;
        }

        if (PlayerPrefs.GetFloat("rewardedtimer") <= 0)
        {
            rewarded.interactable = true;
            rewardedtimer.enabled = false;
            rewardeds.enabled = false;

        }
        else
        {
            rewarded.interactable = false;
            rewardedtimer.enabled = true;
            rewardeds.enabled = true;
        }

        // While either panel stays open the latch keeps its value, so the inner check runs at most
        // once per opening. Closing both panels clears it.
        if (settingsui.activeInHierarchy || cashpanel.activeInHierarchy)
        {
            if (!twice)
            {
                if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
                {
                    twice = true;
                }
            }
        }
        else
        {
            twice = false;
        }

        // Mission 0 is the no-selection state. The play button is hidden and placeholder titles
        // are shown until a mission is picked.
        if (levelcounter == 0)
        {
            LevelPLaytButton.SetActive(false);
            levelname.text = "选择水平";
            leveldetails.text = "任务";
            leveltitle.text = "选择水平";
        }
        // Each mission block below follows one pattern. When selected, it paints its button with
        // the highlight colour (150, 26, 26) and fills the name, details, title and objective
        // labels. Otherwise its else branch paints the button white. Each block covers a single
        // index, so at most one button is highlighted, and levelcounter 0 leaves every button
        // white.
        if (levelcounter == 1)
        {
            // Mission 1 needs no unlock key, so its play button always shows and the scene index
            // is set to 3 on every frame while it is selected.
            buttons[0].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            leveltoload = 3;
            LevelPLaytButton.SetActive(true);
            levelname.text = "Mission 1";
            leveldetails.text = "我们收到情报说有恐怖分子计划袭击这座城市，我们已经确定了目标 , <color=red>  在他采取行动之前杀了他  </color>";
            leveltitle.text = "<color=red>恐怖分子</color> 攻击";
            subleveltext.text = "击败 <color=white> 恐怖分子  </color>";
        }
        else
        {
            buttons[0].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 2)
        {
            // Missions 2 to 20 show the play button only when their "LevelN" key is 1, and only
            // then rewrite leveltoload. A locked mission keeps whatever value its number handler
            // set. For example, two() sets 4 and levelcounter 2. With "Level2" at 1, this block
            // writes 4 again and shows the button. With the key unset, the button hides and 4
            // stays.
            if (PlayerPrefs.GetInt("Level2") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 4;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[1].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 2";
            leveldetails.text = "有一个老练的狙击手站在一幢大楼的楼顶，用他的武器恐吓他人, <color=red> 在他伤害别人之前干掉他  </color>";
            leveltitle.text = "<color=red>狙击手</color> 射击游戏";
            subleveltext.text = "击败 <color=white> 狙击手  </color>";
        }
        else
        {
            buttons[1].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 3)
        {
            if (PlayerPrefs.GetInt("Level3") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 5;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[2].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 3";
            leveldetails.text = "接到报案说一个女人在餐馆里捅了人，不要让她离开犯罪现场 , <color=red>  不惜一切代价阻止她  </color>";
            leveltitle.text = "<color=red>餐厅</color> 事件";
            subleveltext.text = "阻止 <color=white> 女人  </color>";
        }
        else
        {
            buttons[2].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 4)
        {
            if (PlayerPrefs.GetInt("Level4") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 6;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[3].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 4";
            leveldetails.text = "我们收到了一份报告，说有个人在夜间抢劫，我们已经帮你找到了罪犯，现在你要做的就是 <color=red> 毙了他  </color>";
            leveltitle.text = "选择 <color=red>武器</color>";
            subleveltext.text = "击败 <color=white> 强盗  </color>";
        }
        else
        {
            buttons[3].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 5)
        {
            if (PlayerPrefs.GetInt("Level5") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 7;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[4].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 5";
            leveldetails.text = "一个腐败的警察正在会见一个毒品贩子，为了卖给他毒品，在警察的突袭中被抓，它的时间 <color=red>  清理腐败的警察和毒贩  </color>";
            leveltitle.text = "<color=red>警察</color> 杀手";
            subleveltext.text = "击败 <color=white>  警察  </color>  和 <color=white> 毒贩</color>";
        }
        else
        {
            buttons[4].GetComponent<Image>().color = Color.white;
        }
        // Scene indices written by these blocks: missions 2 to 5 map to mission + 2, mission 6 to
        // 22, missions 7 to 10 to mission + 1, mission 11 to 23, and missions 12 to 20 to the same
        // number. For example, mission 9 loads scene 10 and mission 15 loads scene 15.
        if (levelcounter == 6)
        {
            if (PlayerPrefs.GetInt("Level6") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 22;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[5].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 6";
            leveldetails.text = "一个小偷骑着之前偷的自行车逃跑了， <color=red>  消灭小偷  </color> 这样自行车就可以还给它的主人了";
            leveltitle.text = "<color=red>盗窃</color>";
            subleveltext.text = "击败 <color=white>  小偷  </color>";
        }
        else
        {
            buttons[5].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 7)
        {
            if (PlayerPrefs.GetInt("Level7") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 8;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[6].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 7";
            leveldetails.text = "一辆车被偷，车主被劫为人质， <color=red>  小心杀死罪犯，确保人质安全  </color>";
            leveltitle.text = "<color=red>人质 </color>  情况";
            subleveltext.text = "消除 <color=white>  威胁  </color>";
        }
        else
        {
            buttons[6].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 8)
        {
            if (PlayerPrefs.GetInt("Level8") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 9;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[7].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 8";
            leveldetails.text = "你的位置已经被破坏，敌人正在向你的位置进发。 <color=red> 杀光他们  </color>";
            leveltitle.text = "生存";
            subleveltext.text = "<color=white> 生存  </color>  敌人的攻击";
        }
        else
        {
            buttons[7].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 9)
        {
            if (PlayerPrefs.GetInt("Level9") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 10;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[8].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 9";
            leveldetails.text = "3名男子试图闯入一家银行，但警报响了，他们想趁人不注意逃走<color=red>  把他们都杀了  </color> ";
            leveltitle.text = "<color=red>三倍</color> 亨特";
            subleveltext.text = "消灭 <color=white> 3名歹徒  </color>";
        }
        else
        {
            buttons[8].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 10)
        {
            if (PlayerPrefs.GetInt("Level10") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 11;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[9].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 10";
            leveldetails.text = "两个警察在保护一个罪犯，你的任务是<color=red>  首先消灭罪犯，然后杀了警察  </color>";
            leveltitle.text = "<color=red>警察</color>  亨特";
            subleveltext.text = "消灭 <color=white>  警察  </color>  和 <color=white>  罪犯  </color>";
        }
        else
        {
            buttons[9].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 11)
        {
            if (PlayerPrefs.GetInt("Level11") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 23;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[10].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 11";
            leveldetails.text = "一个女人带着一大笔钱离开了银行，她被一个骑自行车的男人尾随，<color=red>  保护她，杀了那个人  </color>";
            leveltitle.text = "保护器";
            subleveltext.text = "保护  <color=white>  女人  </color>";
        }
        else
        {
            buttons[10].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 12)
        {
            if (PlayerPrefs.GetInt("Level12") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 12;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[11].GetComponent<Image>().color = new Color32(150, 26, 26, 255);

            levelname.text = "Mission 12";
            leveldetails.text = "车里的两兄弟是城里最大的毒贩。他们正在去开会的路上， <color=red>  把它们都消掉  </color> ";
            leveltitle.text = "清理 <color=red> 毒贩</color>";
            subleveltext.text = "杀了他们俩  <color=white>  目标  </color>";
        }
        else
        {
            buttons[11].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 13)
        {
            if (PlayerPrefs.GetInt("Level13") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 13;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[12].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 13";
            leveldetails.text = "有三个人抢了银行，现在还在逃。你必须  <color=red> 消除它们   </color>  在他们到达他们的  <color=red>  逃跑的车辆  </color>";
            leveltitle.text = "<color=red>银行</color> 工作";
            subleveltext.text = "消灭  <color=white>  三个强盗  </color>";
        }
        else
        {
            buttons[12].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 14)
        {
            if (PlayerPrefs.GetInt("Level14") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 14;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[13].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 14";
            leveldetails.text = "有人向当地暴徒透露了你的位置。他们会想杀了你 <color=red>  在攻击  </color>  援助马上就到";
            leveltitle.text = "生存";
            subleveltext.text = "消灭  <color=white>  攻击者  </color>";
        }
        else
        {
            buttons[13].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 15)
        {
            if (PlayerPrefs.GetInt("Level15") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 15;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[14].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 15";
            leveldetails.text = "有一个大毒枭从城里出来，他坐在他的大篷车的中间， <color=red>  消除他  </color>  让你的城市摆脱他的毒品";
            leveltitle.text = "药物";
            subleveltext.text = "消灭  <color=white>  毒贩  </color>";
        }
        else
        {
            buttons[14].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 16)
        {
            if (PlayerPrefs.GetInt("Level16") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 16;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[15].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 16";
            leveldetails.text = "有人看见几个卫兵守卫着一个仓库，那里肯定有什么违法的事情。 <color=red>  消除了警卫   </color>";
            leveltitle.text = "<color=red>货 </color> 房子";
            subleveltext.text = "消灭  <color=white>  警卫  </color>";
        }
        else
        {
            buttons[15].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 17)
        {
            if (PlayerPrefs.GetInt("Level17") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 17;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[16].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 17";
            leveldetails.text = "我们得到情报，一个著名的职业杀手要来镇上开会，他会在 <color=red>  防弹汽车 </color>  所以不要试图  <color=red>  杀了他  </color>  直到他从车里出来。 ";
            leveltitle.text = "希特曼";
            subleveltext.text = "消灭  <color=white>  希特曼  </color>";
        }
        else
        {
            buttons[16].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 18)
        {
            if (PlayerPrefs.GetInt("Level18") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 18;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[17].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 18";
            leveldetails.text = "援军已经到达你之前清理过的仓库。这一次敌人更多，确保  <color=red>  把它们都去掉   </color> ";
            leveltitle.text = "增援部队";
            subleveltext.text = "消灭  <color=white>  狙击手  </color>";
        }
        else
        {
            buttons[17].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 19)
        {
            if (PlayerPrefs.GetInt("Level19") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 19;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[18].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 19";
            leveldetails.text = "我们的情报显示  <color=red>  仓库 </color>  是恐怖分子的聚集地，一定要去吗  <color=red>  谁出来就杀了谁  </color>  of  there";
            leveltitle.text = "没有  <color=red> 道路 </color>  出";
            subleveltext.text = "消灭 <color=white> 恐怖分子  </color>";
        }
        else
        {
            buttons[18].GetComponent<Image>().color = Color.white;
        }
        if (levelcounter == 20)
        {
            if (PlayerPrefs.GetInt("Level20") == 1)
            {
                LevelPLaytButton.SetActive(true);
                leveltoload = 20;
            }
            else
            {
                LevelPLaytButton.SetActive(false);
            }
            buttons[19].GetComponent<Image>().color = new Color32(150, 26, 26, 255);
            levelname.text = "Mission 20";
            leveldetails.text = "最后的 <color=red> 恐怖分子  </color> 正试图逃命，让他知道 <color=red> 是不是没有人能逃脱你  </color>";
            leveltitle.text = "最后一个 <color=red>罢工</color>";
            subleveltext.text = "杀过去 <color=white> 恐怖分子  </color>";
        }
        else
        {
            buttons[19].GetComponent<Image>().color = Color.white;
        }

        // With no mode chosen, the next button and the score caption are hidden. Any mode from 1
        // to 3 shows the next button.
        if (counter == 0)
        {
            modedetails.text = "选择 <color=green>模式</color>";
            highscoretitle.enabled = false;
            modetonext.SetActive(false);
        }
        else
        {
            modetonext.SetActive(true);
        }
        // Modes 1 and 3 write leveltoload on every frame after the mission blocks above. While one
        // of them is selected, it therefore replaces any index a mission handler or mission block
        // set. Mode 2 leaves the index to the mission blocks.
        if (counter == 1)
        {
            leveltoload = 2;
            modetitel.text = "免费模式";
            modedetails.text = "<color=red>时间有限 </color>, 在指定的时间内赚取尽可能多的现金!!!";
            FreeScore.enabled = true;
            freebutton.GetComponent<Image>().color = new Color32(100, 255, 255, 255);
            highscoretitle.enabled = true;
            // Reads the stored best score, which is 0 when the key has never been written.
            FreeScore.text = PlayerPrefs.GetInt("FreeScore").ToString();
            highscoretitle.text = "最高分";
            modefinalbuton.text = "下一步";
        }
        else
        {
            FreeScore.enabled = false;
            freebutton.GetComponent<Image>().color = Color.white;
        }
        // Mode 2 hides both score elements and only highlights its button. The actual scene choice
        // happens in the mission list.
        if (counter == 2)
        {
            
            modetitel.text = "合同";
            modedetails.text = "作为专业人士开始你的职业生涯  <color=red> 狙击手杀手</color> !!!";
            FreeScore.enabled = false;
            levelsbutton.GetComponent<Image>().color = new Color32(100, 255, 255, 255);
            highscoretitle.enabled = false;
            modefinalbuton.text = "下一步";
        }
        else
        {
            levelsbutton.GetComponent<Image>().color = Color.white;

        }
        if (counter == 3)
        {
            leveltoload = 1;
            modetitel.text = "生存";
            modedetails.text = "<color=red> 没有时间限制 </color>, 尽可能长时间的生存,消灭敌人!!!";
            FreeScore.enabled = true;
            survivalbutton.GetComponent<Image>().color = new Color32(100, 255, 255, 255);
            highscoretitle.enabled = true;
            // The custom numeric format rounds the stored "Timer" float to whole seconds and
            // appends the literal text after the digit placeholder, so 42.7 becomes "43" followed
            // by that suffix.
            SurvivalTimer.text = PlayerPrefs.GetFloat("Timer").ToString("0  秒");
            highscoretitle.text = "最大存活时间";
            modefinalbuton.text = "下一步";
        }
        else
        {
            survivalbutton.GetComponent<Image>().color = Color.white;
        }

       


        // Unity's object truth test skips the flare when it is unassigned or destroyed. set1 and
        // set2 below have no such check and must be assigned.
        if (flare)
        {
            flare.transform.Rotate(0, 0, 2.5f);
        }
        // "cash" is an int, so F0 only formats it as a plain whole number, for example 1500 as
        // "1500".
        moneyy.text = PlayerPrefs.GetInt("cash").ToString("F0");
        // Spins the two decorations 2 degrees per frame in opposite directions, so their speed
        // scales with frame rate: about 120 degrees per second at 60 fps.
        set1.transform.Rotate(0, 0, 2);
        set2.transform.Rotate(0, 0, -2);

        // Once "UNLOCKLEVELS" reads 1, the unlock button is hidden, and this class never
        // reactivates it.
        if (PlayerPrefs.GetInt("UNLOCKLEVELS") == 1)
        {
            levelsunlockbutton.SetActive(false);

        }

        // The scrollbar's 0 to 1 value drives the global listener volume every frame, so dragging
        // it halfway gives 0.5.
        AudioListener.volume = volume.GetComponent<Scrollbar>().value;

        if (levelsMenu)
        {
            scroll.GetComponent<ScrollRect>().enabled = true;

        }
        else if (!levelsMenu)
        {
            scroll.GetComponent<ScrollRect>().enabled = true;

        }

        

        // When GuiScript.nextbool is set, the mission list and its foreground open once per load
        // of this scene. once then stays true so the player can still leave the list without being
        // pulled back each frame.
        if (GuiScript.nextbool)
        {
            if (!once)
            {
                
                FG.SetActive(true);
                MainUI.SetActive(false);
                LevelsUI.SetActive(true);

                once = true;
            }

        }

        // Unlock keys are read on every frame, so a key written while the menu is open hides its
        // lock overlay on the next frame.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            lock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            lock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            lock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            lock5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            lock6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            lock7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            lock8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            lock9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            lock10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            lock11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            lock12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            lock13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            lock14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            lock15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level16") == 1)
        {
            lock16.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level17") == 1)
        {
            lock17.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level18") == 1)
        {
            lock18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level19") == 1)
        {
            lock19.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level20") == 1)
        {
            lock20.SetActive(false);
        }
    }

    /// <summary>
    /// Skips the mode panel and opens the mission list with its foreground. It hides the load
    /// button until a mission is picked, then calls Move on the Android activity.
    /// </summary>
    public void Play()
    {
        Debug.Log("开始游戏");
        MainUI.SetActive(false);
        FG.SetActive(true);
        ModeUI.SetActive(false);
        LevelsUI.SetActive(true);
        Loadlevelbtn.SetActive(false);
        // Reaches the running Android activity through Unity's Java bridge and invokes its Java
        // method Move with no arguments. The using blocks dispose of the Java references once the
        // call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }
    }
    /// <summary>
    /// Selects mode 1 without a click sound. Update then fills in its title, details and best score
    /// on the next frame.
    /// </summary>
    public void Free()
    {
        leveltoload = 2;
        counter = 1;
    }
    /// <summary>
    /// Opens the settings panel over the menu. While it is open, Update latches twice.
    /// </summary>
    public void Settings()
    {
        Debug.Log("设置");
        buttonSound.GetComponent<AudioSource>().Play();
        settingsui.SetActive(true);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }

    }

    /// <summary>
    /// Closes settings only. The twice latch clears on the next frame unless the cash panel is also
    /// open.
    /// </summary>
    public void Backtomain()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        settingsui.SetActive(false);
    }
    /// <summary>
    /// Selects mode 3 and sets scene 1. Update keeps writing 1 while the mode stays selected.
    /// </summary>
    public void Survival()
    {
        leveltoload = 1;
        counter = 3;
        buttonSound.GetComponent<AudioSource>().Play();

    }
    /// <summary>
    /// Selects mode 2 but leaves leveltoload unchanged. The mission list supplies the index later.
    /// </summary>
    public void Levels()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        counter = 2;
    }
    /// <summary>
    /// Mission 1 has no unlock key, so the load button is shown without a check.
    /// </summary>
    public void one()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 3;
        levelcounter = 1;
        Loadlevelbtn.SetActive(true);
    }
    /// <summary>
    /// The number handlers two to twenty share one shape. Each sets a scene index and levelcounter,
    /// then shows the load button only if the matching "LevelN" key is 1. Update repaints the
    /// mission details on the next frame and, for an unlocked mission, writes its own scene index.
    /// </summary>
    public void two()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 4;
        levelcounter = 2;
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void three()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 5;
        levelcounter = 3;
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void four()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 6;
        levelcounter = 4;
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void five()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 7;
        levelcounter = 5;
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void six()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 8;
        levelcounter = 6;
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void seven()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 9;
        levelcounter = 7;
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void eight()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 10;
        levelcounter = 8;
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void nine()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 11;
        levelcounter = 9;
        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void ten()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 12;
        levelcounter = 10;
        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void eleven()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 13;
        levelcounter = 11;
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void twelve()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 14;
        levelcounter = 12;
        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void thirteen()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 15;
        levelcounter = 13;
        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void fourteen()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 16;
        levelcounter = 14;
        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void fifteen()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 17;
        levelcounter = 15;
        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void sixteen()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 18;
        levelcounter = 16;
        if (PlayerPrefs.GetInt("Level16") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void seventeen()
    {

       
        
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 19;
        levelcounter = 17;
        if (PlayerPrefs.GetInt("Level17") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void eighten()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 20;
        levelcounter = 18;
        if (PlayerPrefs.GetInt("Level18") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void ninteen()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 22;
        levelcounter = 19;
        if (PlayerPrefs.GetInt("Level19") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }
    public void twenty()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        leveltoload = 23;
        levelcounter = 20;
        if (PlayerPrefs.GetInt("Level20") == 1)
        {
            Loadlevelbtn.SetActive(true);
        }
        else
        {
            Loadlevelbtn.SetActive(false);
        }
    }

    /// <summary>
    /// Returns to the main panel but keeps counter and levelcounter, so the previous mode and
    /// mission are still selected when the player comes back.
    /// </summary>
    public void BackToMain()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        ModeUI.SetActive(false);
        LevelsUI.SetActive(false);
        MainUI.SetActive(true);
    }

    /// <summary>
    /// Moves from the mode or mission choice to the weapon panel. It hides the foreground, plays no
    /// click sound, and calls Move on the Android activity.
    /// </summary>
    public void MainPLayButton()
    {

        FG.SetActive(false);
        gunsui.SetActive(true);
        Debug.Log("下一步");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }

    }

    /// <summary>
    /// Swaps the weapon panel back to the mission list, leaving the foreground in whatever state it
    /// had.
    /// </summary>
    public void backtolevels()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        gunsui.SetActive(false);
        LevelsUI.SetActive(true);
    }

    /// <summary>
    /// Closes the mission list and its foreground and shows the main panel. The mode panel is not
    /// reopened.
    /// </summary>
    public void backtomode()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        FG.SetActive(false);
        LevelsUI.SetActive(false);
        MainUI.SetActive(true);
        Debug.Log("返回");
    }

    /// <summary>
    /// Opens the cash panel. While it is open, Update latches twice unless "ADSUNLOCK" is 1.
    /// </summary>
    public void shop()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        cashpanel.SetActive(true);
    }

    /// <summary>
    /// Steps the mode forward and stops at 3. From 0 the first press selects mode 1, 2 goes to 3,
    /// and 3 stays 3. Update then applies the matching scene index.
    /// </summary>
    public void modenext()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        if (counter == 3) { counter = 3; }
        else { counter += 1; }

    }
    /// <summary>
    /// Stops at 1, so the "no mode" state 0 cannot be reached again from here, and stays at 0
    /// while no mode is chosen.
    /// </summary>
    public void modeback()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        if (counter == 1) { counter = 1; }
        else if (counter > 1) { counter -= 1; }

    }
    /// <summary>
    /// Only logs and calls Move on the Android activity. counter and leveltoload are left
    /// unchanged.
    /// </summary>
    public void ModeNext()
    {
        Debug.Log("下一关");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }
    }
    /// <summary>
    /// Stops at 20, and from 0 the first press selects mission 1. It does not touch leveltoload or
    /// Loadlevelbtn. Update sets the index and the play button for unlocked missions on the next
    /// frame.
    /// </summary>
    public void LevelCounternext()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        if (levelcounter == 20) { levelcounter = 20; }
        else { levelcounter += 1; }
    }
    /// <summary>
    /// Stops at 1. At 0 neither branch runs, so the no-selection state stays in place.
    /// </summary>
    public void LevelCounterPrevious()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        if (levelcounter == 1) { levelcounter = 1; }
        else if (levelcounter > 1) { levelcounter -= 1; }
    }

    /// <summary>
    /// Closes the mode panel and shows the main panel. The chosen mode is kept.
    /// </summary>
    public void Backfrommode()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        ModeUI.SetActive(false);
        MainUI.SetActive(true);
    }

    /// <summary>
    /// Returns from the weapon panel to where the choice was made. Modes 1 and 3 are picked on the
    /// mode panel, so that panel reopens. Modes 0 and 2 reopen the mission list with its
    /// foreground. Either way it ends by calling Move on the Android activity.
    /// </summary>
    public void GunsBack()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        if (counter == 1 || counter == 3)
        {
            gunsui.SetActive(false);
            ModeUI.SetActive(true);
        }
        else
        {
            FG.SetActive(true);
            gunsui.SetActive(false);
            LevelsUI.SetActive(true);
        }
        Debug.Log("返回");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }
    }


    /// <summary>
    /// Logs the listener volume and the scrollbar value on every physics step, so both appear in
    /// the console at the fixed timestep rate, independent of frame rate.
    /// </summary>
    void FixedUpdate()
    {
        Debug.Log(AudioListener.volume);
        Debug.Log(volume.GetComponent<Scrollbar>().value);
    }
    /// <summary>
    /// Opens the free cash panel. backfromfree closes it again.
    /// </summary>
    public void freepanel()
    {
        buttonSound.GetComponent<AudioSource>().Play();

        freecashpanel.SetActive(true);

    }

    public void backfromfree()
    {
        buttonSound.GetComponent<AudioSource>().Play();

        freecashpanel.SetActive(false);
    }

    /// <summary>
    /// Hides the spin panel first if it is showing, then the cash reward panel. A single exit press
    /// leaves both closed, whichever route opened the reward.
    /// </summary>
    public void CashRewardExit()
    {
        buttonSound.GetComponent<AudioSource>().Play();

        if (SPinPanel.activeInHierarchy)
        {
            SPinPanel.SetActive(false);
        }
        CashReward_Panel.SetActive(false);
    }

    /// <summary>
    /// Hands quitting to the Android activity by calling its Java method Quit, after the click
    /// sound starts.
    /// </summary>
    public void QuitButton()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Quit");
            }
        }
    }
}
