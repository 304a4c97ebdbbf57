/*
 * Build creates each manager as its own root object through the small helpers below, then links
 * them: the money, tired, room switch and panda components are handed to several scripts, so the
 * fishing room, mini games and ads share the same instances. Seven rooms hang under the room
 * switcher, two of them receive the food market and the fishing scene, and five icons make up the
 * level map. Placeholders.Fill runs last over every root and only fills fields still null, so
 * every link set here is kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The panda's home, built in code with the object names the home scripts look up; panels start hidden.
public static class HomeScene
{
	/// <summary>
	/// Order matters: the i-th name gets both the i-th child of the pop prefab and the i-th market
	/// collider at x = 2i - 8, so the nine entries run from x = -8 to x = 8, two units apart.
	/// </summary>
	static readonly string[] foods = { "bamboucake", "fruit", "icecream", "sucette", "banana", "rice", "candy", "dragonfruit", "carrot" };
	/// <summary>
	/// Indexes into this list are used below: 3 gets the freediamond collider, 4 the FoodScript
	/// market and 6 the FishingScript.
	/// </summary>
	static readonly string[] roomNames = { "LivingRoom", "Kitchen", "Bathroom", "Bedroom", "FoodRoom", "Dressing", "FishingRoom" };

	public static void Build()
	{
		Camera cam = Add<Camera>("Main Camera", null);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Add<GameSettingsScript>("GameSettings", null);
		Add<FoodStockScript>("FoodStock", null);
		SoundsScript sounds = Add<SoundsScript>("Sounds", null);
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.clips = Enumerable.Range(0, 83).Select(i => new AudioClip { name = "clip" + i }).ToArray();
		LanguageScript language = Add<LanguageScript>("Language", null);
		// Each public TextAsset field is loaded from a file next to the executable, named after
		// the field with _xml turned into .xml, so a field a_xml reads a.xml; a missing file makes
		// File.ReadAllText throw and stops the build.
		foreach (FieldInfo field in typeof(LanguageScript).GetFields().Where(f => f.FieldType == typeof(TextAsset)))
			field.SetValue(language, new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, field.Name.Replace("_xml", ".xml")))));
		Transform labels = Obj("Labels", null).transform;
		foreach (int reference in new[] { 0, 1, 43, 44, 61, 113 })
		{
			Add<Text>("label" + reference, labels).gameObject.AddComponent<LanguageReferenceScript>().reference = reference;
		}
		Add<GooglePlayServiceScript>("GooglePlay", null);
		GoogleAnalyticsScript analytics = Add<GoogleAnalyticsScript>("GoogleAnalytics", null);
		analytics.googleAnalytics = analytics.gameObject.AddComponent<GoogleAnalyticsV4>();

		MoneyScript money = Add<MoneyScript>("Money", null);
		// The chained assignment gives normalPos and the actual position the same value, (0, 4,
		// 0).
		money.normalPos = money.transform.position = new Vector3(0, 4, 0);
		money.marketPos = new Vector3(4, 4, 0);
		money.hiddenPos = new Vector3(0, 9, 0);

		GameObject panda = Obj("Panda", null, typeof(Animator), typeof(PandaStatsScript), typeof(ExperienceScript), typeof(PandaAnimationScript));
		panda.transform.position = new Vector3(0, -2, 0);
		LookAtScript head = Add<LookAtScript>("Head", panda.transform);
		head.transform.localPosition = new Vector3(0, 1.5f, 0);
		head.cam_transform = cam.transform;
		head.damping = 5;
		head.active = true;
		Transform hand = Obj("Hand", panda.transform).transform;

		TiredScript tired = Add<TiredScript>("Tired", null);
		tired.panel = Hidden<Transform>("tiredPanel", tired.transform).gameObject;
		InAppScript inApp = Add<InAppScript>("InApp", null);
		inApp.panelInApp = Hidden<Transform>("panelInApp", inApp.transform).gameObject;
		inApp.iconValidDoubleGold = Hidden<Transform>("iconValidDoubleGold", inApp.transform).gameObject;
		// price0 to price7 sit under the inactive panel, so they are inactive in the hierarchy
		// too.
		inApp.prices = Many<Text>("price", 8, inApp.panelInApp.transform);
		inApp.moneyScript = money;

		SwitchRoomScript switchRoom = Add<SwitchRoomScript>("Rooms", null);
		// The array given to allRooms is also kept locally in roomNames order, so rooms[i] is the
		// room named roomNames[i].
		GameObject[] rooms = switchRoom.allRooms = roomNames.Select(n => Hidden<Transform>(n, switchRoom.transform).gameObject).ToArray();
		Collider("freediamond", rooms[3].transform, 10, new Vector3(3, 1, 0));

		FoodScript market = rooms[4].AddComponent<FoodScript>();
		market.inApp = inApp;
		// Prefabs is an inactive root, so the FoodPop template and its food children are inactive
		// in the hierarchy while they stay under it.
		Transform prefabs = Hidden<Transform>("Prefabs", null);
		FoodMarketScript pop = Add<FoodMarketScript>("FoodPop", prefabs);
		pop.gameObject.AddComponent<Rigidbody>();
		pop.all_foods = foods.Select(f => Hidden<Transform>(f, pop.transform).gameObject).ToArray();
		market.prefab = pop.gameObject;
		for (int i = 0; i < foods.Length; i++)
		{
			Collider(foods[i], market.transform, 12, new Vector3(2 * i - 8, 0, 0));
		}

		FishingScript fishing = rooms[6].AddComponent<FishingScript>();
		Transform room = fishing.transform;
		Collider("water", room, 11, new Vector3(0, -1, 0)).transform.localScale = new Vector3(12, 2, 1);
		fishing.moneyScript = money;
		fishing.cam = cam.transform;
		fishing.posCamRob = Add<Transform>("posCamRob", room);
		fishing.posCamRob.position = new Vector3(0, 0, -6);
		fishing.posRob = Many<Transform>("posRob", 2, room);
		fishing.color = new[] { Color.white, new Color(0, 1, 0), new Color(1, 0, 0) };
		fishing.plug = Hidden<Transform>("plug", room);
		fishing.line = Hidden<LineRenderer>("line", room);
		fishing.circleMaterial = Hidden<MeshRenderer>("circle", room);
		fishing.myFish = Hidden<Transform>("myFish", room).gameObject;
		fishing.handAnim = Hidden<Animator>("tutorialHand", room);
		fishing.buttonFish = Hidden<Transform>("buttonFish", room).gameObject;
		fishing.sliderFishingRod = Hidden<Slider>("sliderFishingRod", room);
		fishing.sliderfishLife = Hidden<Slider>("sliderfishLife", room);
		fishing.sliderfishLife.value = 1;
		fishing.PanelHelp = Hidden<Transform>("PanelHelp", room).gameObject;
		fishing.PanelCatchFish = Hidden<Transform>("PanelCatchFish", room).gameObject;
		// rarity0 to rarity4 sit under PanelCatchFish and are stored as GameObjects; the same
		// pattern gives fish0 to fish4 under fishes.
		fishing.childRarity = Many<Transform>("rarity", 5, fishing.PanelCatchFish.transform).Select(t => t.gameObject).ToArray();
		fishing.icon_fishAnim = Many<Animator>("icon_fish", 5, room);
		fishing.panelBucket = Hidden<Transform>("panelBucket", room).gameObject;
		fishing.fishScript = Add<FishScript>("fishes", room);
		fishing.fishScript.fishs = Many<Transform>("fish", 5, fishing.fishScript.transform).Select(t => t.gameObject).ToArray();
		fishing.fishMoving = Add<FishMovingScript>("fishShadow", room);
		// The fishing room and the mini games are given the panda's own components, so both act on
		// the same stats.
		fishing.experienceScript = panda.GetComponent<ExperienceScript>();
		fishing.pandaAnim = panda.GetComponent<PandaAnimationScript>();
		fishing.pandaStats = panda.GetComponent<PandaStatsScript>();
		fishing.pandaHand = hand;
		fishing.tiredScript = tired;
		fishing.switchRoom = switchRoom;

		LaunchMiniGamesScript miniGames = Add<LaunchMiniGamesScript>("MiniGames", null);
		miniGames.pandaStats = fishing.pandaStats;
		miniGames.tired = tired;
		miniGames.switchRoom = switchRoom;
		LaunchAdsScript ads = Add<LaunchAdsScript>("Ads", null);
		ads.panel = Hidden<Transform>("adsPanel", ads.transform).gameObject;
		ads.money = money;
		ads.switchRoom = switchRoom;

		Transform map = Obj("LevelMap", null).transform;
		// Levels run 1 to 5; only even levels get their second gift active and the third is never
		// active, so level 3 has { true, false, false } and children gift3_0 to gift3_2.
		for (int level = 1; level <= 5; level++)
		{
			LevelMapIconScript icon = Add<LevelMapIconScript>("level" + level, map);
			icon.value_level = level;
			icon.active_gifts = new[] { true, level % 2 == 0, false };
			icon.gifts = Many<Transform>("gift" + level + "_", 3, icon.transform).Select(t => t.gameObject).ToArray();
			icon.background_active_glow = Hidden<Transform>("glow" + level, icon.transform).gameObject;
			icon.background_active = Hidden<Transform>("background" + level, icon.transform).gameObject;
			icon.level_valid = Hidden<Transform>("valid" + level, icon.transform).gameObject;
		}

		// ToList snapshots the roots first, so the loop visits only objects that existed before
		// filling; Fill leaves every field already set above untouched.
		foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null).ToList())
		{
			Placeholders.Fill(root);
		}
	}

	static GameObject Obj(string name, Transform parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.transform.SetParent(parent);
		return go;
	}

	/// <summary>
	/// Creates a one-component object and returns that component; for T = Transform it returns the
	/// object's own transform.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Deactivates the whole object, so every child later added under it is inactive in the
	/// hierarchy.
	/// </summary>
	static T Hidden<T>(string name, Transform parent) where T : Component
	{
		T component = Add<T>(name, parent);
		component.gameObject.SetActive(false);
		return component;
	}

	/// <summary>
	/// The index is appended to the name, so Many("posRob", 2, room) makes posRob0 and posRob1.
	/// </summary>
	static T[] Many<T>(string name, int count, Transform parent) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent)).ToArray();
	}

	static GameObject Collider(string name, Transform parent, int layer, Vector3 position)
	{
		GameObject go = Obj(name, parent, typeof(BoxCollider));
		go.layer = layer;
		go.transform.position = position;
		return go;
	}
}
