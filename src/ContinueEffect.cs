/*
 * Shows the continue prompt after a run: Show lays out the panel, fills in the title reward
 * through SetTitle and wires the two buttons. Each button hides the panel and passes a code to the
 * caller's onComplete: 1 to continue, 2 to cancel, and 3 when diamonds are short, after the
 * diamond package panel is opened. Start picks that package panel from prefabs by phone type, and
 * Update pulses the Blow sprite's alpha while the object is active. The send flag is reset on each
 * Show, so the continue button acts only once per showing.
 */
using UnityEngine;

public class ContinueEffect : MonoBehaviour {

	public UIButton BtnContinue;
	public UIButton BtnCancel;
	public PackedSprite Blow;

	public ImageNumber RemainNumber;
	public UIProgressBar RemainGauge;
	public PackedSprite TextRemain;
	public PackedSprite TextTopTitle;

    public PackedSprite TitleRewardIcon;
    public PackedSprite TitleRewardText;
    public DiaPackageBuy18Continue DiaPackage18;
   
    public DiaPackageBuy18Continue[] prefabs;
	public GameObject TempObject1;
	public GameObject TempObject2;
    public GameObject Titletextinfo;
    public GameObject Titletextinfo2;

	/// <summary>
	/// Drives Blow's alpha in Update. It runs between 1 and -1, and its sign picks fade out or fade
	/// in.
	/// </summary>
	private float fAlphaTime = 0.0f;
	/// <summary>
	/// Set by the first continue press and cleared by Show, so repeated presses in one showing
	/// charge or report only once.
	/// </summary>
	private bool send = false;

    public int returnVal = 0;
    void Start()
    {
        // prefabs needs two entries when phoneType is 1 and one otherwise; the chosen panel is the
        // one opened when the player can't pay in Show.
        if (BaiduManager.instance.phoneType == 1)
        {
            DiaPackage18 = prefabs[1];
        }
        else
        {
            DiaPackage18 = prefabs[0];
        }
    }

	void Update()
    {
		// Trace: from 0 the value goes negative, so alpha = -fAlphaTime climbs from 0 to 1. At -1
		// it jumps to 1 and alpha falls back to 0, giving a two-second pulse tied to elapsed time
		// rather than frame count.
		fAlphaTime -= Time.deltaTime;
		
		if ( fAlphaTime < 0.0f )
        {
			Blow.Color = new Color(1.0f, 1.0f, 1.0f, -fAlphaTime );
			if ( fAlphaTime <= -1.0f )
				fAlphaTime = 1.0f;
		}
		else
        {
			Blow.Color = new Color(1.0f, 1.0f, 1.0f, fAlphaTime );
		}
	}

    public void Show(int titleIndex, System.Action<int> onComplete)
    {
        send = false;

        // Activating recursively also re-enables children hidden by an earlier showing, so every
        // hide below must come after this line.
        gameObject.SetActiveRecursively(true);

        TextTopTitle.gameObject.SetActiveRecursively(false);
        TitleRewardIcon.gameObject.SetActiveRecursively(true);
        TitleRewardText.gameObject.SetActiveRecursively(true);
        // With a title above 30 or a score of 150000000 or more, the countdown and reward row are
        // hidden, the top title is shown instead, and the two remaining blocks move to y 75 and
        // -75. SetTitle below only hides things or sets frames, so it can't undo this layout.
        if (PlayerData.instance.myInfo.myTitle > 30f || SceneManager.instance.inGameUI.Score >= 150000000)
        {
            TempObject1.transform.localPosition = new Vector3(0, 75, -1);
            Titletextinfo2.transform.localPosition = new Vector3(0, -75, -1);
            RemainNumber.gameObject.SetActiveRecursively(false);
            RemainGauge.gameObject.SetActiveRecursively(false);
            TextRemain.gameObject.SetActiveRecursively(false);

            TextTopTitle.gameObject.SetActiveRecursively(true);
            TitleRewardIcon.gameObject.SetActiveRecursively(false);
            TitleRewardText.gameObject.SetActiveRecursively(false);

            TempObject2.gameObject.SetActiveRecursively(false);
            Titletextinfo.gameObject.SetActiveRecursively(false);
        }

        SetTitle(titleIndex);

        // The delegate captures onComplete, so each Show replaces the previous callback; the send
        // check lets only the first press through.
        BtnContinue.SetInputDelegate(delegate(ref POINTER_INFO pointer)
        {
            if (pointer.evt == POINTER_INFO.INPUT_EVENT.PRESS && !send)
            {
                send = true;
                // When the first tt_InGame flag is false, the continue is granted at no cost.
                if (!PlayerData.instance.myInfo.tt_InGame[0])
                {
                    this.gameObject.SetActiveRecursively(false);
                    onComplete(1);
                }
                else
                {
                    // The price is the diamond price of game item 211. With 50 cash and a price of
                    // 30, cash becomes 20 and is saved before the panel hides and code 1 is sent.
                    if (PlayerData.instance.myInfo.cash >= DataManager.instance.GetGameItem(211).Price_Diamond)
                    {
                        PlayerData.instance.myInfo.cash -= DataManager.instance.GetGameItem(211).Price_Diamond;
                        SaveDataManager.SavePlayerInfo(PlayerData.instance.myInfo);
                        this.gameObject.SetActiveRecursively(false);
                        onComplete(1);
                    }
                    else
                    {
                        // The player can't pay, so this opens the package panel chosen in Start,
                        // hides this panel and reports 3.
                        DiaPackage18.gameObject.SetActiveRecursively(true);
                        this.gameObject.SetActiveRecursively(false);
                        onComplete(3);
                    }
                }
            }
        });

        // Cancel has no send guard; every press hides the panel and reports 2.
        BtnCancel.gameObject.SetActiveRecursively(true);

        BtnCancel.SetInputDelegate(delegate(ref POINTER_INFO pointer)
        {
            if (pointer.evt == POINTER_INFO.INPUT_EVENT.PRESS)
            {
                this.gameObject.SetActiveRecursively(false);
                onComplete(2);

            }
        });
    }

