/*
 * Draws one row of the title list from a Data_Mission_Title. SetTitle stores the data, shows
 * NeedScore, picks the title icon and reward text frames by data.ID, and picks a reward icon frame
 * from Add_Type and Add_Type2. It also tints the row by whether it holds the equipped title and
 * sets the Complete badge from successfulTiltle. OnEnable redraws the same icons and tint once
 * data is set and reapplies the badge from bComplete, so a reactivated row is drawn the same way
 * again.
 */
using UnityEngine;

public class TitleListItem : MonoBehaviour {

	public PackedSprite Background;
	public ImageNumber Score;
	public PackedSprite TitleIcon;
	public PackedSprite Select;
	public PackedSprite TitleRewardIcon;
	public PackedSprite TitleRewardText;
	public PackedSprite Complete;
	/// <summary>
	/// Found in Awake; SetTitle ends with con.ScanChildren, so SetTitle must not run before Awake.
	/// </summary>
	UIListItemContainer con;
	/// <summary>
	/// Null until SetTitle; OnEnable skips all drawing while it is null.
	/// </summary>
	Data_Mission_Title	data;
	/// <summary>
	/// Set only by SetTitle; before that OnEnable keeps the Complete badge hidden.
	/// </summary>
	bool bComplete = false;
	bool bReceive = false;

	void Awake()
	{
		// The null check keeps a container assigned earlier.
		if( con == null )
		{
			con = GetComponent<UIListItemContainer>();
		}
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		// When either is null, only the Complete badge below is updated.
		if (TitleIcon != null && data != null)
		{
			// PlayAnim(0), SetCurFrame and PauseAnim leave the sprite frozen on frame data.ID of
			// animation 0, e.g. ID 3 shows frame 3.
			TitleIcon.PlayAnim (0);
			TitleIcon.SetCurFrame(data.ID);
			TitleIcon.PauseAnim ();

			TitleRewardText.PlayAnim (0);
			TitleRewardText.SetCurFrame(data.ID);
			TitleRewardText.PauseAnim ();
			// Resizes the sprite to the image size of the frame it now shows.
			TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);

			// Reward icon frame map: 101 gives 0, 102 gives 1, 103 gives 2 when Add_Type2 is 1001
			// and 3 otherwise, 104 gives 4. For 105, Add_Type2 10102, 10202, 10302, 10304, 10305
			// and 10404 give 5 to 10, e.g. 10302 gives frame 7. Any other type, or 105 with
			// another Add_Type2, leaves the icon as it was.
			switch(data.Add_Type)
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
				if( data.Add_Type2 == 1001 )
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
			case 105:
				if( data.Add_Type2 == 10102 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(5);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				else if( data.Add_Type2 == 10202 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(6);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				else if( data.Add_Type2 == 10302 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(7);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				else if( data.Add_Type2 == 10304 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(8);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				else if( data.Add_Type2 == 10305 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(9);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				else if( data.Add_Type2 == 10404 )
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(10);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
				break;

			}
			// The equipped title is stored one above the row's ID, e.g. myTitle 4 matches data.ID
			// 3; that row gets full colour and a visible Select, others a half-grey background and
			// a transparent Select.
			if( (int)PlayerData.instance.myInfo.myTitle == data.ID + 1)
			{
				Background.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 1.0f);
				Select.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			else
			{
				Background.Color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1.0f);
				Select.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 0.0f);
			}
		}

		// Checked apart from the data block, so the badge follows bComplete even while data is
		// null.
		if( Complete != null )
		{
			if( !bComplete )
			{
				Complete.gameObject.SetActiveRecursively( false );
			}
			else
			{
				Complete.gameObject.SetActiveRecursively( true );
			}
		}
	}

	public void SetTitle(Data_Mission_Title data)
	{
		// Unlike OnEnable, no field here is null-checked, so Score, every sprite and Complete must
		// be assigned.
		this.data				= data;
		Score.Number			= data.NeedScore;

		TitleIcon.PlayAnim (0);
		TitleIcon.SetCurFrame(data.ID);
		TitleIcon.PauseAnim ();
		
		TitleRewardText.PlayAnim (0);
		TitleRewardText.SetCurFrame(data.ID);
		TitleRewardText.PauseAnim ();
		TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
		
		// Same frame map as OnEnable; change both switches together or rows will differ after
		// reactivation.
		switch(data.Add_Type)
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
			if( data.Add_Type2 == 1001 )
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
		case 105:
			if( data.Add_Type2 == 10102 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(5);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			else if( data.Add_Type2 == 10202 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(6);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			else if( data.Add_Type2 == 10302 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(7);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			else if( data.Add_Type2 == 10304 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(8);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			else if( data.Add_Type2 == 10305 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(9);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			else if( data.Add_Type2 == 10404 )
			{
				TitleRewardIcon.PlayAnim(0);
				TitleRewardIcon.SetCurFrame(10);
				TitleRewardIcon.PauseAnim();
				TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
			}
			break;
			
		}
		// As in OnEnable, the equipped row is drawn at full colour with Select visible.
		if( (int)PlayerData.instance.myInfo.myTitle == data.ID + 1)
		{
			Background.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 1.0f);
			Select.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		else
		{
			Background.Color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1.0f);
			Select.Color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 0.0f);
		}

		// data.ID must index successfulTiltle. -1 hides the badge and 0 shows it; any other value
		// leaves bComplete and the badge as they were.
		if( PlayerData.instance.myInfo.successfulTiltle[ data.ID ] == -1 )
		{
			bComplete = false;
			Complete.gameObject.SetActiveRecursively( false );
		}
		else if( PlayerData.instance.myInfo.successfulTiltle[ data.ID ] == 0 )
		{
			bComplete = true;
			Complete.gameObject.SetActiveRecursively( true );

		}
		// Runs after every sprite change above, and needs con from Awake.
		con.ScanChildren();
	}

	void BtnInputDelegate( ref POINTER_INFO ptr ) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ||
		    ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) {
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
		} else {
			ptr.targetObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
