/*
 * Runs the end-of-run result panel as a state machine advanced in Update. ActStart reports mission
 * progress, works out which score titles the best score has reached, and enters Act_Move, which
 * slides the panel to (0, 35). The run's play time is then fed into experience a tenth per frame;
 * on each level-up the machine idles until the level-up popup's OK calls CalcLevelUp.
 * Act_PopupWait may idle again for the mission-complete popup until PopupWaitContinue is called.
 * Act_BtnAppear grants titles or opens a purchase popup, then enables the Ready and Restart
 * buttons, and Reset slides the panel out to x = 1000.
 */
using System;
using UnityEngine;

public class ResultWindow : MonoBehaviour
{
    private enum Act
    {
        Act_None,
        Act_Move,
        Act_LevelUp,
        Act_PopupWait,
        Act_BtnAppear,
        Act_Reset,
    }
    public enum eResultText
    {
        eResultText_Distance,
        eResultText_MaxCombo,
        eResultText_LevelBonus,
        eResultText_MissionScore,
        eResultText_DestroyScore,
        eResultText_Car1,
        eResultText_Car2,
        eResultText_Car3,
        eResultText_HighScore,
        eResultText_FinalScore,
        eResultText_Gold,
        eResultText_PlayTime,
        eResultText_Level,
    }
    /// <summary>
    /// While Act_None, Update does nothing; besides Update, only ActStart, Reset, PopupWaitContinue
    /// and CalcLevelUp move it out of Act_None.
    /// </summary>
    Act state;

    public GameObject BackgroundUnder;
    public GameObject ObjResult;
    public SpriteText[] text;
    public SpriteText textLevel;
    /// <summary>
    /// Experience still to add, and the fixed amount added per frame (one tenth of the play time),
    /// so each fill takes about ten frames.
    /// </summary>
    float fExpValue;
    float fExpValueDivision;
    float fResetTime=1.0f;
    public UIProgressBar ExpBar;
    public UIButton BtnReady;
    public UIButton BtnRestart;
    public TitleListItem Title;
    public GameObject MaxTitle;
    public PackedSprite bestScore;
    public BuyCarPopup BuyCarPopup;
    public PackageBuy PackageBuyPopup;
    /// <summary>
    /// Count of titles the best score has reached, set by ActStart; Act_BtnAppear grants those from
    /// myTitle up to this count.
    /// </summary>
    int nRewardTitleCount;

	// Use this for initialization
	void Start () {
        // Buttons call OnClickReady and OnClickRestart by method name, shrink while pressed
        // through BtnInputDelegate, and stay disabled until Act_BtnAppear.
        BtnReady.scriptWithMethodToInvoke = this;
        BtnReady.methodToInvoke = "OnClickReady";
        BtnReady.SetInputDelegate(BtnInputDelegate);
        BtnReady.controlIsEnabled = false;

        BtnRestart.scriptWithMethodToInvoke = this;
        BtnRestart.methodToInvoke = "OnClickRestart";
        BtnRestart.SetInputDelegate(BtnInputDelegate);
        BtnRestart.controlIsEnabled = false;

        bestScore.gameObject.SetActiveRecursively(false);

        state = Act.Act_None;
        
	}
	