    /// <summary>
    /// Fills the reward row from the mission title with this index: the text sprite shows the frame
    /// numbered by the title's ID, and the icon frame is picked from Add_Type and Add_Type2. A
    /// missing title, or a player title above 30, hides the row and moves the remaining blocks
    /// instead.
    /// </summary>
    public void SetTitle(int index)
    {
        Data_Mission_Title mission_Title = DataManager.instance.GetMission_Title(index);
        if (mission_Title == null)
        {
            TempObject1.transform.localPosition = new Vector3(0, 75, -1);
            Titletextinfo2.transform.localPosition = new Vector3(0, -75, -1);
            TempObject2.gameObject.SetActiveRecursively(false);
            TitleRewardIcon.gameObject.SetActiveRecursively(false);
            TitleRewardText.gameObject.SetActiveRecursively(false);
            Titletextinfo.gameObject.SetActiveRecursively(false);
        }
        else if (PlayerData.instance.myInfo.myTitle > 30f)
        {
            TempObject1.transform.localPosition = new Vector3(0, 75, -1);
            Titletextinfo2.transform.localPosition = new Vector3(0, -75, -1);
            TempObject2.gameObject.SetActiveRecursively(false);
            TitleRewardIcon.gameObject.SetActiveRecursively(false);
            TitleRewardText.gameObject.SetActiveRecursively(false);
            Titletextinfo.gameObject.SetActiveRecursively(false);
        }
        else
        {
            // Play, set frame, then pause freezes the sprite on one frame. SetSize then matches
            // the sprite to that frame's image, so frames of different sizes aren't stretched.
            TitleRewardText.PlayAnim(0);
            TitleRewardText.SetCurFrame(mission_Title.ID);
            TitleRewardText.PauseAnim();
            TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);

            // Types 101, 102 and 104 map straight to icon frames 0, 1 and 4; types 103 and 105
            // also look at Add_Type2. For example, Add_Type 103 with Add_Type2 1001 shows frame 2,
            // and any other Add_Type2 shows frame 3. Any other Add_Type leaves the icon on the
            // frame it already had.
            switch (mission_Title.Add_Type)
            {
                case 101:
                    TitleRewardIcon.PlayAnim(0);
                    TitleRewardIcon.SetCurFrame(0);
                    TitleRewardIcon.PauseAnim();
                    TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    break;
                case 102:
                    TitleRewardIcon.PlayAnim(0);
                    TitleRewardIcon.SetCurFrame(1);
                    TitleRewardIcon.PauseAnim();
                    TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    break;
                case 103:
                    if (mission_Title.Add_Type2 == 1001)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(2);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(3);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    break;
                case 104:
                    TitleRewardIcon.PlayAnim(0);
                    TitleRewardIcon.SetCurFrame(4);
                    TitleRewardIcon.PauseAnim();
                    TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    break;
                // Add_Type2 values 10102, 10202, 10302, 10304, 10305 and 10404 give frames 5 to 10
                // in that order; any other value leaves the icon frame as it was.
                case 105:
                    if (mission_Title.Add_Type2 == 10102)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(5);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else if (mission_Title.Add_Type2 == 10202)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(6);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else if (mission_Title.Add_Type2 == 10302)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(7);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else if (mission_Title.Add_Type2 == 10304)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(8);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else if (mission_Title.Add_Type2 == 10305)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(9);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    else if (mission_Title.Add_Type2 == 10404)
                    {
                        TitleRewardIcon.PlayAnim(0);
                        TitleRewardIcon.SetCurFrame(10);
                        TitleRewardIcon.PauseAnim();
                        TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
                    }
                    break;
            }
        }
    }
}
