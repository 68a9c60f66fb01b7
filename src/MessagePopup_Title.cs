/*
 * Shows the reward for each earned title, one at a time. Show with an array displays the first id
 * at once and queues the rest; each OK click hides the popup, shows the next queued id if any, and
 * then asks PlayerData to check the current title. Displaying an id picks a text frame and an icon
 * frame from the title's Add_Type and Add_Type2 and then grants the reward through SceneManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessagePopup_Title : MonoBehaviour {
	public PackedSprite effect;
	public UIButton		BtnOK;
	
	public PackedSprite TitleRewardIcon;
	public PackedSprite TitleRewardText;

	/// <summary>
	/// Ids still waiting to be shown; filled by Show(int[]) and drained one per OK click.
	/// </summary>
	Queue<int> data = new Queue<int>();

	// Use this for initialization
	void Start () {
		// The button calls OnClickOK by its string name, so renaming it means changing this string
		// too.
		BtnOK.scriptWithMethodToInvoke = this;
		BtnOK.methodToInvoke = "OnClickOK";
		BtnOK.SetInputDelegate(BtnInputDelegate);
	}
	
	// Update is called once per frame
	void Update () {
		// Turns the effect one degree about z each frame, so the speed follows the frame rate.
		effect.transform.localRotation *= Quaternion.Euler(0f, 0f, 1f);
	}
	
	public void Show(int[] id)
	{
		// The array must hold at least one id, since the first is shown directly; ids queued by
		// earlier calls stay ahead of the new ones.
		Show(id[0]);
		for(int i = 1; i<id.Length;i++)
		{
			data.Enqueue(id[i]);
		}
	}
	
	void Show(int id)
	{
	
		// Inside this method the local data hides the queue field of the same name.
		Data_Mission_Title data = DataManager.instance.GetMission_Title(id);
		
		int type = data.Add_Type;
		int type2 = data.Add_Type2;
		
		transform.localPosition = new Vector3(0f, 0f, 0f);
		
		TitleRewardText.PlayAnim(0);
		// The text frame is the title id itself; the owned-car branches below override it, which
		// is why it is set first.
		TitleRewardText.SetCurFrame(id);
		TitleRewardText.PauseAnim();
		TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
		
		// Add_Type 101, 102 and 104 use icon frames 0, 1 and 4, and 103 uses frame 2 when
		// Add_Type2 is 1001 and frame 3 otherwise; any other type leaves the icon on whatever
		// frame it last showed.
		switch(type)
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
			if(type2 == 1001)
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
			// A 105 reward names a car in Add_Type2. If the player already owns that car, the icon
			// falls back to frame 0 and the text switches to frames 2, 6, 12, 12, 21 and 21 in the
			// order 10102, 10202, 10302, 10304, 10305, 10404; otherwise the icon uses frames 5 to
			// 10 in that same order. A type2 outside these six leaves both sprites as set above.
			if(type2 == 10102)
			{
				// Car ownership is looked up with the id as a string key.
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10102"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(2);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(5);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			else if(type2 == 10202)
			{
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10202"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(6);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(6);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			else if(type2 == 10302)
			{
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10302"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(12);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(7);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			else if(type2 == 10304)
			{
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10304"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(12);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(8);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			else if(type2 == 10305)
			{
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10305"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(21);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(9);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			else if(type2 == 10404)
			{	
				if(PlayerData.instance.myInfo.myCarList.ContainsKey("10404"))
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(0);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
					
					TitleRewardText.PlayAnim(0);
					TitleRewardText.SetCurFrame(21);
					TitleRewardText.PauseAnim();
					TitleRewardText.SetSize(TitleRewardText.GetImageSize().x, TitleRewardText.GetImageSize().y);
				}
				else
				{
					TitleRewardIcon.PlayAnim(0);
					TitleRewardIcon.SetCurFrame(10);
					TitleRewardIcon.PauseAnim();
					TitleRewardIcon.SetSize(TitleRewardIcon.GetImageSize().x, TitleRewardIcon.GetImageSize().y);
				}
			}
			break;
		}
		
		// The reward is granted on display, so a queued id is granted only when its turn comes.
		SceneManager.instance.GetReward(id);
	}
	
	void OnClickOK()
	{
		// Hides before showing the next id, which moves the popup straight back if one is queued.
		transform.localPosition = new Vector3(1500f, 0f, 0f);
		
		if(data.Count > 0) Show(data.Dequeue());
		
		// Runs after every click, whether or not another title follows.
		PlayerData.instance.CheckCurTitle();
		
	}
	
	//누를때만 작용하는 델리게이트 함수
	void BtnInputDelegate(ref POINTER_INFO ptr)
	{
		// Press, hold and drag shrink the button to 0.8; any other event restores full scale.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
		{
			ptr.targetObj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		}
		else
		{
			ptr.targetObj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
