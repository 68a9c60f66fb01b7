// The host's part of the MainMenu and InGame scenes, which are not written: Build makes the objects
// each scene holds, with the child controls and references its components use, popups parked off
// screen as the code parks them. Tap, Wait and Look are the host's input and screen.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds no state of its own. Tap and Look search the live objects again on every call, so they see
/// whatever Build made plus any later moves or deactivations done by the components themselves.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The length of one frame, 1/60 s, about 0.0167. Program runs one frame of it after loading,
	/// Tap runs one after each tap, and Wait counts time in steps of it.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	/// <summary>
	/// The parent is set before the local position, so the position is measured from the parent. A
	/// null parent puts the object at the root, where its local and world positions are the same.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each component gets its own named GameObject, so PathOf lists it under that name. Returning
	/// the component rather than the object lets callers fill its fields straight away.
	/// </summary>
	static T Add<T>(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f) where T : Component, new()
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// With the default arguments the button calls nothing. That suits components such as DiaStore
	/// and PaymentWindow, whose Start sets the target and method name itself.
	/// </summary>
	static UIButton Button(string name, Transform parent, MonoBehaviour script = null, string method = "")
	{
		UIButton button = Add<UIButton>(name, parent);
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
		return button;
	}

	static PackedSprite Sprite(string name, Transform parent) { return Add<PackedSprite>(name, parent); }
	static SpriteText Text(string name, Transform parent) { return Add<SpriteText>(name, parent); }

	/// <summary>The scene loader that Application.LoadLevel calls.</summary>
	public static void Build(string level)
	{
		// Only Manager360 is guarded: it is added only when its instance lookup finds none. Every
		// other object below is made anew on each Build.
		if (!Manager360.instance)
			Add<Manager360>("Manager360", null);
		Add<BaiduManager>("BaiduManager", null);

		SoundManager sound = Add<SoundManager>("SoundManager", null);
		sound.gameObject.AddComponent<AudioSource>();
		// The three clips are made from names alone, kept in the order listed.
		sound.clips = new string[] { "CLICK0", "get_item_coin", "get_item_bigcoin" }.Select(n => new AudioClip { name = n }).ToArray();

		SceneManager scene = Add<SceneManager>("SceneManager", null);
		// Parked at x 1500, z -5, so OnScreen rejects it and its children. Its button is stored in
		// BtnBuy but named BtnOK, so Tap must be given BtnOK.
		MissionAllClearPopup allClear = Add<MissionAllClearPopup>("MissionAllClearPopup", null, 1500f, 0f, -5f);
		allClear.effect = Sprite("Effect", allClear.transform);
		allClear.BtnBuy = Button("BtnOK", allClear.transform);
		scene.popupMissionComplete = allClear;

		BuildPopups();

		// Parked at x 1500, the same place its OnClickOK and OnClickCancel send it; its Init
		// brings it to the origin.
		PaymentWindow payment = Add<PaymentWindow>("PaymentWindow", null, 1500f);
		payment.BtnOK = Button("BtnOK", payment.transform);
		payment.BtnCancel = Button("BtnCancel", payment.transform);

		// Any other level name, a misspelt one included, builds the main menu.
		if (level == "InGame")
			BuildInGame(scene);
		else
			BuildMainMenu();
	}

	/// <summary>
	/// The PopupWindow stays at the origin, while each popup under it sits at local x 1500. Its
	/// buttons therefore fail OnScreen until the popup itself is moved.
	/// </summary>
	static void BuildPopups()
	{
		PopupWindow popups = Add<PopupWindow>("PopupWindow", null);
		Transform p = popups.transform;

		MessagePopup_s small = Add<MessagePopup_s>("MessagePopup_Small", p, 1500f);
		// The small message gets a collider and a Frame transform holding its text sprite, but no
		// button.
		small.gameObject.AddComponent<BoxCollider>();
		small.objTrans = Obj("Frame", small.transform).transform;
		small.Text = Sprite("Text", small.objTrans);
		popups.MessagePopup_Small = small;

		MessagePopup_NotEnoughDia dia = Add<MessagePopup_NotEnoughDia>("MessagePopup_NotEnoughDia", p, 1500f);
		dia.text = Sprite("Text", dia.transform);
		dia.BtnOK = Button("BtnOK", dia.transform);
		dia.BtnCancel = Button("BtnCancel", dia.transform);
		popups.MessagePopup_NotEnoughDia = dia;

		MessagePopup_NotEnoughGold gold = Add<MessagePopup_NotEnoughGold>("MessagePopup_NotEnoughGold", p, 1500f);
		gold.text = Sprite("Text", gold.transform);
		gold.BtnOK = Button("BtnOK", gold.transform);
		gold.BtnCancel = Button("BtnCancel", gold.transform);
		popups.MessagePopup_NotEnoughGold = gold;

		// Parked at z -5 as well as x 1500, like the all-clear popup; its button is again stored
		// in BtnBuy and named BtnOK.
		LevelUpPopup levelUp = Add<LevelUpPopup>("LevelUp", p, 1500f, 0f, -5f);
		levelUp.effect = Sprite("Effect", levelUp.transform);
		levelUp.BtnBuy = Button("BtnOK", levelUp.transform);
		popups.LevelUp = levelUp;

		MessagePopup_Title title = Add<MessagePopup_Title>("MessagePopup_Title", p, 1500f);
		title.effect = Sprite("Effect", title.transform);
		title.BtnOK = Button("BtnOK", title.transform);
		title.TitleRewardIcon = Sprite("TitleRewardIcon", title.transform);
		title.TitleRewardText = Sprite("TitleRewardText", title.transform);
		popups.MessagePopup_Title = title;

		MessagePopup_Mission mission = Add<MessagePopup_Mission>("MessagePopup_Mission", p, 1500f);
		mission.objTrans = Obj("Frame", mission.transform).transform;
		mission.TextGold = Text("TextGold", mission.objTrans);
		mission.TextEXP = Text("TextEXP", mission.objTrans);
		popups.MessagePopup_Mission = mission;
	}

	/// <summary>
	/// The main menu parks this at x 1000, which OnScreen's strict test counts as off screen.
	/// InGame passes 0, so there its buttons can be tapped from the start.
	/// </summary>
	static DiaPackageBuy18 BuildDiaPackageBuy18(float x)
	{
		DiaPackageBuy18 package = Add<DiaPackageBuy18>("DiaPackageBuy18", null, x, 0f, 5f);
		package.BtnBuy = Button("BtnBuy", package.transform);
		package.BtnClose = Button("BtnClose", package.transform);
		return package;
	}

	/// <summary>
	/// Both callers pass a null parent, so it sits at the root at x 1000, z 8. The PackedSprite
	/// goes on its own object, and BtnEffect is a bare Material.
	/// </summary>
	static PackageBuy BuildPackageBuy(Transform parent)
	{
		PackageBuy package = Add<PackageBuy>("PackageBuy", parent, 1000f, 0f, 8f);
		package.gameObject.AddComponent<PackedSprite>();
		package.BtnBuy = Button("BtnBuy", package.transform);
		package.BtnClose = Button("BtnClose", package.transform);
		package.BtnEffect = new Material();
		return package;
	}

	static void BuildMainMenu()
	{
		// WindowManager owns the top bar, the background and the windows array; the packages and
		// DiaStore are built at the root instead.
		WindowManager windows = Add<WindowManager>("WindowManager", null);
		Transform w = windows.transform;
		PackageBuy packageBuy = BuildPackageBuy(null);
		DiaPackageBuy10 package10 = Add<DiaPackageBuy10>("DiaPackageBuy10", null, 1000f, 0f, 5f);
		package10.BtnBuy = Button("BtnBuy", package10.transform);
		package10.BtnClose = Button("BtnClose", package10.transform);
		BuildDiaPackageBuy18(1000f);

		// Sits at y 300, still inside OnScreen's range of less than 1000, so the top bar's buttons
		// can be tapped.
		TopWindow top = Add<TopWindow>("WndTop", w, 0f, 300f);
		top.textDia = Text("TextDia", top.transform);
		top.textGold = Text("TextGold", top.transform);
		top.textOil = Text("TextOil", top.transform);
		top.BtnPackage = Button("BtnPackage", top.transform, packageBuy, "ShowPopup");
		// Made under the top bar, yet stored in the ten-pack's field and wired to the ten-pack's
		// ShowPopup.
		package10.BtnPackage = Button("BtnDiaPackage", top.transform, package10, "ShowPopup");
		// No field holds these two buttons; Tap still reaches them by their paths, WndTop/BtnDia
		// and WndTop/BtnGold.
		Button("BtnDia", top.transform, top, "OnClickDia");
		Button("BtnGold", top.transform, top, "OnClickGold");
		windows.WndTop = top;
		windows.background = Add<Background>("Background", w);

		ReadyWindow ready = Add<ReadyWindow>("ReadyWindow", w);
		ready.textAllCarCount = Text("TextAllCarCount", ready.transform);
		ready.textMyCarCount = Text("TextMyCarCount", ready.transform);
		ready.newCarMark = Obj("NewCarMark", ready.transform);
		// Deactivated together with anything beneath it.
		ready.newCarMark.SetActiveRecursively(false);

		StoreWindow store = Add<StoreWindow>("StoreWindow", w, 1500f);
		store.BtnClose = Button("BtnClose", store.transform);
		ItemStore items = Add<ItemStore>("ItemList", store.transform);
		items.textExpInc = Text("TextExpInc", items.transform);
		items.textBoosterNoDelay = Text("TextBoosterNoDelay", items.transform);
		items.textBoosterTimeInc = Text("TextBoosterTimeInc", items.transform);
		items.textDestroyScoreInc = Text("TextDestroyScoreInc", items.transform);
		items.textTimeInc = Text("TextTimeInc", items.transform);
		store.List = new GameObject[] { items.gameObject };
		windows.windows = new Window[] { ready, store };

		DiaStore diaStore = Add<DiaStore>("DiaStore", null, 1500f);
		// BtnBuy already holds an array of four, filled here by index. DiaStore's Start wires slot
		// i to OnClickBuy i, so BtnBuy2, for example, buys index 2.
		for (int i = 0; i < 4; i++)
			diaStore.BtnBuy[i] = Button("BtnBuy" + i, diaStore.transform);
		diaStore.BtnClose = Button("BtnClose", diaStore.transform);

		Add<MapSelectWindow>("MapSelectWindow", null, 1500f);
	}

	/// <summary>
	/// Builds a booster at local z with two particle children, the first also given an emitter, and
	/// four empty children Mesh1 to Mesh4.
	/// </summary>
	static T BuildBooster<T>(string name, Transform parent, float z) where T : Component, new()
	{
		T booster = Add<T>(name, parent, 0f, 0f, z);
		GameObject base1 = Obj("boost_base1", booster.transform);
		base1.AddComponent<ParticleEmitter>();
		base1.AddComponent<ParticleAnimator>();
		Obj("boost_base2", booster.transform).AddComponent<ParticleAnimator>();
		for (int i = 1; i <= 4; i++)
			Obj("Mesh" + i, booster.transform);
		return booster;
	}

	static void BuildInGame(SceneManager scene)
	{
		Player player = Add<Player>("Player", null);
		// With speed 300, Player.UseFever stores 300 and runs at 600 until FeverReduce restores
		// 300.
		player.currentSpeed = 300f;
		player.boosterC = Add<BoosterController>("Booster", player.transform);
		player.boosterC.boosterBase = BuildBooster<BoosterBase>("BoosterBase", player.boosterC.transform, 0f);
		// The MagnetItem and its sphere collider of radius 5 share one child object of the player.
		SphereCollider magnet = Add<MagnetItem>("Magnet", player.transform).gameObject.AddComponent<SphereCollider>();
		magnet.radius = 5f;
		BuildBooster<BossBoosterBase>("BossBooster", null, 200f);

		// A single coin effect, inactive from the start, shared by all three triggers below.
		EffectSetting effect = Add<EffectSetting>("CoinEffect", null);
		effect.kind = EffectKind.kind1;
		effect.oneShot = true;
		effect.moveSec = 0.5f;
		effect.wantDirection = new Vector3(0f, 1f, 0f);
		effect.gameObject.SetActiveRecursively(false);
		TriggerType[] types = { TriggerType.Coin1, TriggerType.BoosterItem, TriggerType.Coin10 };
		for (int i = 0; i < types.Length; i++)
		{
			// Placed along z at 12 + 4 × i: Coin1 at 12, BoosterItem at 16, Coin10 at 20. Each is
			// named after its type and tagged AssistTrigger.
			TriggerEvent item = Add<TriggerEvent>(types[i].ToString(), null, 0f, 0f, 12f + 4f * i);
			item.gameObject.AddComponent<BoxCollider>();
			item.tag = "AssistTrigger";
			item.type = types[i];
			item.effect = effect;
		}

		FeverBackground feverBackground = Add<FeverBackground>("FeverBackground", null);
		feverBackground.player = player;
		InGameUI ui = Add<InGameUI>("InGameUI", null);
		ui.feverBackground = feverBackground;
		ui.feverGauge = Add<FeverGaugeEffect>("FeverGauge", ui.transform, 0f, 300f);
		ui.feverGauge.Fever_Yellow = Add<UIProgressBar>("Fever_Yellow", ui.feverGauge.transform);
		ui.feverGauge.Fever_Red = Add<UIProgressBar>("Fever_Red", ui.feverGauge.transform);
		ui.feverGauge.Fever_Off = Sprite("Fever_Off", ui.feverGauge.transform);
		ui.feverGauge.Fever_On = Sprite("Fever_On", ui.feverGauge.transform);
		// The heart sprite, its HeartEffect and a MeshRenderer share one object.
		Sprite("Heart", ui.transform).gameObject.AddComponent<HeartEffect>().gameObject.AddComponent<MeshRenderer>();
		// The tutorial button has no method wired.
		Add<btnOff>("BtnTutorial", ui.transform).gameObject.AddComponent<UIButton>();

		MessagePopup_l popupL = Add<MessagePopup_l>("MessagePopup_l", null, 1500f);
		popupL.Text = Sprite("Text", popupL.transform);
		popupL.BtnOK = Button("BtnOK", popupL.transform);
		popupL.BtnCancel = Button("BtnCancel", popupL.transform);

		ContinueEffect cont = BuildContinue();
		// Built at x 0, so it is on screen at once, and linked to the in-game UI and the continue
		// effect.
		DiaPackageBuy18 package = BuildDiaPackageBuy18(0f);
		package.ingameUI = ui;
		package.continueEff = cont;

		// SceneManager is given the run's player, UI, fever background and result window.
		scene.playerC = player;
		scene.inGameUI = ui;
		scene.feverBackground = feverBackground;
		scene.resultWindow = BuildResult();
	}

	static ImageNumber Number(string name, Transform parent)
	{
		ImageNumber number = Add<ImageNumber>(name, parent);
		// The Digit sprite sits at y 100000, so Look and Tap skip it wherever the number itself is
		// placed.
		number.Image = Sprite("Digit", number.transform);
		number.Image.transform.localPosition = new Vector3(0f, 100000f, 0f);
		return number;
	}

	static ContinueEffect BuildContinue()
	{
		ContinueEffect cont = Add<ContinueEffect>("ContinueEffect", null);
		Transform c = cont.transform;
		cont.BtnContinue = Button("BtnContinue", c);
		cont.BtnCancel = Button("BtnCancel", c);
		cont.Blow = Sprite("Blow", c);
		cont.RemainNumber = Number("RemainNumber", c);
		cont.RemainGauge = Add<UIProgressBar>("RemainGauge", c);
		cont.TextRemain = Sprite("TextRemain", c);
		cont.TextTopTitle = Sprite("TextTopTitle", c);
		cont.TitleRewardIcon = Sprite("TitleRewardIcon", c);
		cont.TitleRewardText = Sprite("TitleRewardText", c);
		cont.TempObject1 = Obj("TempObject1", c);
		cont.TempObject2 = Obj("TempObject2", c);
		cont.Titletextinfo = Obj("Titletextinfo", c);
		cont.Titletextinfo2 = Obj("Titletextinfo2", c);
		// Two offers, the second named with a _Payment suffix. Each points back to this effect and
		// is deactivated on its own, since it sits at the root rather than under the effect.
		cont.prefabs = new DiaPackageBuy18Continue[2];
		for (int i = 0; i < 2; i++)
		{
			DiaPackageBuy18Continue offer = Add<DiaPackageBuy18Continue>(i == 0 ? "DiaPackageBuy18Continue" : "DiaPackageBuy18Continue_Payment", null);
			offer.btnBuy = Button("BtnBuy", offer.transform);
			offer.btnClose = Button("BtnClose", offer.transform);
			offer.continueEffect = cont;
			offer.gameObject.SetActiveRecursively(false);
			cont.prefabs[i] = offer;
		}
		// Deactivated last, once every child exists, so the whole tree under the effect starts
		// inactive.
		cont.gameObject.SetActiveRecursively(false);
		return cont;
	}

	static ResultWindow BuildResult()
	{
		ResultWindow result = Add<ResultWindow>("ResultWindow", null);
		// BackgroundUnder at x -2000 and ObjResult at exactly x 1000 both fail OnScreen's strict
		// test, so nothing under ObjResult shows until it is moved.
		result.BackgroundUnder = Obj("BackgroundUnder", result.transform, -2000f, 0f, 1f);
		result.ObjResult = Obj("ObjResult", result.transform, 1000f, 35f);
		Transform r = result.ObjResult.transform;
		// One SpriteText per name of the enum, with the first twelve characters, the length of
		// eResultText_, cut off. For example, eResultText_Level gives a child named Level.
		result.text = Enum.GetNames(typeof(ResultWindow.eResultText)).Select(n => Text(n.Substring("eResultText_".Length), r)).ToArray();
		// Enum.GetNames lists names in order of their values, so indexing by the enum value finds
		// the Level text when the values run 0, 1, 2 and so on.
		result.textLevel = result.text[(int)ResultWindow.eResultText.eResultText_Level];
		result.ExpBar = Add<UIProgressBar>("ExpBar", r);
		result.BtnReady = Button("BtnReady", r);
		result.BtnRestart = Button("BtnRestart", r);
		result.bestScore = Sprite("BestScore", r);
		result.MaxTitle = Obj("MaxTitle", r);

		TitleListItem title = Add<TitleListItem>("Title", r);
		title.gameObject.AddComponent<UIListItemContainer>();
		title.Background = Sprite("Background", title.transform);
		title.Score = Number("Score", title.transform);
		title.TitleIcon = Sprite("TitleIcon", title.transform);
		title.Select = Sprite("Select", title.transform);
		title.TitleRewardIcon = Sprite("TitleRewardIcon", title.transform);
		title.TitleRewardText = Sprite("TitleRewardText", title.transform);
		title.Complete = Sprite("Complete", title.transform);
		result.Title = title;

		// Parked at x 1500 until its SetPopupIndex moves it to the origin.
		result.BuyCarPopup = Add<BuyCarPopup>("BuyCarPopup", null, 1500f);
		result.BuyCarPopup.text = Sprite("Text", result.BuyCarPopup.transform);
		result.BuyCarPopup.BtnClose = Button("BtnClose", result.BuyCarPopup.transform);
		// A second PackageBuy, separate from the main menu's, at the root at x 1000.
		result.PackageBuyPopup = BuildPackageBuy(null);
		return result;
	}

	static string PathOf(Transform t)
	{
		// Joins names from the root down with slashes, for example
		// PopupWindow/MessagePopup_NotEnoughDia/BtnOK.
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>Whether a control lies on screen: popups are parked 1000 or more off it.</summary>
	static bool OnScreen(Component c)
	{
		// Uses the world position, so a parent's offset carries over to its children. Exactly 1000
		// counts as off screen, and z is ignored.
		Vector3 p = c.transform.position;
		return Math.Abs(p.x) < 1000f && Math.Abs(p.y) < 1000f;
	}

	/// <summary>PRESS then TAP on the active button on screen whose path is NAME or ends in /NAME, then a frame.</summary>
	public static bool Tap(string name)
	{
		// A bare name such as BtnOK may match several popups' buttons. Parked ones fail OnScreen,
		// and among the rest the first one found is taken; a longer path such as
		// MessagePopup_NotEnoughDia/BtnOK narrows the match to one.
		UIButton button = UnityEngine.Object.FindObjectsOfType(typeof(UIButton)).Cast<UIButton>()
			.FirstOrDefault(b => OnScreen(b) && (PathOf(b.transform) == name || PathOf(b.transform).EndsWith("/" + name)));
		if (button == null)
			return false;
		// PRESS is sent before TAP, the order a finger produces.
		button.OnInput(POINTER_INFO.INPUT_EVENT.PRESS);
		button.OnInput(POINTER_INFO.INPUT_EVENT.TAP);
		// One frame runs after the tap so its effects land before the next command.
		Engine.Frame(FrameTime);
		return true;
	}

	public static void Wait(float seconds)
	{
		// A time of zero or less runs no frame. Otherwise it runs about seconds × 60 frames,
		// rounded up, give or take one from float rounding; for example, 0.5 s is about 30.
		for (float t = 0f; t < seconds; t += FrameTime)
			Engine.Frame(FrameTime);
	}

	/// <summary>Each active control on screen, with its text, frame or value.</summary>
	public static string Look()
	{
		// The first line gives the loaded level and the time scale, which InGameUI.PaymentResult
		// sets back to 1.
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + "\n");
		foreach (MonoBehaviour c in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>())
		{
			// Components that are not text, sprites, progress bars or buttons are visited but
			// print nothing.
			if (!OnScreen(c))
				continue;
			if (c is SpriteText)
				screen.AppendLine(PathOf(c.transform) + ": \"" + ((SpriteText)c).Text + "\"");
			else if (c is PackedSprite)
				screen.AppendLine(PathOf(c.transform) + " [frame " + ((PackedSprite)c).frame + "]");
			else if (c is UIProgressBar)
				screen.AppendLine(PathOf(c.transform) + " <" + ((UIProgressBar)c).Value.ToString("0.00") + ">");
			else if (c is UIButton)
				screen.AppendLine(PathOf(c.transform) + (((UIButton)c).controlIsEnabled ? " (button)" : " (button, off)"));
		}
		return screen.ToString();
	}
}
