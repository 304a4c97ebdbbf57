/*
 * Plays the raft-scene scripts: Load seeds Random with 1 and runs one frame, so pools, the spawner
 * and the tutorial start the same way every time, and most tests then place pool objects relative
 * to the raft with Place and advance time with Engine.Run. The assertions follow the run from the
 * managers' singletons (pools, sequences, difficulty, speed, stars) through obstacles, bonuses,
 * death and the ad revival to the game-over screen. Ad results and static settings are put back in
 * finally blocks. Invincible() gives 1000 s of invincibility through RevivePlayer for tests that
 * must survive anything they meet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static PoolObjectType;

// The raft scripts, played in the raft scene as the host builds it.
public class RaftTests
{
	private static PlayerManager Player => PlayerManager.GetInstance();
	private static GameManager Manager => GameManager.GetInstance();
	/// <summary>
	/// Searches Engine.Objects by name, so the monkey is found even while inactive.
	/// </summary>
	private static Transform Monkey => Engine.Objects.First(o => o.name == "Animal").transform;

	// A pool object placed at x, dz ahead of the raft
	private static GameObject Place(PoolObjectType type, float x, float dz)
	{
		GameObject placed = PoolManager.GetInstance().GetObjectFromPool(type);
		placed.transform.position = new Vector3(x, 0, Player.transform.position.z + dz);
		return placed;
	}

	private static void Load()
	{
		UnityEngine.Random.InitState(1);
		Game.Load("raft");
		Engine.Frame();
	}

	private static void Invincible()
	{
		// RevivePlayer has to run after the time is set, so the revived raft takes on the long
		// invincibility.
		Player.invincibilityTime = 1000;
		Player.RevivePlayer();
	}

	[Fact]
	public void PoolsAreFilledAndSequencesWithTransitionsArePlacedAheadOfTheCamera()
	{
		Load();
		// Only diamonds at the root of the scene are counted, 300 of them, next to 12 normal
		// sequences in list 0.
		Assert.Equal(300, Engine.Objects.Count(o => o.name == "Diamond" && o.transform.parent == null));
		Assert.Equal(12, PoolManager.GetInstance().GetListSequences(0).Count);
		Engine.Run(13);
		Assert.True(SequenceSpawner.GetInstance().enabled);
		float camera = Camera.main.transform.position.z;
		List<GameObject> ahead = Engine.Objects.Where(o => o.activeInHierarchy && o.name == "BeginDetector").ToList();
		Assert.NotEmpty(ahead);
		// After 13 s the spawner is running and every active sequence start lies between the
		// camera and 50 units ahead of it.
		Assert.All(ahead, o => Assert.InRange(o.transform.position.z, camera, camera + 50));
		Assert.Contains(Engine.Objects, o => o.name == "Lotus" && o.activeInHierarchy);
	}

	[Fact]
	public void FirstTenNormalSequencesAreTheEasyOnesThenNoneOfTheLastFiveAgain()
	{
		Load();
		PoolManager pool = PoolManager.GetInstance();
		List<GameObject> normal = pool.GetListSequences(0);
		List<GameObject> easy = pool.easySequencesIndexes.Select(i => normal[i]).ToList();
		// The first ten picks follow the easy-index order exactly; after that, no pick repeats any
		// of the five before it.
		List<GameObject> picked = Enumerable.Range(0, 30).Select(i => pool.PickARaftSequence(0)).ToList();
		Assert.Equal(easy, picked.Take(10));
		for (int i = 10; i < picked.Count; i++)
			Assert.DoesNotContain(picked[i], picked.Skip(i - 5).Take(5));
		GameObject bonus = pool.PickARaftSequence(1);
		Assert.NotEqual(bonus, pool.PickARaftSequence(1));
		List<GameObject> two = pool.GetListSequences(1).Take(2).ToList();
		Queue<int> last = new Queue<int>();
		// Four picks from only two sequences, with an exclusion count of 2, run on a task with a 5
		// s wait, so a pick that never finishes fails the test instead of hanging it.
		Assert.True(Task.Run(() => Enumerable.Range(0, 4).Select(i => pool.PickASpecificSequence(two, last, 2)).ToList()).Wait(5000));
	}

	[Fact]
	public void SpecialSequencesBringHardcoreRainArrivalLinesAndThreeLevelsAtMost()
	{
		Load();
		Invincible();
		RainManager rain = RainManager.GetInstance();
		// Invincible for 120 s, the run reaches difficulty 3 with 3 stars and a speed of 11, while
		// the first 40 s already turn on rain, a star and a level.
		Engine.Run(40);
		Assert.True(rain.enabled);
		Assert.True(Manager.stars >= 1);
		Assert.True(Manager.difficultyLevel >= 1);
		Engine.Run(80);
		Assert.Equal(3, Manager.difficultyLevel);
		Assert.Equal(3, Manager.stars);
		Assert.Equal(11, Manager.GetGameSpeed());
	}

	[Fact]
	public void PositionerPlacesTheObjectOfTheLevelMirroredWithItsSequence()
	{
		Load();
		Manager.difficultyLevel = 2;
		GameObject sequence = PoolManager.GetInstance().GetListSequences(0)[3];
		sequence.transform.position = new Vector3(0, 0, 100);
		sequence.SetActive(true);
		GameObject barrel = Engine.Objects.Single(o => o.name == "Barrel" && o.activeInHierarchy);
		// With the sequence at z 100 and difficulty 2, the barrel sits at 108, the rock at x ±3, z
		// 105, and the trunk's points at ∓4 and ∓2, z 111, always on the side opposite the rock.
		Assert.Equal(new Vector3(0, 0, 108), barrel.transform.position);
		GameObject rock = Engine.Objects.Single(o => o.name == "BigRock" && o.activeInHierarchy);
		float mirror = rock.transform.position.x > 0 ? 1 : -1;
		Assert.Equal(new Vector3(3 * mirror, 0, 105), rock.transform.position);
		BackAndForthMovement trunk = Engine.Objects.Single(o => o.name == "MovingTrunk" && o.activeInHierarchy).GetComponent<BackAndForthMovement>();
		Assert.Equal(new Vector3(-4 * mirror, 0, 111), trunk.pointA);
		Assert.Equal(new Vector3(-2 * mirror, 0, 111), trunk.pointB);
		Assert.Equal("Normal3", Engine.Objects.Single(o => o.name == "BeginDetector" && o.activeInHierarchy).GetComponent<BeginDetectorScript>().sequenceName);
		Engine.Frame();
		// One frame later the sequence object switches off and sequencesSetUp counts 1.
		Assert.False(sequence.activeSelf);
		Assert.Equal(1, Manager.sequencesSetUp);
	}

	[Fact]
	public void BonusPositionerTakesARandomBonus()
	{
		Load();
		GameObject sequence = PoolManager.GetInstance().GetListSequences(1)[0];
		sequence.transform.position = new Vector3(0, 0, 100);
		sequence.SetActive(true);
		string[] bonuses = { "Invincibility", "Magnet", "SpeedUp", "SlowDown" };
		// Exactly one of the four bonus kinds appears, at z 106 of the sequence placed at 100.
		Assert.Single(Engine.Objects, o => o.activeInHierarchy && bonuses.Contains(o.name) && o.transform.position == new Vector3(0, 0, 106));
	}

	[Fact]
	public void WorldMovesAtTheGameSpeedAndIsMovedBackEveryLevelLength()
	{
		Load();
		Transform raft = Player.transform;
		Transform camera = Camera.main.transform;
		float start = raft.position.z;
		Engine.Run(1);
		// The raft moves 8 units in the first second; after one level up it moves 9 (17 - 8), so
		// the speed here is 8 plus the level, which matches the 11 at level 3. The camera stays 6
		// behind.
		Assert.Equal(start + 8, raft.position.z, 1);
		Manager.IncreaseDifficulty();
		Engine.Run(1);
		Assert.Equal(start + 17, raft.position.z, 1);
		Assert.Equal(raft.position.z - 6, camera.position.z, 1);
		BackAndForthMovement trunk = Place(MovingTrunk, 10, 0).GetComponent<BackAndForthMovement>();
		trunk.pointA = new Vector3(10, 0, 190);
		trunk.pointB = new Vector3(12, 0, 190);
		// After 22 s the world has been moved back: the raft is below z 20 and the trunk's pointB
		// went from z 190 to -10, shifted by 200 like everything else.
		Engine.Run(22);
		Assert.True(raft.position.z < 20);
		Assert.Equal(raft.position.z - 6, camera.position.z, 1);
		Assert.Equal(new Vector3(12, 0, -10), trunk.pointB);
	}

	[Fact]
	public void MovingTrunkPingPongsRampSpinsWaterScrolls()
	{
		Load();
		BackAndForthMovement trunk = Place(MovingTrunk, 0, 50).GetComponent<BackAndForthMovement>();
		trunk.pointA = new Vector3(0, 0, 50);
		trunk.pointB = new Vector3(4, 0, 50);
		trunk.movementTime = 1;
		Transform ramp = Place(Ramp, 5, 50).transform;
		Material water = GameObject.Find("Water").GetComponent<MeshRenderer>().materials[0];
		List<float> xs = new List<float>();
		for (int i = 0; i < 20; i++)
		{
			Engine.Run(0.1f);
			xs.Add(trunk.transform.position.x);
		}
		// With a movementTime of 1, two seconds take the trunk to x 4 and back to 0.
		Assert.True(xs.Max() > 3.9f && xs.Min() < 0.1f && xs.Last() < 0.1f);
		Assert.NotEqual(0, ramp.eulerAngles.y, 1);
		Assert.NotEqual(Vector2.zero, water.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void MagnetBonusIsTakenOnceAndDrawsTheBonusesBesideItForItsTime()
	{
		Load();
		GameObject diamond = Place(Diamond, 2, 3);
		Vector3 start = diamond.transform.position;
		// The raft covers about 1.6 units in 0.2 s and does not reach the diamond 3 ahead, which
		// stays put without a magnet.
		Engine.Run(0.2f);
		Assert.Equal(start, diamond.transform.position);
		GameObject magnet = Place(Magnet, 0, 1);
		string printed = Game.Printed(() => Engine.Run(0.5f));
		Assert.Contains("sound aimant", printed);
		Assert.Contains("sound pickItemSound", printed);
		Assert.False(magnet.activeSelf);
		Assert.False(diamond.activeSelf);
		// A second trigger on the spent magnet prints nothing; the magnet stays on for magnetTime
		// and then turns off.
		Assert.Equal("", Game.Printed(() => Player.OnTriggerEnter(magnet.GetComponent<BoxCollider>())));
		Assert.True(Player.magnet.activeSelf);
		Engine.Run(Player.magnetTime);
		Assert.False(Player.magnet.activeSelf);
	}

	[Fact]
	public void MineTakesALifePointShakesUnbalancesAndGoesBackToThePool()
	{
		Load();
		Animator animal = Monkey.GetComponent<Animator>();
		GameObject mine = Place(Mine, 0, 0);
		// The first mine hits, explodes, unbalances the monkey to the right and shakes the camera,
		// but the raft survives; the second mine kills it and is recorded as the cause.
		string printed = Game.Printed(Engine.Frame);
		Assert.Contains("sound hitSound", printed);
		Assert.Contains("sound explosionSound", printed);
		Assert.True(mine.transform.FindChild("Explosion").gameObject.activeSelf);
		Assert.True(animal.GetBool("isTouchedRight"));
		Assert.NotEqual(0, Camera.main.transform.position.x);
		Assert.False(Player.IsPlayerDead());
		Engine.Run(0.35f);
		Assert.False(mine.activeSelf);
		GameObject second = Place(Mine, 0, 0);
		Engine.Frame();
		Assert.True(Player.IsPlayerDead());
		Assert.Equal(second, ObstacleManager.GetInstance().objectHurtBeforeDeath);
	}

	[Fact]
	public void BarrelThrowsTheRaftAwayAndExplodes()
	{
		Load();
		GameObject barrel = Place(Barrel, 0.4f, 0);
		Assert.Contains("sound explosionSound", Game.Printed(Engine.Frame));
		// A barrel at x 0.4 throws the raft to x -1.
		Assert.Equal(-1, Player.transform.position.x);
		Assert.True(Monkey.GetComponent<Animator>().GetBool("isTouchedRight"));
		Assert.True(barrel.transform.FindChild("Explosion").gameObject.activeSelf);
		Engine.Run(0.55f);
		Assert.False(barrel.activeSelf);
	}

	[Fact]
	public void VortexPullsTheRaftAndDrownsItWhenCentred()
	{
		Load();
		// The magnet is triggered by hand at x 20, away from the path, so its effect is on during
		// the vortex and its timer is checked after the revival.
		Player.OnTriggerEnter(Place(Magnet, 20, 0).GetComponent<BoxCollider>());
		GameObject vortex = Place(Vortex, 0.5f, 1.5f);
		Engine.Run(0.1f);
		Assert.True(Player.transform.position.x > 0);
		string printed = Game.Printed(() => Engine.Run(0.5f));
		Assert.Contains("sound fallingSound", printed);
		Assert.False(Player.gameObject.activeSelf);
		Assert.True(GameObject.Find("RevivalScreen").activeSelf);
		Assert.Equal(vortex, ObstacleManager.GetInstance().objectHurtBeforeDeath);
		Engine.Run(2);
		RaftRevivalManager.GetInstance().ShowRewardedAd();
		// After the revival the raft is 6 units ahead of the camera, within three decimals.
		Assert.Equal(6, Player.transform.position.z - Camera.main.transform.position.z, 3);
		Engine.Run(Player.magnetTime);
		Assert.False(Player.magnet.activeSelf);
	}

	[Fact]
	public void HardObstacleKillsTheRaftWithAHitAndAShake()
	{
		Load();
		GameObject pillar = Place(Pillar, 0, 0);
		Assert.Contains("sound hitSound", Game.Printed(Engine.Frame));
		Assert.True(Player.IsPlayerDead());
		Assert.True(Monkey.GetComponent<AfterDeathBehavior>().enabled);
		Assert.True(Monkey.GetComponent<Animator>().GetBool("isDead"));
		Assert.NotEqual(0, Camera.main.transform.position.x);
		Assert.Equal(pillar, ObstacleManager.GetInstance().objectHurtBeforeDeath);
		// Once dead, a rock on the raft plays no further hit.
		Place(BigRock, 0, 0.2f);
		Assert.DoesNotContain("hitSound", Game.Printed(Engine.Frame));
	}

	[Theory]
	[InlineData(LittleRock)]
	[InlineData(Ramp)]
	[InlineData(Pillar)]
	public void RaftSurvivesDestroyableObstaclesRampsAndAnythingWhileInvincible(PoolObjectType type)
	{
		Load();
		// Only the pillar needs invincibility; a little rock and a ramp can be passed without it.
		if (type == Pillar)
			Invincible();
		Place(type, 0, 0);
		Engine.Run(0.2f);
		Assert.False(Player.IsPlayerDead());
	}

	[Fact]
	public void DeactivatorSendsObjectsBackToThePoolAndArrivalLineGivesAStar()
	{
		Load();
		GameObject diamond = Place(Diamond, 0, -2);
		GameObject line = Place(ArrivalLine, 0, 0);
		// A diamond 2 behind is sent back to the pool, while the arrival line gives one star and
		// stays on until about 0.8 s.
		Engine.Run(0.3f);
		Assert.False(diamond.activeSelf);
		Assert.Equal(1, Manager.stars);
		Assert.True(line.activeSelf);
		Engine.Run(0.5f);
		Assert.False(line.activeSelf);
	}

	[Fact]
	public void SideFieldLeftBehindIsPlacedAheadOfTheOthers()
	{
		Load();
		GameObject first = GameObject.Find("Field0");
		GameObject spare = Engine.Objects.First(o => o.name == "Field3");
		Engine.Run(4);
		Assert.False(first.activeSelf);
		Assert.True(spare.activeSelf);
		// After 4 s the first field is off and the spare Field3 has been placed at z 120.
		Assert.Equal(120, spare.transform.position.z);
	}

	[Fact]
	public void MonkeyCrushedOnTheObstacleThenTheAdRevivesTheRaft()
	{
		Load();
		GameObject pillar = Place(Pillar, 0, 0);
		// After 1.4 s the monkey plays Crushed; the revival screen appears between 1.4 and 1.6 s,
		// and one second later its slider reads about 4.
		Engine.Run(1.4f);
		Assert.True(Monkey.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Crushed"));
		GameObject screen = Engine.Objects.First(o => o.name == "RevivalScreen");
		Assert.False(screen.activeSelf);
		Engine.Run(0.2f);
		Assert.True(screen.activeSelf);
		Engine.Run(1);
		UnityEngine.UI.Slider slider = screen.GetComponentInChildren<UnityEngine.UI.Slider>();
		Assert.InRange(slider.value, 3.5f, 4.5f);
		string printed = Game.Printed(RaftRevivalManager.GetInstance().ShowRewardedAd);
		Assert.Contains("ad rewardedVideo", printed);
		Assert.Contains("sound revive", printed);
		Assert.False(Player.IsPlayerDead());
		Assert.False(screen.activeSelf);
		Assert.False(pillar.activeSelf);
		Assert.Equal(Player.transform, Monkey.parent);
		Assert.Equal(new Vector3(0, 0.5f, 0), Monkey.localPosition);
		// The revived raft is invincible for about 3 s; after that a mine only costs a life point
		// and the raft lives on.
		Assert.True(Player.IsPlayerInvincible());
		Engine.Run(3.1f);
		Assert.False(Player.IsPlayerInvincible());
		Place(Mine, 0, 0);
		Engine.Frame();
		Assert.False(Player.IsPlayerDead());
	}

	[Fact]
	public void MonkeySplashesInTheWaterWhenNothingStopsIt()
	{
		Load();
		Place(MovingTrunk, 0, 0);
		Engine.Run(1.2f);
		ParticleSystem splash = Engine.Objects.First(o => o.name == "Splash").GetComponent<ParticleSystem>();
		Assert.True(splash.isPlaying);
		Assert.Null(splash.transform.parent);
		// The monkey's splash leaves its parent, sits at y -0.1, and the revival screen follows
		// 2.7 s after the trunk.
		Assert.Equal(-0.1f, splash.transform.position.y);
		Engine.Run(1.5f);
		Assert.True(Engine.Objects.First(o => o.name == "RevivalScreen").activeSelf);
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void SkippedOrFailedAdEndsTheGame(ShowResult result)
	{
		Load();
		Place(Pillar, 0, 0);
		Engine.Run(2);
		Engine.adResult = result;
		try
		{
			// A skipped or failed ad plays the game-over sound and shows the game-over screen; the
			// finally block restores Finished.
			Assert.Contains("sound gameOverSound", Game.Printed(RaftRevivalManager.GetInstance().ShowRewardedAd));
		}
		finally
		{
			Engine.adResult = ShowResult.Finished;
		}
		Assert.True(Manager.IsGameOver());
		Assert.True(Manager.gameOverScreen.activeSelf);
	}

	[Fact]
	public void EndOfTheCountdownEndsTheGameAndStopsTheRiver()
	{
		Load();
		Engine.Run(12);
		Place(Pillar, 0, 0);
		// After 12 s of play and a pillar, the game is not yet over at 6.4 s but is by 6.6 s; the
		// raft then stops, no new sequences are set up, and the music stops.
		Engine.Run(6.4f);
		Assert.False(Manager.IsGameOver());
		Assert.Contains("sound gameOverSound", Game.Printed(() => Engine.Run(0.2f)));
		Assert.False(Manager.GetComponent<SoundManager>().backgroundMusic.isPlaying);
		Assert.True(Manager.gameOverScreen.activeSelf);
		float z = Player.transform.position.z;
		int sequences = Manager.sequencesSetUp;
		Engine.Run(10);
		Assert.Equal(z, Player.transform.position.z);
		Assert.Equal(sequences, Manager.sequencesSetUp);
	}

	[Fact]
	public void SecondDeathEndsTheGameWithoutAChoice()
	{
		Load();
		Place(Pillar, 0, 0);
		Engine.Run(2);
		// Continuing by choice uses up the revival, so a vortex 3.1 s later ends the game without
		// showing the revival screen.
		RaftRevivalManager.GetInstance().ContinueChoice();
		Engine.Run(3.1f);
		Place(Vortex, 0, 1);
		Engine.Run(0.2f);
		Assert.True(Manager.IsGameOver());
		Assert.False(Engine.Objects.First(o => o.name == "RevivalScreen").activeSelf);
	}

	[Fact]
	public void FingerSweepsUntilTouchedThenTutorialSequencesThenTheSpawner()
	{
		Load();
		GameObject finger = Engine.Objects.First(o => o.name == "Finger");
		// The first sequence is set up by 1 s; the finger appears at 2 s and sweeps until the
		// touch hides it. The second sequence follows at about 5.5 s, and the spawner starts about
		// 5 s after that.
		Engine.Run(1);
		Assert.Equal(1, Manager.sequencesSetUp);
		Assert.False(finger.activeSelf);
		Engine.Run(1);
		Assert.True(finger.activeSelf);
		float x = finger.transform.localPosition.x;
		Engine.Run(2.5f);
		Assert.NotEqual(x, finger.transform.localPosition.x);
		Engine.Touch();
		Engine.Run(1);
		Assert.False(finger.activeSelf);
		Engine.Run(1.5f);
		Assert.Equal(2, Manager.sequencesSetUp);
		Assert.False(SequenceSpawner.GetInstance().enabled);
		Engine.Run(5);
		Assert.True(SequenceSpawner.GetInstance().enabled);
	}

	[Fact]
	public void RainComesAndGoesWithTheLights()
	{
		Load();
		RainManager rain = RainManager.GetInstance();
		ParticleSystem drops = rain.GetComponent<ParticleSystem>();
		// With the gap fixed at 2 s and the rain at 3 s, the rain starts by 2.5 s, dims the light
		// to 0.2–0.25, and stops by 5.8 s with the light back at 0.6; the loop checks that this
		// repeats.
		rain.minTimeBeforeTwoRains = rain.maxTimeBeforeTwoRains = 2;
		rain.minRainDuration = rain.maxRainDuration = 3;
		rain.enabled = true;
		for (int i = 0; i < 2; i++)
		{
			Engine.Run(2.5f);
			Assert.True(drops.isPlaying);
			Assert.InRange(rain.sceneLight[0].intensity, 0.2f, 0.25f);
			Engine.Run(3.3f);
			Assert.False(drops.isPlaying);
			Assert.Equal(0.6f, rain.sceneLight[0].intensity, 2);
			Engine.Run(0.2f);
		}
	}

	[Fact]
	public void SoundsFollowTheSettings()
	{
		Game.Load("raft");
		// The music setting is changed after loading but before the first frame, which is where
		// the music would start.
		PlayerPrefs.SetInt("music", 0);
		Assert.DoesNotContain("sound music", Game.Printed(Engine.Frame));
		SoundManager sound = SoundManager.GetInstance();
		Assert.Equal("sound afterRamp", Game.Printed(sound.PlayAfterRamp).Trim());
		PlayerPrefs.SetInt("soundEffect", 0);
		// With sound effects off, the ramp sound prints nothing, yet the dodge sound still reports
		// as playing.
		Assert.Equal("", Game.Printed(sound.PlayAfterRamp));
		sound.PlayDodgeSound();
		Assert.True(sound.IsDodgeSoundPlaying());
	}

	[Fact]
	public void PickUpParticleIsOneNotPlaying()
	{
		Load();
		RaftParticlesPoolManager particles = RaftParticlesPoolManager.GetInstance();
		ParticleSystem first = particles.GetPickUpParticle();
		first.Play();
		ParticleSystem second = particles.GetPickUpParticle();
		second.Play();
		ParticleSystem third = particles.GetPickUpParticle();
		// Each call returns a particle that is not playing, so two playing ones give three
		// distinct systems.
		Assert.Equal(3, new[] { first, second, third }.Distinct().Count());
		Assert.False(third.isPlaying);
		for (int i = 2; i < 10; i++)
			particles.GetPickUpParticle().Play();
		// With ten particles playing, the call still has to return within 5 s.
		Assert.True(Task.Run(particles.GetPickUpParticle).Wait(5000));
	}

	[Fact]
	public void EditorHelpersPlaceDeleteAndCountTheSegmentsObjects()
	{
		Load();
		Transform segment = GameObject.Find("Segment").transform;
		Manager.difficultyLevel = 1;
		InstantiateGOBJ.GOInstantiate();
		// At level 1 the helper places a medium rock, a diamond and a barrel, one in each of the
		// first three segment children, each at its parent's position; DeleteOBJ clears them.
		Assert.Equal(new[] { "Segment_MediumRock(Clone)", "Segment_Diamond(Clone)", "Segment_Barrel(Clone)" }, Enumerable.Range(0, 3).Select(i => segment.GetChild(i).GetChild(0).name));
		Assert.Equal(segment.GetChild(2).position, segment.GetChild(2).GetChild(0).position);
		InstantiateGOBJ.DeleteOBJ();
		Assert.Equal(0, segment.GetChild(0).childCount);
		Dictionary<string, int> count = segment.GetComponent<CountObjectByType>().GetAllObject(3);
		// GetAllObject(3) returns 27 kinds holding 3 objects in all, 2 of them mines or pillars.
		Assert.Equal(27, count.Count);
		Assert.Equal(3, count.Values.Sum());
		Assert.Equal(2, count["Mine"] + count["Pillar"]);
	}
}
