/*
 * Build runs in dependency order: the screens the managers point at come first, then the manager
 * object, whose null fields Fill completes before its sounds are given clips, then the raft, the
 * camera, the fields and the rain that the spawner needs. The static prefabs root must exist
 * before Prefab and Sequence run, since both parent under it. Private fields of the spawner's
 * scripts are filled by name through Set. BuildSequences then creates each sequence from rows of
 * ObjectPositioner spots and adds it to the pool list of its kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static PoolObjectType;

// The raft scene ("Crazy river") built in code: managers, the raft and its camera, the river's pools and sequences.
public static class RaftScene
{
	/// <summary>
	/// Shared by Build, Prefab and Sequence; set in Build before either is called, so templates and
	/// pooled sequences all sit under one inactive root.
	/// </summary>
	private static Transform prefabs;

	public static void Build()
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		// Revival and game-over screens start inactive; the time slider is active itself but under
		// the inactive revival screen.
		GameObject revivalScreen = Ui("RevivalScreen", canvas, false);
		GameObject gameOverScreen = Ui("GameOverScreen", canvas, false);
		Image finger = Ui("Finger", canvas, false, typeof(Image)).GetComponent<Image>();
		Text tutorialText = Ui("TutorialText", canvas, true, typeof(Text)).GetComponent<Text>();
		Slider timeSlider = Ui("TimeSlider", revivalScreen, true, typeof(Slider)).GetComponent<Slider>();

		// The object must be named GameManager: GameManager.GetInstance and
		// ObstacleManager.GetInstance both find it by that name.
		GameObject manager = new GameObject("GameManager", typeof(GameManager), typeof(ObstacleManager), typeof(SoundManager), typeof(RaftRevivalManager), typeof(TutorialManager), typeof(FieldManager));
		manager.GetComponent<GameManager>().gameOverScreen = gameOverScreen;
		manager.GetComponent<ObstacleManager>().lifePoints = 2;
		RaftRevivalManager revival = manager.GetComponent<RaftRevivalManager>();
		revival.revivalScreen = revivalScreen;
		revival.timeSlider = timeSlider;
		revival.choiceTime = 5;
		TutorialManager tutorial = manager.GetComponent<TutorialManager>();
		tutorial.finger = finger;
		tutorial.tutorialText = tutorialText;
		// Fill comes before the sound lines, which read backgroundMusic and dodgeSound from the
		// SoundManager and give them clips.
		Placeholders.Fill(manager);
		SoundManager sound = manager.GetComponent<SoundManager>();
		sound.backgroundMusic.clip = new AudioClip { name = "music" };
		sound.dodgeSound.clip = new AudioClip { name = "dodge" };

		// Named Raft for PlayerManager.GetInstance; the Animal child holds the AfterDeathBehavior
		// that PlayerManager.Awake finds and whose local position it records.
		GameObject raft = Box("Raft", null, Vector3.zero, Vector3.one, "Player", typeof(PlayerManager), typeof(InstantDeathChecker), typeof(ForwardMovement), typeof(PositionReseter));
		GameObject animal = Box("Animal", raft, new Vector3(0, 0.5f, 0), Vector3.one, "Untagged", typeof(Animator), typeof(AfterDeathBehavior));
		Child("Splash", animal, Vector3.zero, typeof(ParticleSystem));
		Child("RaftObject", raft, Vector3.zero, typeof(Animator));
		// Only PlayerManager turns it on; its trigger box is 8 wide and runs from 2 behind the
		// raft to 8 ahead.
		GameObject magnet = Box("Magnet", raft, new Vector3(0, 0, 3), new Vector3(8, 2, 10), "Magnet");
		magnet.SetActive(false);
		raft.GetComponent<PlayerManager>().magnet = magnet;
		Box("Deactivator", raft, new Vector3(0, 0, -4), new Vector3(40, 10, 1), "Untagged", typeof(Deactivator));
		new GameObject("Animator", typeof(AnimationManager));
		// The camera is at z -6 and the raft at z 0, so PlayerManager.Start measures a camera
		// distance of 6, used when reviving.
		Child("Main Camera", null, new Vector3(0, 4, -6), typeof(Camera), typeof(ForwardMovement), typeof(PositionReseter), typeof(CameraShake)).tag = "MainCamera";
		new GameObject("Water", typeof(MeshRenderer), typeof(MovingWater));

		FieldManager fieldManager = manager.GetComponent<FieldManager>();
		fieldManager.fieldLength = 40;
		// Four 40-long fields at z = 0, 40, 80 and 120; the first three start active and the
		// fourth inactive.
		fieldManager.fields = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject field = Box("Field" + i, null, new Vector3(8, 0, i * 40), new Vector3(4, 2, 40), "Untagged", typeof(FieldInformation), typeof(PositionReseter));
			field.GetComponent<FieldInformation>().ID = i;
			field.SetActive(i < 3);
			fieldManager.fields[i] = field;
		}

		GameObject rain = new GameObject("Rain", typeof(ParticleSystem), typeof(RainManager));
		RainManager rainManager = rain.GetComponent<RainManager>();
		// Rain and the spawner start disabled; GameManager.EndTutorial is what enables the
		// spawner.
		rainManager.enabled = false;
		rainManager.minTimeBeforeTwoRains = 5;
		rainManager.maxTimeBeforeTwoRains = 10;
		rainManager.minRainDuration = 4;
		rainManager.maxRainDuration = 8;
		rainManager.sceneLight = new List<Light> { SceneLight("Sun"), SceneLight("Sky") };

		prefabs = new GameObject("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		GameObject spawner = new GameObject("Spawner", typeof(PoolManager), typeof(SequenceSpawner), typeof(RaftParticlesPoolManager));
		SequenceSpawner sequenceSpawner = spawner.GetComponent<SequenceSpawner>();
		sequenceSpawner.enabled = false;
		sequenceSpawner.rainManager = rainManager;
		// Set reaches private fields by name; a misspelled name leaves GetField returning null and
		// the call throws.
		Set(sequenceSpawner, "numberOfNormalSequencesBeforeSpecial", 2);
		Set(sequenceSpawner, "numberBonusSequencesBeforeHardcore", 1);
		RaftParticlesPoolManager particles = spawner.GetComponent<RaftParticlesPoolManager>();
		// For ClassicSmoke this makes ClassicSmokeParticles and sets numberClassicSmokeParticles
		// to 10 and classicSmokeParticlesPrefab to the new system.
		foreach (string kind in new[] { "ClassicSmoke", "PillarSmoke", "ArkSmoke", "PickUp" })
		{
			ParticleSystem particle = Child(kind + "Particles", prefabs.gameObject, Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			particle.loop = false;
			Set(particles, "number" + kind + "Particles", 10);
			Set(particles, char.ToLower(kind[0]) + kind.Substring(1) + "ParticlesPrefab", particle);
		}
		PoolManager pool = spawner.GetComponent<PoolManager>();
		foreach (PoolObjectType type in Enum.GetValues<PoolObjectType>())
		{
			// Lotus is stored under flowerLotusPrefabs, and LittleRock fills littleRockPrefabs
			// with a one-element array; None, Ark and Bonus get no list.
			string name = type == Lotus ? "FlowerLotus" : type.ToString();
			if (type is not (None or Ark or Bonus))
				Set(pool, char.ToLower(name[0]) + name.Substring(1) + "Prefabs", new[] { Prefab(type) });
		}
		BuildSequences(pool);
	}

	// Sequences are rows of object positioners (x across the river, z along it), each naming the pool object per level.
	private static void BuildSequences(PoolManager pool)
	{
		for (int i = 0; i < 12; i++)
		{
			// Sequences 0 to 9 put mines and barrels at (0, 8) and are the easy indexes listed
			// after the loop; 10 and 11 put a pillar there.
			GameObject s = Sequence("Normal" + i, RaftSequenceType.Normal, pool.normalSequencesRaftPrefabs);
			Spot(s, 0, 0, BeginDetector);
			Banks(s, 10);
			Diamonds(s, -2);
			Spot(s, 3, 5, LittleRock, MediumRock, BigRock, BigRock);
			Spot(s, 5, 9, Trunk);
			Spot(s, 0, 8, i < 10 ? new[] { Mine, Mine, Barrel, Barrel } : new[] { Pillar });
			// The trunk moves between its spot at x = -4 and pointB at x = -2, with movementTime
			// 2.
			ObjectPositioner trunk = Spot(s, -4, 11, MovingTrunk);
			trunk.pointB = new Vector3(-2, 0, 11);
			trunk.movementTime = 2;
		}
		pool.easySequencesIndexes = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		for (int i = 0; i < 3; i++)
		{
			GameObject bonus = Sequence("Bonus" + i, RaftSequenceType.Bonus, pool.bonusSequencesRaftPrefabs);
			Diamonds(bonus, -2);
			Spot(bonus, 0, 3, Ramp);
			Spot(bonus, 0, 6, PoolObjectType.Bonus);
			Spot(bonus, 2, 6, Coin);
			Spot(bonus, -5, 8, BonusArk);
			Spot(bonus, 0, 11, Barrel);
			GameObject hardcore = Sequence("Hardcore" + i, RaftSequenceType.Hardcore, pool.hardcoreSequencesRaftPrefabs);
			Spot(hardcore, -5, 0, DangerSign);
			Spot(hardcore, 3, 3, RotatingTrunk);
			Spot(hardcore, -3, 4, MediumRock);
			Spot(hardcore, 0, 7, Vortex);
			Spot(hardcore, -3, 10, Pillar);
			Spot(hardcore, 5, 11, Shark);
		}
		for (int i = 0; i < 2; i++)
		{
			GameObject transition = Sequence("Transition" + i, RaftSequenceType.Transition, pool.normalTransitionSequencesRaftPrefabs);
			Banks(transition, 1);
			// 4 - 8i puts the lotus at x = 4 in the first transition and x = -4 in the second.
			Spot(transition, 4 - 8 * i, 3, Lotus);
			GameObject lesson = Sequence("Tutorial" + i, RaftSequenceType.Tutorial, pool.tutorialSequencesRaftPrefabs);
			Banks(lesson, 4);
			Diamonds(lesson, 0);
			Spot(lesson, 2 * i, 10, i == 0 ? Coin : LittleRock);
		}
		Diamonds(Sequence("BonusTransition", RaftSequenceType.Transition, pool.bonusTransitionSequencesRaftPrefabs), 0);
		// A null list keeps Segment out of the prefab root and every pool list, so it stays active
		// at the scene root at x = 100.
		GameObject segment = Sequence("Segment", RaftSequenceType.Normal, null);
		segment.AddComponent<InstantiateGOBJ>();
		segment.AddComponent<CountObjectByType>();
		segment.transform.position = new Vector3(100, 0, 0);
		Spot(segment, 0, 0, LittleRock, MediumRock, BigRock, Pillar);
		Spot(segment, 2, 0, Diamond);
		Spot(segment, -2, 0, Mine, Barrel, Vortex, Mine);
	}

	private static GameObject Prefab(PoolObjectType type)
	{
		// Line types get a wide thin box, 20 by 2 by 0.2; Vortex gets 3 by 1 by 3; everything else
		// a unit cube.
		bool line = type is ArrivalLine or BeginDetector;
		bool bonus = type is Diamond or Coin or Magnet or Invincibility or SpeedUp or SlowDown or BonusArk;
		Vector3 size = line ? new Vector3(20, 2, 0.2f) : type == Vortex ? new Vector3(3, 1, 3) : Vector3.one;
		// Bonuses and lines are tagged Bonus, the rest Obstacle; lines carry no ObstacleBehavior,
		// so PlayerManager.OnTriggerEnter ignores them.
		GameObject prefab = Box(type.ToString(), prefabs.gameObject, Vector3.zero, size, bonus || line ? "Bonus" : "Obstacle", typeof(PositionReseter));
		if (bonus)
		{
			prefab.AddComponent<MagnetBonusAttraction>();
			prefab.AddComponent<ObstacleBehavior>();
		}
		if (type is LittleRock or MediumRock or BigRock or Trunk or RotatingTrunk or MovingTrunk or Pillar or Shark or Ramp)
		{
			ObstacleBehavior obstacle = prefab.AddComponent<ObstacleBehavior>();
			// Only LittleRock and Trunk are destroyable, and exactly the non-destroyable ones can
			// damage; Pillar alone uses pillar smoke.
			obstacle.destroyable = type is LittleRock or Trunk;
			obstacle.canDamage = !obstacle.destroyable;
			obstacle.smokeType = type == Pillar ? SmokeParticleType.Pillar : SmokeParticleType.Classic;
		}
		Type behaviour = type switch
		{
			Mine => typeof(MineBehavior),
			Barrel => typeof(BarrelBehavior),
			Vortex => typeof(VortexBehavior),
			MovingTrunk => typeof(BackAndForthMovement),
			Ramp => typeof(Rotate),
			ArrivalLine => typeof(CrossStarLine),
			BeginDetector => typeof(BeginDetectorScript),
			_ => null
		};
		if (type == Barrel)
			prefab.AddComponent<Animator>();
		if (behaviour != null)
			prefab.AddComponent(behaviour);
		if (type is Mine or Barrel)
			Child("Explosion", prefab, Vector3.zero).SetActive(false);
		return prefab;
	}

	private static GameObject Sequence(string name, RaftSequenceType type, List<GameObject> list)
	{
		GameObject sequence = Child(name, list == null ? null : prefabs.gameObject, Vector3.zero, typeof(SequenceManager));
		SequenceManager manager = sequence.GetComponent<SequenceManager>();
		manager.sequenceType = type;
		manager.canBeMirrored = type != RaftSequenceType.Tutorial;
		list?.Add(sequence);
		return sequence;
	}

	// One type for every level, or one per level
	private static ObjectPositioner Spot(GameObject sequence, float x, float z, params PoolObjectType[] types)
	{
		// The spot is named after its first type, such as LittleRockSpot; an empty types array
		// makes types[0] throw, and several types are kept as given without checking there are
		// four.
		ObjectPositioner spot = Child(types[0] + "Spot", sequence, new Vector3(x, 0, z), typeof(ObjectPositioner)).GetComponent<ObjectPositioner>();
		spot.objectType = types.Length == 1 ? new[] { types[0], types[0], types[0], types[0] } : types;
		return spot;
	}

	private static void Banks(GameObject sequence, float z)
	{
		Spot(sequence, -6, z, Bamboo);
		Spot(sequence, 6, z, Bamboo);
	}

	private static void Diamonds(GameObject sequence, float x)
	{
		for (int z = 2; z <= 6; z += 2)
			Spot(sequence, x, z, Diamond);
	}

	private static GameObject Child(string name, GameObject parent, Vector3 position, params Type[] types)
	{
		GameObject child = new GameObject(name, types);
		if (parent != null)
			child.transform.SetParent(parent.transform);
		// localPosition is set after parenting, so positions are relative to the parent, or world
		// positions at the root.
		child.transform.localPosition = position;
		return child;
	}

	private static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size, string tag, params Type[] types)
	{
		GameObject go = Child(name, parent, position, types);
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		// Every box is a trigger sized by the caller and centred on the object's origin.
		box.isTrigger = true;
		return go;
	}

	private static GameObject Ui(string name, GameObject parent, bool active, params Type[] types)
	{
		Type[] all = new Type[types.Length + 1];
		// RectTransform goes first, ahead of any UI component, so the object is created as a UI
		// element.
		all[0] = typeof(RectTransform);
		types.CopyTo(all, 1);
		GameObject ui = Child(name, parent, Vector3.zero, all);
		ui.SetActive(active);
		return ui;
	}

	private static Light SceneLight(string name)
	{
		Light light = new GameObject(name, typeof(Light)).GetComponent<Light>();
		light.intensity = 0.6f;
		return light;
	}

	private static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
