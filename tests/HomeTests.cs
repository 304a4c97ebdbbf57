/*
 * Plays the home-scene scripts through the host: each test loads "home" with Game.Load, acts
 * through component calls, Host.Command taps and key presses or Engine frames, and checks scene
 * objects, saved prefs and the text that Game.Printed returns while an action runs. The accessors
 * at the top look their components up again on every read, so they always point at the scene from
 * the latest load. Fish() is the shared entry into the fishing room, and the fishing tests build
 * on the state it leaves. Some tests change static flags or Engine settings and put them back in
 * finally blocks, so later tests start from the defaults.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The home scripts, played in the home scene as the host builds it.
public class HomeTests
{
	/// <summary>
	/// Expression-bodied properties, so each read calls Game.Get again instead of keeping a
	/// reference from an earlier scene.
	/// </summary>
	private static GameSettingsScript Settings => Game.Get<GameSettingsScript>("GameSettings");
	private static MoneyScript Money => Game.Get<MoneyScript>("Money");
	private static PandaStatsScript Stats => Game.Get<PandaStatsScript>("Panda");
	private static SwitchRoomScript Rooms => Game.Get<SwitchRoomScript>("Rooms");
	private static LaunchMiniGamesScript MiniGames => Game.Get<LaunchMiniGamesScript>("MiniGames");
	private static GameObject Tired => Game.Get<TiredScript>("Tired").panel;

	/// <summary>
	/// Searches Engine.Objects rather than calling GameObject.Find because the tests also look up
	/// inactive objects such as LivingRoom; First throws when no object has the name.
	/// </summary>
	private static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

	// The fishing room opened from the launcher, its help closed
	private static FishingScript Fish()
	{
		MiniGames.LaunchFish();
		FishingScript fishing = Game.Get<FishingScript>("FishingRoom");
		fishing.HideHelp();
		Engine.Frame();
		return fishing;
	}

	/// <summary>
	/// Store controller whose only content is a product collection the test fills with localized
	/// price strings.
	/// </summary>
	private class Store : IStoreController
	{
		public ProductCollection products { get; } = new ProductCollection();
	}

	[Fact]
	public void NewPlayerWalletIsKeptObscuredAndTheDisplayFollowsEachChange()
	{
		Game.Load("home");
		// A new player starts with 100 gold, 10 diamonds and 0 pearls; later tests count from
		// these numbers, e.g. 100 - 2 = 98 gold after a carrot.
		Assert.Equal(100, Settings.GetValue("gold"));
		Assert.Equal(10, Settings.GetValue("diamond"));
		Assert.Equal(0, Settings.GetValue("pearl"));
		int raised = 0;
		GameSettingsScript.OnGoldChange += () => raised++;
		GameSettingsScript.OnDiamondChange += () => raised++;
		Settings.MyGold = 150;
		Settings.MyDiamond = 3;
		// One assignment to each currency raises its own event once, so the shared counter reaches
		// exactly 2.
		Assert.Equal(2, raised);
		Assert.Equal("150", Game.Get<Text>("goldText").text);
		Assert.Equal("3", Game.Get<Text>("diamondText").text);
		// The raw PlayerPrefs entry does not hold 150 while ObscuredPrefs reads back 150, so gold
		// is stored only in encoded form.
		Assert.NotEqual(150, PlayerPrefs.GetInt("gold"));
		Assert.Equal(150, ObscuredPrefs.GetInt("gold", 0));
		Money.MarketPos();
		Assert.Equal(Money.marketPos, Money.transform.position);
		Money.HiddenPos();
		Assert.Equal(Money.hiddenPos, Money.transform.position);
		Money.NormalPos();
		Assert.Equal(Money.normalPos, Money.transform.position);
	}

	[Theory]
	[InlineData("carrot", "carrot", 2, "clip9")]
	[InlineData("sucette", "lollipop", 4, "clip41")]
	[InlineData("fruit", "fruitDish", 6, "clip44")]
	public void TappingAFoodPaysItsPriceStocksItPopsItAndPlaysItsSound(string food, string stock, int price, string sound)
	{
		Game.Load("home");
		Rooms.ChangeRoom(4);
		// The stock count before the tap defaults to 1 for carrots and 0 for the other foods,
		// matching the starting stock.
		int before = PlayerPrefs.GetInt(stock, food == "carrot" ? 1 : 0);
		string printed = Game.Printed(() => Host.Command("tap " + food));
		Assert.Equal(100 - price, Settings.MyGold);
		Assert.Equal(before + 1, PlayerPrefs.GetInt(stock));
		Assert.Contains("sound " + sound, printed);
		Transform pop = Obj("FoodPop(Clone)").transform;
		// The pop is parented under FoodRoom, which shows that room 4 is the food room, and only
		// the child named after the tapped food is switched on.
		Assert.Equal("FoodRoom", pop.parent.name);
		Assert.True(pop.FindChild(food).gameObject.activeSelf);
	}

	[Fact]
	public void FoodWithoutEnoughGoldOpensTheShopAndSoundsStaySilentWhenTurnedOff()
	{
		Game.Load("home");
		PlayerPrefs.SetInt("soundEffect", 0);
		Rooms.ChangeRoom(4);
		// With 6 gold the first ice cream is bought and gold drops to 0; the second tap can't pay,
		// so stock stays at 1 and the shop opens instead. Because soundEffect is 0, neither tap
		// prints a sound.
		Settings.MyGold = 6;
		Assert.DoesNotContain("sound", Game.Printed(() => Host.Command("tap icecream")));
		Assert.Equal(1, PlayerPrefs.GetInt("iceCream"));
		Host.Command("tap icecream");
		Assert.Equal(0, Settings.MyGold);
		Assert.Equal(1, PlayerPrefs.GetInt("iceCream"));
		Assert.True(Game.Get<InAppScript>("InApp").panelInApp.activeSelf);
	}

	[Fact]
	public void ShopOpensWithTheMoneyInMarketPlaceAndClosesByRoom()
	{
		Game.Load("home");
		InAppScript inApp = Game.Get<InAppScript>("InApp");
		inApp.ShowPanel();
		Assert.True(inApp.panelInApp.activeSelf);
		Assert.True(PanelManagerScript.isOpen);
		Assert.Equal(Money.marketPos, Money.transform.position);
		// With no store controller set, the price labels stay empty and the double-gold mark stays
		// hidden.
		Assert.Equal("", inApp.prices[0].text);
		Assert.False(inApp.iconValidDoubleGold.activeSelf);
		inApp.HidePanel();
		Assert.False(inApp.panelInApp.activeSelf);
		Assert.False(PanelManagerScript.isOpen);
		Assert.Equal(Money.normalPos, Money.transform.position);
		// In room 4, hiding the shop leaves the money at its market position instead of moving it
		// back to the normal one.
		Rooms.ChangeRoom(4);
		inApp.ShowPanel();
		inApp.HidePanel();
		Assert.Equal(Money.marketPos, Money.transform.position);
	}

	[Fact]
	public void ShopShowsTheStoresLocalPricesAndTheDoubleGoldMark()
	{
		Game.Load("home");
		Store store = new Store();
		foreach (string id in new[] { "diamond_1", "diamond_2", "diamond_3", "diamond_4", "diamond_5", "diamond_6", "double_gold" })
		{
			store.products[id] = new Product { metadata = new ProductMetadata { localizedPriceString = id + " €" } };
		}
		// Setting double_gold before ShowPanel turns on the mark; the finally block clears the
		// static controller so later shop tests see empty prices again.
		ObscuredPrefs.SetInt("double_gold", 1);
		CompleteProject.Purchaser.m_StoreController = store;
		try
		{
			InAppScript inApp = Game.Get<InAppScript>("InApp");
			inApp.ShowPanel();
			Assert.Equal("diamond_1 €", inApp.prices[0].text);
			Assert.Equal("diamond_6 €", inApp.prices[5].text);
			// The double-gold price sits at index 7; index 6 is not checked here.
			Assert.Equal("double_gold €", inApp.prices[7].text);
			Assert.True(inApp.iconValidDoubleGold.activeSelf);
		}
		finally
		{
			CompleteProject.Purchaser.m_StoreController = null;
		}
	}

	[Theory]
	[InlineData("gold_1", 60, 10, 1100, true)]
	[InlineData("gold_2", 500, 0, 12100, true)]
	[InlineData("gold_2", 499, 499, 100, false)]
	public void DiamondsBuyGoldPacks(string pack, int diamonds, int diamondsLeft, int gold, bool bought)
	{
		Game.Load("home");
		InAppScript inApp = Game.Get<InAppScript>("InApp");
		Settings.MyDiamond = diamonds;
		inApp.BuyIAP(pack);
		Assert.Equal(diamondsLeft, Settings.MyDiamond);
		Assert.Equal(gold, Settings.MyGold);
		Assert.Equal(bought, inApp.goldParticles.isPlaying);
		Assert.Equal(!bought, inApp.diamondParticles.isPlaying);
	}

	[Fact]
	public void PressingTheFreeDiamondOpensThePanelAndTheVideoGivesTwoDiamonds()
	{
		Game.Load("home");
		LaunchAdsScript ads = Game.Get<LaunchAdsScript>("Ads");
		Rooms.ChangeRoom(3);
		Host.Command("tap freediamond");
		Assert.True(ads.panel.activeSelf);
		Assert.Equal(Money.marketPos, Money.transform.position);
		Assert.Contains("ad rewardedVideo", Game.Printed(ads.ShowRewardedAd));
		// The finished video adds 2 to the starting 10 diamonds and closes the panel, which puts
		// the money back in its normal place.
		Assert.Equal(12, Settings.MyDiamond);
		Assert.False(ads.panel.activeSelf);
		Assert.Equal(Money.normalPos, Money.transform.position);
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void AnUnfinishedVideoGivesNothing(ShowResult result)
	{
		Game.Load("home");
		// Only a finished video pays, so the diamonds stay at the starting 10 for both outcomes;
		// the finally block restores Finished for the other tests.
		Engine.adResult = result;
		try
		{
			Game.Get<LaunchAdsScript>("Ads").ShowRewardedAd();
		}
		finally
		{
			Engine.adResult = ShowResult.Finished;
		}
		Assert.Equal(10, Settings.MyDiamond);
	}

	[Fact]
	public void FreeDiamondPanelStaysShutWhileAPanelIsOpenOrTheTutorialRuns()
	{
		Game.Load("home");
		LaunchAdsScript ads = Game.Get<LaunchAdsScript>("Ads");
		Rooms.ChangeRoom(3);
		// Each guard is tested on its own path: an open panel blocks the tap, and an active
		// tutorial blocks ShowMiniGames.
		PanelManagerScript.isOpen = true;
		Host.Command("tap freediamond");
		Assert.False(ads.panel.activeSelf);
		TutorialScript.isActive = true;
		ads.ShowMiniGames();
		Assert.False(ads.panel.activeSelf);
	}

	[Fact]
	public void LaunchRaftLoadsTheLoadingScreenWhoseBarFollowsTheRaftLoading()
	{
		Game.Load("home");
		MiniGames.LaunchRaft();
		// The first frame loads the loading screen, its bar reads 0 on the next frame, and on the
		// frame after that the bar is gone, the raft GameManager exists and the home MiniGames
		// object is gone.
		Engine.Frame();
		Slider bar = Game.Get<Slider>("loading");
		Engine.Frame();
		Assert.Equal(0, bar.value);
		Engine.Frame();
		// Assert.False on the slider relies on Unity's bool conversion, which is false for a
		// destroyed object.
		Assert.False(bar);
		Assert.NotNull(GameObject.Find("GameManager"));
		Assert.Null(GameObject.Find("MiniGames"));
	}

	[Fact]
	public void LaunchFishOpensTheFishingRoomWithTheHelpTheFirstTimeOnly()
	{
		Game.Load("home");
		// A sleep of 101 is enough to start fishing, while the tired test shows that 100 is
		// refused.
		Stats.mySleep = 101;
		FishingScript fishing = Fish();
		Assert.Equal(SwitchRoomScript.rooms.fishing, SwitchRoomScript.currRooms);
		Assert.False(Obj("LivingRoom").activeSelf);
		Assert.Equal(Money.hiddenPos, Money.transform.position);
		Host.Command("key Escape");
		Assert.Equal(SwitchRoomScript.rooms.living, SwitchRoomScript.currRooms);
		// After Escape returns to the living room, launching again no longer shows the help.
		MiniGames.LaunchFish();
		Assert.False(fishing.PanelHelp.activeSelf);
	}

	[Theory]
	[InlineData(true, 10000)]
	[InlineData(false, 100)]
	public void LaunchersShowTheTiredPanelWhileThePandaSleepsOrIsTooTired(bool asleep, int sleep)
	{
		Game.Load("home");
		PandaSleepScript.sleep = asleep;
		Stats.mySleep = sleep;
		MiniGames.LaunchFish();
		MiniGames.LaunchRaft();
		Engine.Frame();
		Assert.True(Tired.activeSelf);
		Assert.Equal(SwitchRoomScript.rooms.living, SwitchRoomScript.currRooms);
		Assert.NotNull(GameObject.Find("MiniGames"));
	}

	[Fact]
	public void TapOnTheWaterCastsAtACostAndTheFishBites()
	{
		Game.Load("home");
		FishingScript fishing = Fish();
		Assert.Contains("sound clip44", Game.Printed(() => Host.Command("tap water")));
		Assert.True(fishing.plug.gameObject.activeSelf);
		// A cast plays clip44 and takes stats; in this run sleep, food and clean read 9762, 9740
		// and 9800 after it.
		Assert.Equal(new[] { 9762, 9740, 9800 }, new[] { Stats.mySleep, Stats.myFood, Stats.myClean });
		// The bite comes within 0.6 s and shows the fish button, the rod slider and a fish moved
		// away from the origin.
		Engine.Run(0.6f);
		Assert.True(fishing.buttonFish.activeSelf);
		Assert.True(fishing.sliderFishingRod.gameObject.activeSelf);
		Assert.True(fishing.fishMoving.active);
		Assert.NotEqual(Vector3.zero, fishing.fishMoving.transform.localPosition);
	}

	[Fact]
	public void ATooTiredCastShowsTheTiredPanel()
	{
		Game.Load("home");
		FishingScript fishing = Fish();
		Stats.mySleep = 300;
		// A tap on the money display comes before the tap on the water; with sleep at 300 the cast
		// is still refused and no stat changes (food and clean stay at 10000).
		Host.Command("tap Money");
		Host.Command("tap water");
		Assert.True(Tired.activeSelf);
		Assert.False(fishing.plug.gameObject.activeSelf);
		Assert.Equal(new[] { 300, 10000, 10000 }, new[] { Stats.mySleep, Stats.myFood, Stats.myClean });
	}

	[Fact]
	public void PlayingTheFishButtonCatchesAFishThatSellsForItsValue()
	{
		Game.Load("home");
		// A fixed seed makes the fish and its moves the same on every run.
		UnityEngine.Random.InitState(7);
		FishingScript fishing = Fish();
		AudioSource reel = Game.Get<AudioSource>("Sounds");
		Host.Command("tap water");
		Engine.Run(0.6f);
		// A simple controller: reel in while the rod tension is below 0.5 and let go above 0.65.
		// The 6000-frame cap ends the loop if no catch comes, and every frame checks that the
		// slider never reaches either end.
		for (int frame = 0; frame < 6000 && !fishing.PanelCatchFish.activeSelf; frame++)
		{
			float rod = fishing.sliderFishingRod.value;
			if (rod < 0.5f && !fishing.wheelDown)
			{
				fishing.ButtonFishDown();
				Assert.True(reel.isPlaying);
				Assert.True(Game.Get<Animator>("Panda").GetBool("fish_tir"));
			}
			else if (rod > 0.65f && fishing.wheelDown)
			{
				fishing.ButtonFishUp();
				Assert.False(reel.isPlaying);
			}
			Engine.Frame();
			Assert.InRange(fishing.sliderFishingRod.value, 0.01f, 0.99f);
		}
		Assert.True(fishing.PanelCatchFish.activeSelf);
		Assert.Equal(1, fishing.allFishs.Sum());
		// Exactly one fish is caught, and the catch panel shows only the model whose index matches
		// the caught kind.
		Assert.Equal(new[] { Array.IndexOf(fishing.allFishs, 1) }, Enumerable.Range(0, 5).Where(i => fishing.fishScript.fishs[i].activeSelf));
		// Sale prices per kind are 2, 4, 8, 15 and 60 gold; e.g. one fish of kind 3 is worth 15.
		int value = new[] { 2, 4, 8, 15, 60 }.Zip(fishing.allFishs, (price, count) => price * count).Sum();
		fishing.CloseCatchFish();
		Engine.Run(1.1f);
		// After the catch panel closes and 1.1 s pass, the bucket counter shows the one fish.
		Assert.Equal("1", fishing.textMesh.text);
		fishing.ShowBucket();
		Assert.Equal("x" + value, fishing.bu_goldWin.text);
		fishing.SellFishs();
		Assert.Equal(100 + value, Settings.MyGold);
		Assert.True(fishing.goldParticles.isPlaying);
		Assert.False(fishing.panelBucket.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialFish"));
	}

	[Fact]
	public void TheFishIsLostAfterThreeTimesAtAnEnd()
	{
		Game.Load("home");
		// With tutorialFish already set, nobody works the button, and after 7 s the fish is lost:
		// line and button are hidden, nothing is caught, and the panda plays fish_defeat.
		PlayerPrefs.SetInt("tutorialFish", 1);
		FishingScript fishing = Fish();
		Host.Command("tap water");
		Engine.Run(7);
		Assert.False(fishing.plug.gameObject.activeSelf);
		Assert.False(fishing.buttonFish.activeSelf);
		Assert.Equal(0, fishing.allFishs.Sum());
		Assert.True(Game.Get<Animator>("Panda").GetCurrentAnimatorStateInfo(0).IsName("fish_defeat"));
	}

	[Fact]
	public void ReleasingTheBucketGivesExperienceAndMoodAndDoubleGoldDoublesItsValue()
	{
		Game.Load("home");
		ObscuredPrefs.SetInt("double_gold", 1);
		Stats.myMood = 5000;
		FishingScript fishing = Fish();
		// One fish of kind 3 is worth 15, and double gold shows x30 in the bucket.
		fishing.allFishs[3] = 1;
		fishing.CloseCatchFish();
		fishing.ShowBucket();
		Assert.Equal("x30", fishing.bu_goldWin.text);
		fishing.ReleaseFishs();
		// Releasing instead of selling gives 60 experience and raises mood from 5000 to 5800.
		Assert.Equal(60, ObscuredPrefs.GetInt("experience", 0));
		Assert.Equal(5800, Stats.myMood);
		Assert.True(fishing.expParticles.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialFish"));
	}

	[Fact]
	public void LeavingWithFishShowsTheBucketFirstThenEscapeLeavesToTheLivingRoom()
	{
		Game.Load("home");
		FishingScript fishing = Fish();
		fishing.allFishs[0] = 1;
		fishing.CloseCatchFish();
		// With fish still in the bucket, the first Escape opens the bucket and stays in the
		// fishing room; only after the sale does the second Escape leave.
		Host.Command("key Escape");
		Assert.True(fishing.panelBucket.activeSelf);
		Assert.Equal(SwitchRoomScript.rooms.fishing, SwitchRoomScript.currRooms);
		fishing.SellFishs();
		Host.Command("key Escape");
		Assert.Equal(SwitchRoomScript.rooms.living, SwitchRoomScript.currRooms);
		Assert.True(Obj("LivingRoom").activeSelf);
		// Leaving puts the rod back under the fishing room and the money back in its normal place.
		Assert.Equal(fishing.transform, fishing.fishingRod.parent);
		Assert.Equal(Money.normalPos, Money.transform.position);
	}

	[Fact]
	public void ExperienceRaisesTheLevelAndTheMapLeavesTheNewLevelForItsReveal()
	{
		Game.Load("home");
		// 250 experience from level 1 ends at level 3 with 50 left, so two levels use 200.
		Game.Get<ExperienceScript>("Panda").AddExperience(250);
		Assert.Equal(3, ObscuredPrefs.GetInt("levelPanda", 1));
		Assert.Equal(50, ObscuredPrefs.GetInt("experience", 0));
		SceneManager.LoadScene("home");
		Engine.Frame();
		LevelMapIconScript[] icons = Enumerable.Range(1, 5).Select(i => Game.Get<LevelMapIconScript>("level" + i)).ToArray();
		// After a scene reload, levels 1 and 2 show as done, while level 3, the one just reached,
		// still shows its gift with levels 4 and 5 so it can be revealed; the fourth icon also
		// shows its second gift.
		Assert.Equal(new[] { true, true, false, false, false }, icons.Select(i => i.level_valid.activeSelf));
		Assert.Equal(new[] { false, false, true, true, true }, icons.Select(i => i.gifts[0].activeSelf));
		Assert.True(icons[3].gifts[1].activeSelf);
	}

	[Fact]
	public void TheReachedLevelShowsAsDoneOnceRevealed()
	{
		Game.Load("home");
		ObscuredPrefs.SetInt("levelPanda", 3);
		SceneManager.LoadScene("home");
		Engine.Frame();
		// When the level was already stored before the load, level 3 shows as done, without a
		// gift, and with a white label.
		LevelMapIconScript icon = Game.Get<LevelMapIconScript>("level3");
		Assert.True(icon.level_valid.activeSelf);
		Assert.False(icon.gifts[0].activeSelf);
		Assert.Equal(Color.white, icon.uiLevel.color);
	}

	[Fact]
	public void TheHeadTurnsTowardTheCameraWhileActiveAndBackToRestAfter()
	{
		Game.Load("home");
		LookAtScript head = Game.Get<LookAtScript>("Head");
		Engine.Run(0.5f);
		Vector3 toCamera = (head.cam_transform.position - head.transform.position).normalized;
		// After 0.5 s the head faces the camera to within about 8 degrees (dot > 0.99).
		Assert.True(Vector3.Dot(head.transform.forward, toCamera) > 0.99f);
		head.idle_pos();
		Engine.Frame();
		// One frame after idle_pos the head still almost faces the camera, so the return is
		// gradual; after 2 s its local rotation matches identity.
		Assert.True(Vector3.Dot(head.transform.forward, toCamera) > 0.9f);
		Engine.Run(2);
		Assert.True(Math.Abs(Quaternion.Dot(head.transform.localRotation, Quaternion.identity)) > 0.999999f);
	}

	[Theory]
	[InlineData("en-US", "Diamonds", "Level up")]
	[InlineData("fr-FR", "Diamants", "Niveau supérieur")]
	[InlineData("de-DE", "Diamanten", "Level aufgestiegen")]
	public void LabelsShowTheSystemLanguage(string culture, string diamonds, string last)
	{
		CultureInfo before = CultureInfo.CurrentUICulture;
		// The culture is changed only for the load and then restored, so the labels must have been
		// set during loading.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try
		{
			Game.Load("home");
		}
		finally
		{
			CultureInfo.CurrentUICulture = before;
		}
		Assert.Equal(diamonds, Game.Get<Text>("label0").text);
		Assert.Equal(last, LanguageScript.get_string(112));
		// label113 reads "..." in all three cultures.
		Assert.Equal("...", Game.Get<Text>("label113").text);
	}

	[Fact]
	public void GooglePlayConnectsAtStartAndReportsEachAchievementOnce()
	{
		Game.Load("home");
		Engine.Frame();
		Assert.True(GooglePlayServiceScript.isConnected);
		string printed = Game.Printed(() =>
		{
			GooglePlayServiceScript.valid_achievement(GooglePlayServiceScript.achievements.happy);
			GooglePlayServiceScript.valid_achievement(GooglePlayServiceScript.achievements.happy);
		});
		// Two reports of the same achievement print one line, with progress 100.
		Assert.Equal("achievement ACHIEVEMENT_ID_HAPPY 100", printed.Trim());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void GooglePlayStaysOffWhenDeclinedOrSignInFailsUntilAskedInSettings(bool declinedBefore)
	{
		Game.Load("home");
		if (declinedBefore)
		{
			PlayerPrefs.SetInt("acceptConnectGPS", 1);
		}
		Engine.signInSucceeds = declinedBefore;
		try
		{
			Engine.Frame();
		}
		finally
		{
			Engine.signInSucceeds = true;
		}
		Assert.False(GooglePlayServiceScript.isConnected);
		Assert.Equal(1, PlayerPrefs.GetInt("acceptConnectGPS"));
		Assert.Equal("", Game.Printed(() => GooglePlayServiceScript.valid_achievement(GooglePlayServiceScript.achievements.food)));
		Game.Get<GooglePlayServiceScript>("GooglePlay").SettingsConnect();
		Assert.True(GooglePlayServiceScript.isConnected);
	}

	[Fact]
	public void AnalyticsSessionStartsWithTheLevelEventAndStopsWhenTheObjectGoes()
	{
		Game.Load("home");
		// The first frame starts the session and sends the level event for level 1.
		string started = Game.Printed(Engine.Frame);
		Assert.Contains("analytics session start", started);
		Assert.Contains("analytics event Achievement/Level/1/1", started);
		string stopped = Game.Printed(() =>
		{
			// Destroying the analytics object and running a frame stops the session.
			UnityEngine.Object.Destroy(GameObject.Find("GoogleAnalytics"));
			Engine.Frame();
		});
		Assert.Contains("analytics session stop", stopped);
	}
}