	// Update is called once per frame
	void Update () {
        if (state == Act.Act_None)
            return;

        if (state == Act.Act_Move)
        {
            // Lerping from the current position by deltaTime * 15 each frame eases the panel in;
            // the x < 0.1 snap test is met on arrival from positive x, where Reset leaves it.
            ObjResult.transform.localPosition = Vector3.Lerp(ObjResult.transform.localPosition, new Vector3(0, 35, 0), Time.deltaTime * 15.0f);
            if (PlayerData.instance.myInfo.level < DataManager.instance.DT_LvExp.Count)
            {
                if (ObjResult.transform.localPosition.x < 0.1f)
                {
                    ObjResult.transform.localPosition = new Vector3(0, 35, 0);
                    state = Act.Act_LevelUp;
                    // Unless tt_InGame[0] is set, play time is zeroed and this run grants no
                    // experience.
                    if (!PlayerData.instance.myInfo.tt_InGame[0])
                    {
                        SceneManager.instance.playTime = 0;
                    }
                    fExpValue = SceneManager.instance.playTime;
                    fExpValueDivision = fExpValue / 10;

                    Data_LvExp cur_lv = DataManager.instance.GetLvExp((int)PlayerData.instance.myInfo.level + 1);
                    ExpBar.Value = PlayerData.instance.myInfo.exp / cur_lv.Exp;
                }
            }
            else
            {
                // At the last level in DT_LvExp there is nothing to fill, so the level is shown,
                // the bar is filled and the machine moves on.
                SetText(eResultText.eResultText_Level, (int)PlayerData.instance.myInfo.level);
                ExpBar.Value = 1;
                if (ObjResult.transform.localPosition.x < 0.1f)
                    state = Act.Act_PopupWait;
            }
        }
        else if (state == Act.Act_LevelUp)
        {
            Data_LvExp cur_lv = DataManager.instance.GetLvExp((int)PlayerData.instance.myInfo.level + 1);
            PlayerData.instance.myInfo.exp += fExpValueDivision;
            fExpValue -= fExpValueDivision;
            if (PlayerData.instance.myInfo.exp >= cur_lv.Exp)
            {
                ExpBar.Value = 1;

                PopupWindow.Instance.LevelUp.Show();
                // The overshoot past the threshold goes back into fExpValue to be added again
                // after CalcLevelUp zeroes exp. Example: step 50, need 200, exp 180 becomes 230,
                // so fExpValue loses 50 and regains 30; on the next level exp becomes 50 and
                // fExpValue 30 - 50 = -20.
                fExpValue += PlayerData.instance.myInfo.exp - cur_lv.Exp;
                PopupWindow.Instance.LevelUp.onClickOK = CalcLevelUp;
                state = Act.Act_None;
            }
            else
            {
                ExpBar.Value = PlayerData.instance.myInfo.exp / cur_lv.Exp;
                if (fExpValue <= 0)
                {
                    // A negative remainder is the last step's overshoot, and adding it removes it:
                    // in the example above, exp ends at 50 - 20 = 30.
                    PlayerData.instance.myInfo.exp += fExpValue;
                    ExpBar.Value = PlayerData.instance.myInfo.exp / cur_lv.Exp;
                    state = Act.Act_PopupWait;
                }
            }
        }
        else if (state == Act.Act_PopupWait)
        {
            if (SceneManager.instance.MainMissionCheck() == true)
            {
                state = Act.Act_None;
                // A completed main mission brings its popup forward to z = -100 and saves; Update
                // stays idle until PopupWaitContinue sets Act_BtnAppear.
                SceneManager.instance.popupMissionComplete.transform.localPosition = new Vector3(0, 0, -100);
                SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
            }
            else
            {
                state = Act.Act_BtnAppear;
            }
        }
        else if (state == Act.Act_BtnAppear)
        {
            // Titles from myTitle to nRewardTitleCount - 1 are newly reached. With myTitle 3 and
            // nRewardTitleCount 5, rewardCount is 2: titles 3 and 4 are marked in
            // successfulTiltle, saved, counted through OnStatistics and listed in the title popup.
            int rewardCount = nRewardTitleCount - (int)PlayerData.instance.myInfo.myTitle;
            if (rewardCount > 0)
            {
                PlayerData.instance.myInfo.continuousUpdateFailCount = 0;
                int[] titleList = new int[rewardCount];
                for(int i=0; i<titleList.Length; i++)
                {
                    titleList[i] = (int)PlayerData.instance.myInfo.myTitle + i;
                    PlayerData.instance.myInfo.successfulTiltle[(int)PlayerData.instance.myInfo.myTitle + i] = 1;
                    SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
                }

                BaiduManager.instance.OnStatistics("title_gain", string.Empty, rewardCount);

                PopupWindow.Instance.MessagePopup_Title.Show(titleList);
            }
            else if (rewardCount <= 0)
            {
                // With no new title the fail counter grows, and if CheckCurrentCarPerformance
                // returns true, isCheckCarPerformanceIndex picks the popup to open before being
                // cleared.
                PlayerData.instance.myInfo.continuousUpdateFailCount++;

                if (PlayerData.instance.CheckCurrentCarPerformance())
                {
                    if (PlayerData.instance.isCheckCarPerformanceIndex == 1) // 코스 변경 팝업
                    {
                        OpenBuyCarPopup(2);
                    }
                    else if (PlayerData.instance.isCheckCarPerformanceIndex == 2) // 차량 변경 팝업
                    {
                        OpenBuyCarPopup(1);
                    }
                    else if (PlayerData.instance.isCheckCarPerformanceIndex == 3) // 묶음 패키지 변경 팝업
                    {
                        OpenBuyCarPopup(-1);
                    }
                    PlayerData.instance.isCheckCarPerformanceIndex = 0;
                }
            }

            // Both branches end here, so the buttons are enabled and the machine goes idle either
            // way.
            BtnReady.controlIsEnabled = true;
            BtnRestart.controlIsEnabled = true;
            state = Act.Act_None;
        }
        else if (state == Act.Act_Reset)
        {
            // fResetTime grows by 4 per second and its square is the lerp factor, an ease-in that
            // reaches x = 1000 after 0.25 seconds; Lerp clamps the factor past 1, and the state
            // stays Act_Reset until ActStart replaces it.
            fResetTime += Time.deltaTime * 4.0f;
            ObjResult.transform.localPosition = Vector3.Lerp(new Vector3(0, 35, 0), new Vector3(1000, 35, 0), fResetTime * fResetTime);

            if (ObjResult.transform.localPosition.x > 999.9f)
            {
                ObjResult.transform.localPosition = new Vector3(1000, 35, 0);
                bestScore.gameObject.SetActiveRecursively(false);
            }
        }
	}

