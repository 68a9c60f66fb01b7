/*
 * Tests for in-race components, such as booster flames, heart and pickup effects, fever, digit
 * sprites and title rows. Each test first calls Game.Load or Game.Race to get a fresh PlayerInfo
 * and the InGame scene. It then finds components with Game.Find, calls their methods directly, and
 * advances simulated time with Scenes.Wait before it checks positions, colours, sprite frames and
 * counts. The timing checks rely on the iTween replacement moving values over the requested time
 * and then removing itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests {
	[Fact]
	public void BossBoosterBase_FindsItsFlamesAndMeshesByName()
	{
		Game.Load("InGame");
		BossBoosterBase boss = Game.Find<BossBoosterBase>();
		// The booster parts are asserted by name and in order, so renaming or reordering Mesh1 to
		// Mesh4 in the scene breaks this test.
		Assert.Equal(new[] { "boost_base1", "boost_base2" }, new[] { boss.base1.name, boss.base2.name });
		Assert.Equal(new[] { "Mesh1", "Mesh2", "Mesh3", "Mesh4" }, boss.meshObject.Select(m => m.name));
		boss.SetBBType(1);
		Assert.Equal(1, boss.currentType);
	}

	[Fact]
	public void BoosterBase_SetBBKindColoursTheFlameAndShowsItsMesh()
	{
		Game.Race();
		BoosterBase booster = SceneManager.instance.playerC.boosterC.boosterBase;
		booster.SetBBKind(2);
		// Assert.Equal compares each colour channel exactly, so the literals must match the stored
		// floats to the last bit, not just approximately.
		Assert.Equal(new Color(1f, 0.7333333253860474f, 0f, 0f), booster.base1.GetComponent<ParticleAnimator>().colorAnimation[0]);
		Assert.Equal(new Color(1f, 0.9843137264251709f, 0.05098039284348488f, 1f), booster.base2.GetComponent<ParticleAnimator>().colorAnimation[2]);
		// Kind 2 shows only the third of the four meshes, so meshObject is indexed directly by
		// kind.
		Assert.Equal(new[] { false, false, true, false }, booster.meshObject.Select(m => m.active));
		Assert.Equal(2, booster.currentKind);
	}

	[Fact]
	public void HeartEffect_FliesOffFadesAndHidesItself()
	{
		Game.Race();
		HeartEffect heart = Game.Find<HeartEffect>();
		heart.Close();
		// The times add up: at 0.55 s the heart has reached (-350, -70); at 0.85 s it is part
		// faded and scaled past 2; by 1.35 s it is hidden, with its position and alpha reset.
		Scenes.Wait(0.55f);
		Assert.Equal(new[] { -350f, -70f }, new[] { heart.transform.localPosition.x, heart.transform.localPosition.y });
		Scenes.Wait(0.3f);
		Assert.True(heart.renderer.material.color.a < 0.6f && heart.transform.localScale.x > 2f);
		Scenes.Wait(0.5f);
		Assert.False(heart.gameObject.active);
		Assert.Equal(Vector3.zero.x, heart.transform.localPosition.x);
		Assert.Equal(1f, heart.renderer.material.color.a);
		// iTween components destroy themselves once their time has elapsed, so none should be left
		// on the heart after the whole sequence.
		Assert.Null(heart.GetComponent<iTween>());
	}

	[Fact]
	public void EffectSetting_AOneShotEffectRisesThenDestroysItself()
	{
		Game.Race();
		TriggerEvent coin = Game.Find<TriggerEvent>("Coin10");
		coin.ShowEffect();
		EffectSetting effect = Game.Find<EffectSetting>();
		// The one-shot effect is spawned at the coin's depth, so both z values match.
		Assert.Equal(coin.transform.position.z, effect.transform.position.z);
		Scenes.Wait(0.3f);
		// Checked twice: after 0.3 s the effect has risen to a local y between 0.2 and 0.4. After
		// another 0.3 s it is gone, and Assert.False works here because Unity's bool conversion of
		// a destroyed object is false.
		Assert.InRange(effect.transform.localPosition.y, 0.2f, 0.4f);
		Scenes.Wait(0.3f);
		Assert.False(effect);
	}

	[Fact]
	public void MagnetItem_PullsInTheItemsAndCollectsThem()
	{
		Game.Race();
		// One second of racing is enough for the magnet to collect every pickup in the scene: 111
		// coins, a yellow fever value of 0.2 to three decimals, and no TriggerEvent left.
		Scenes.Wait(1f);
		Assert.Equal(111, SceneManager.instance.inGameUI.coin);
		Assert.Equal(0.2f, SceneManager.instance.inGameUI.feverGauge.Fever_Yellow.Value, 3);
		Assert.Empty(Object.FindObjectsOfType(typeof(TriggerEvent)));
	}

	[Fact]
	public void FeverBackground_RunsTheFeverAndUpgradesTheBoosterAtItsEnd()
	{
		Game.Race();
		Player player = SceneManager.instance.playerC;
		FeverBackground fever = SceneManager.instance.feverBackground;
		Assert.Equal(300f, player.currentSpeed);
		// UseFever doubles the speed from 300 to 600, and the background starts at z 300. By 0.5 s
		// it has moved to between 260 and 280.
		fever.FeverStart(2f);
		player.UseFever();
		Assert.True(player.fever);
		Assert.Equal(600f, player.currentSpeed);
		Assert.Equal(300f, fever.transform.localPosition.z);
		Scenes.Wait(0.5f);
		Assert.InRange(fever.transform.localPosition.z, 260f, 280f);
		Scenes.Wait(1f);
		Assert.Equal(300f, player.currentSpeed);
		// After FeverEnd and a short wait, the fever flag is cleared and the booster has its
		// upgraded flame, with an emitter minSize of 30.
		SceneManager.instance.FeverEnd();
		Scenes.Wait(0.2f);
		Assert.False(player.fever);
		Assert.Equal(300f, player.currentSpeed);
		Assert.Equal(30f, player.boosterC.boosterBase.base1.GetComponent<ParticleEmitter>().minSize);
	}

	[Fact]
	public void FeverGaugeEffect_FillsDrainsAndEndsTheFever()
	{
		Game.Race();
		Scenes.Wait(1f);
		InGameUI ui = SceneManager.instance.inGameUI;
		FeverGaugeEffect gauge = ui.feverGauge;
		gauge.SetFeverGauge(3f, 5f);
		// Worked numbers: SetFeverGauge(3, 5) fills both bars to 3/5 = 0.6. Damaged(1, 5) drops
		// yellow at once to (3 - 1)/5 = 0.4, while red stays at 0.6 and drains to 0.4 within two
		// seconds.
		gauge.Damaged(1f, 5f);
		Assert.Equal(0.4f, gauge.Fever_Yellow.Value, 3);
		Assert.Equal(0.6f, gauge.Fever_Red.Value, 3);
		Scenes.Wait(2f);
		Assert.Equal(0.4f, gauge.Fever_Red.Value, 3);

		// From the state left above, four booster pickups are enough to start the fever.
		for (int i = 0; i < 4; i++)
			ui.GetBoosterItem();
		Assert.True(SceneManager.instance.playerC.fever);
		Scenes.Wait(2.5f);
		// Halfway through the fever the yellow bar is about 0.5, checked to one decimal. After
		// three more seconds the bars, the Fever_On glow and the fever flag are all cleared.
		Assert.Equal(0.5f, gauge.Fever_Yellow.Value, 1);
		Scenes.Wait(3f);
		Assert.Equal(0f, gauge.Fever_Red.Value);
		Assert.Equal(0f, gauge.Fever_On.Color.a);
		Assert.False(SceneManager.instance.playerC.fever);
	}

	[Fact]
	public void ImageNumber_LaysOutOneDigitSpriteACharacter()
	{
		Game.Load("InGame");
		ImageNumber number = Game.Find<ImageNumber>("Score");
		number.option = ImageNumber.Option.Comma;
		// With Comma, 1234 becomes five sprites, 1 , 2 3 4, where frame 10 is the separator and
		// each sprite sits to the right of the one before.
		number.Number = 1234;
		Assert.Equal(new[] { 1, 10, 2, 3, 4 }, number.conImage.Select(s => s.frame));
		Assert.True(number.conImage[1].transform.localPosition.x < number.conImage[2].transform.localPosition.x);
		Assert.Equal(1234, number.Number);

		number.option = ImageNumber.Option.Time;
		// With Time, 83450 shows as eight sprites, 01:23:45. Read as milliseconds, this is 1
		// minute and 23.45 seconds, with frame 10 again as the separator.
		number.Number = 83450;
		Assert.Equal(new[] { 0, 1, 10, 2, 3, 10, 4, 5 }, number.conImage.Select(s => s.frame));

		number.option = ImageNumber.Option.Comma;
		number.Number = 999999999;
		// The 9-digit number is set first, so conImage holds more sprites than 1,234,567 needs,
		// and only the first nine are checked. The separators at indexes 1 and 5 are scaled down
		// to 1/2.4 of a digit.
		number.Number = 1234567;
		float small = 1f / 2.4f;
		Assert.Equal(new[] { 1f, small, 1f, 1f, 1f, small, 1f, 1f, 1f }, number.conImage.Take(9).Select(s => s.transform.localScale.x));
	}

	[Fact]
	public void TitleListItem_ShowsATitlesRewardAndWhetherItIsWonAndEquipped()
	{
		PlayerInfo info = Game.Load("InGame");
		// Title 5 is marked won (entry 0) while myTitle is 6, so its row shows the gold background
		// and the Complete mark. Title 14 below is not won and gets the dimmed background.
		info.myTitle = 6f;
		info.successfulTiltle[5] = 0;
		TitleListItem item = Game.Find<TitleListItem>();
		item.SetTitle(DataManager.instance.GetMission_Title(5));
		Assert.Equal(new[] { 5, 5, 0 }, new[] { item.TitleIcon.frame, item.TitleRewardText.frame, item.TitleRewardIcon.frame });
		Assert.Equal(210000, item.Score.Number);
		Assert.Equal(1f, item.Background.Color.r);
		Assert.True(item.Complete.gameObject.active);
		// SetTitle must also register the row's controls with its UIListItemContainer.
		Assert.NotEmpty(item.GetComponent<UIListItemContainer>().controls);

		item.SetTitle(DataManager.instance.GetMission_Title(14));
		Assert.Equal(7, item.TitleRewardIcon.frame);
		Assert.Equal(0.5f, item.Background.Color.r);
		Assert.False(item.Complete.gameObject.active);
	}
}