    public void SetText(eResultText type, int nValue)
    {

        switch(type)
        {
            case eResultText.eResultText_Distance:
            case eResultText.eResultText_MaxCombo:
            case eResultText.eResultText_LevelBonus:
            case eResultText.eResultText_MissionScore:
            case eResultText.eResultText_DestroyScore:
            case eResultText.eResultText_HighScore:
            case eResultText.eResultText_FinalScore:
            case eResultText.eResultText_Gold:
                // text is indexed by the enum's ordinal, so it needs an entry at each ordinal used
                // here; these values get thousands separators, so 1234567 shows as "1,234,567".
                text[(int)type].Text = GetCommaNumber(nValue.ToString());
                break;
            case eResultText.eResultText_Car1:
                text[(int)type].Text = "X " + nValue.ToString();
                break;
            case eResultText.eResultText_Car2:
                text[(int)type].Text = "X " + nValue.ToString();
                break;
            case eResultText.eResultText_Car3:
                text[(int)type].Text = "X " + nValue.ToString();
                break;
            case eResultText.eResultText_PlayTime:
                // nValue is in milliseconds: 125430 shows as "02:05:43".
                text[(int)type].Text =(nValue / 60000).ToString("00")+ ":"; //분 
                text[(int)type].Text += (nValue % 60000 / 1000).ToString("00") + ":"; // 초
                text[(int)type].Text += (nValue % 60000 % 1000 / 10).ToString("00"); //100 분할 초
                break;
            case eResultText.eResultText_Level:
                text[(int)type].Text = "LV." + nValue.ToString();
                break;
        }
    }

    public void SetNewBestScore(bool state)
    {
        bestScore.gameObject.SetActiveRecursively(state);
    }

    public void SetEXP(float fCurEXP, float fMaxEXP)
    {
        ExpBar.Value = fCurEXP / fMaxEXP;
    }

    public void ActStart()
    {
        // Reports the run to mission types 1, 2 and 4: play time, the value 1, and the destroy
        // counts at indices 1 to 3 of npcDestroyCount, one call each; index 0 is not reported.
        SceneManager.instance.SetTypeMissionInc(1, SceneManager.instance.playTime);
        SceneManager.instance.SetTypeMissionInc(2, 1);
        for (int i = 1; i < 4; ++i)
        {
            SceneManager.instance.SetTypeMissionInc(4, SceneManager.instance.npcDestroyCount[i]);
        }
        

        BtnReady.controlIsEnabled = false;
        BtnRestart.controlIsEnabled = false;
        BackgroundUnder.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);

        Data_Mission_Title cur = null;

        // Title 30 is the cap: reaching its NeedScore sets the count to 31 and shows MaxTitle.
        // Otherwise the first title whose NeedScore exceeds the best score becomes the next
        // target, and its index is the count reached. For example, NeedScores 0, 100 and 500 with
        // a best score of 300 give index 2, so titles 0 and 1 are reached.
        if (PlayerData.instance.myInfo.bestScore >= DataManager.instance.GetMission_Title(30).NeedScore)
        {
            cur = DataManager.instance.GetMission_Title(30);
            nRewardTitleCount = 31;
            Title.gameObject.SetActiveRecursively(false);
            MaxTitle.gameObject.SetActiveRecursively(true);
        }
        else
        {
            for (int i = 0; i < DataManager.instance.DT_Mission_Title.Count; i++)
            {
                Data_Mission_Title mission_Title = DataManager.instance.GetMission_Title(i);
                if (mission_Title.NeedScore > PlayerData.instance.myInfo.bestScore)
                {
                    cur = mission_Title;
                    nRewardTitleCount = i;
                    break;
                }
            }
        }

        // Below the cap, Title shows the next target title and MaxTitle is hidden.
        if (cur != null && nRewardTitleCount != 31)
        {
            Title.SetTitle(cur);
            MaxTitle.gameObject.SetActiveRecursively(false);
        }

        state = Act.Act_Move;
    }

    public void Reset()
    {
        BtnReady.controlIsEnabled = false;
        BtnRestart.controlIsEnabled = false;
        BackgroundUnder.transform.localPosition = new Vector3(-2000.0f, 0.0f, 1.0f);
        fResetTime = 0;
        state = Act.Act_Reset;
    }
    
    public void PopupWaitContinue()
    {
        state = ResultWindow.Act.Act_BtnAppear;
    }

    void OnClickReady()
    {
        // Saves, flags the game end and clears the level-up popup's OK callback that Act_LevelUp
        // assigns, before loading MainMenu.
        SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
        SceneManager.instance.gameEnd = true;
        PopupWindow.Instance.LevelUp.onClickOK = null;
        Application.LoadLevel("MainMenu");
        SceneManager.instance.Reset(false);
    }

    void OnClickRestart()
    {
        // A restart costs one oil. When oil is at MAX_CHARGE_OIL, oilTime is set to now plus 7
        // minutes if it was empty, otherwise to now. The game then saves, slides the panel out
        // with Reset and calls RetryGame.
        if (PlayerData.instance.myInfo.oil < 1)
        {
            PopupWindow.Instance.MessagePopup_Small.Show(MessagePopup_s.MessageType.NotEnoughOil, 1.0f);
            return;
        }

        if (PlayerData.instance.myInfo.oil == PlayerData.instance.myInfo.MAX_CHARGE_OIL)
        {
            if (PlayerData.instance.myInfo.oilTime == null || PlayerData.instance.myInfo.oilTime == string.Empty)
            {
                PlayerData.instance.myInfo.oilTime = DateTime.Now.AddMinutes(7).ToString("MM/dd/yyyy HH:mm:ss");
            }
            else
            {
                PlayerData.instance.myInfo.oilTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            }
        }

        PlayerData.instance.myInfo.oil -= 1;
        SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);

        Reset();
        
        SceneManager.instance.RetryGame();
    }

    void OpenBuyCarPopup(int index)
    {
        SoundManager.instance.PlaySFX("CLICK0");

        // -1 opens the package popup; any other value is passed to BuyCarPopup.SetPopupIndex.
        if (index == -1)
        {
            PackageBuyPopup.ShowPopup();
        }
        else
        {
            BuyCarPopup.SetPopupIndex(index);
        }
    }

    void CalcLevelUp()
    {
        // Run by the level-up popup's OK: exp restarts at 0 and the carried fExpValue resumes in
        // Act_LevelUp, or the machine goes to Act_PopupWait at the last level.
        PlayerData.instance.myInfo.level++;
        PlayerData.instance.myInfo.exp = 0;
        SetText(ResultWindow.eResultText.eResultText_Level, (int)PlayerData.instance.myInfo.level);

        state = PlayerData.instance.myInfo.level < DataManager.instance.DT_LvExp.Count ? Act.Act_LevelUp : Act.Act_PopupWait;
    }

    void BtnInputDelegate(ref POINTER_INFO ptr)
    {
        // Press, hold and drag shrink the button to 0.8; any other event restores full size.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
            ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }
        else
        {
            ptr.targetObj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    //천원단위 단위 구분
    public string GetCommaNumber(string data)
    {
        // Only the part before any '.' is copied, with a comma after each group of three counted
        // from the right. nCount starts at 3 - len % 3, so the first comma follows the short
        // leading group: "1234567" has len 7 and nCount 2, which reaches 3 after '1', giving
        // "1,234,567".
        string[] str = data.Split('.');

        int nDiv = 3;
        string strComma = ",";
        int nLen = str[0].Length;
        int nMod = nLen % nDiv;
        int nCount = nDiv - nMod;

        string strValue = string.Empty;

        for (int i = 0; i < nLen; i++)
        {
            strValue += data[i];

            if (i < nLen - 1)
            {
                nCount++;
                if (nCount % nDiv == 0)
                {
                    strValue += strComma;
                    nCount = 0;
                }
            }
        }

        return strValue;
    }
}
