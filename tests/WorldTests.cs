/*
 * Exercises doors, scene changes, the save point, enemies, breakable objects and infection
 * hazards. Each test places them with Room or Put, sends Unity messages such as ACTION or Damage,
 * and advances time with Run in 1/60 s steps. PlayerPrefs keys carry saves, FLAG marks and item
 * counts between steps and scene loads, and the assertions read them. Monster and Hazard build
 * wired-up enemies and colliding hazards, so the same checks can loop over several enemy types.
 * The loops destroy leftover Effect objects so that the next GameObject.Find sees only new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorTests : Frames
{
	static string Said() => Find<Message>("Message").messageText.text;

	[Fact]
	public void TheLockedDoorSaysNoUntilItsKeyOpensItForGood()
	{
		Room(0, -5, "DOWN");
		var door = GameObject.Find("Door1");
		// No ItemNum5 key is set yet, so ACTION leaves the door in place and shows the locked
		// message.
		door.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal("门锁着。", Said());
		Assert.NotNull(GameObject.Find("Door1"));

		// A count of 2 opens the door, and opening deletes the key outright rather than lowering
		// it to 1.
		PlayerPrefs.SetInt("ItemNum5", 2);
		door.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal("门打开了。", Said());
		Assert.Null(GameObject.Find("Door1"));
		Assert.False(PlayerPrefs.HasKey("ItemNum5"));
		Assert.NotNull(GameObject.Find("otonotane"));

		// After reloading Indoor1, Door1 exists again but opens without any ItemNum5, so the
		// opened state outlives the load.
		Load("Indoor1");
		GameObject.Find("Door1").SendMessage("ACTION");
		Run(0.1f);
		Assert.Null(GameObject.Find("Door1"));
	}

	[Fact]
	public void Door2FlagsItselfOnAFailedTryAndOpensFreelyAfterALoad()
	{
		Room(0, -5, "DOWN");
		// Key with num 6 asks for ItemNum6, which is never set. The try fails but still writes
		// FLAGGate.
		var door = Put<Door2>("Gate", 50, 50, "action");
		door.Key = true;
		door.num = 6;
		door.otonotane = Engine.Prefab(new GameObject("sound"));
		door.Messagekotoba2 = "locked";
		Run(1f / 60);
		door.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal("locked", Said());
		Assert.True(PlayerPrefs.HasKey("FLAGGate"));
		Assert.NotNull(GameObject.Find("Gate"));

		// A second Door2 named Gate models the scene after a load: with FLAGGate present it is
		// destroyed on ACTION even though Key is set.
		door = Put<Door2>("Gate", 50, 50, "action");
		door.Key = true;
		door.otonotane = Engine.Prefab(new GameObject("sound"));
		Run(1f / 60);
		door.SendMessage("ACTION");
		Run(1f / 60);
		// Unity's equality makes a destroyed component compare equal to null.
		Assert.True(door == null);
	}

	[Fact]
	public void SceneChangesSaveWhereThePlayerAppearsThenLoad()
	{
		Room(0, -5, "DOWN");
		var stairs = Put<DoorSceneChange>("Stairs", 50, 50, "action");
		stairs.SceneName = "Indoor5";
		stairs.Playerrotation = "LEFT";
		stairs.x = 4;
		stairs.y = 2;
		stairs.otonotane = Engine.Prefab(new GameObject("sound"));
		stairs.SendMessage("ACTION");
		Run(2f / 60);
		Assert.Equal("Indoor5", Application.loadedLevelName);
		Assert.Equal("Indoor5", PlayerPrefs.GetString("PlayerSceneName"));
		var player = Find<Player>("Player");
		Assert.Equal(new Vector3(4, 2, 0), player.transform.position);
		// Two frames after ACTION the player stands at (x, y) = (4, 2) and faces left, because
		// posi is the same object as player.left.
		Assert.Same(player.left, player.posi);

		// The sewer sits half a unit from the player at (4, 2) and has a collider, so within one
		// frame it is touched and saves FLAGSewer.
		var sewer = Put<GESUIDOOR>("Sewer", 4.5f, 2);
		sewer.gameObject.AddComponent<BoxCollider2D>();
		Run(1f / 60);
		Assert.True(PlayerPrefs.HasKey("FLAGSewer"));

		// At x 21 in Indoor5 the game loads Indoor2 within two frames and saves an arrival facing
		// RIGHT at x 0.
		player.transform.position = new Vector3(21, 0, 0);
		Run(2f / 60);
		Assert.Equal("Indoor2", Application.loadedLevelName);
		Assert.Equal("RIGHT", PlayerPrefs.GetString("PlayerRotation"));
		Assert.Equal(0, PlayerPrefs.GetFloat("PlayerPositionX"));
	}
}

public class SavePointTests : Frames
{
	[Fact]
	public void TheSavePointStoresSceneAndPlaceThenShowsTheAdAndCanBeUsedAgain()
	{
		Room(16, 1, "RIGHT");
		// The ad count is read first so that the later check counts only this save's ad.
		int shown = NendUnityPlugin.AD.NendAdInterstitial.Instance.shown;
		var point = GameObject.Find("SavePoint");
		point.SendMessage("ACTION");
		// Within two frames the point writes the scene and position to both the plain keys and the
		// 2-suffixed keys, and drops its action tag.
		Run(2f / 60);
		Assert.Equal("Indoor1", PlayerPrefs.GetString("PlayerSceneName2"));
		Assert.Equal(16, PlayerPrefs.GetFloat("PlayerPositionX2"));
		Assert.Equal(1, PlayerPrefs.GetFloat("PlayerPositionY2"));
		Assert.Equal(16, PlayerPrefs.GetFloat("PlayerPositionX"));
		Assert.Equal("保存了。", Find<Message>("Message").messageText.text);
		Assert.Equal("Untagged", point.tag);
		// One second later the ad has been shown once and the action tag is back.
		Run(1);
		Assert.Equal(shown + 1, NendUnityPlugin.AD.NendAdInterstitial.Instance.shown);
		Assert.Equal("action", point.tag);
	}
}

public class EnemyTests : Frames
{
	static AudioClip Hurt() => Find<Player>("Player").Damage_SE;

	/// <summary>
	/// Counts the player's one-shots that match the hurt clip, so each count is one landed hit.
	/// </summary>
	static int Hits() => Find<Player>("Player").audi.oneShots.Count(c => c == Hurt());

	[Fact]
	public void AnEnemyThatSeesThePlayerAttacksOncePerWindowAndDiesToShots()
	{
		PlayerPrefs.SetInt("WeaponPower", 1);
		PlayerPrefs.SetInt("ItemTAMA", 5);
		PlayerPrefs.SetString("SOUBI", "普通");
		var player = Room(12, 0, "RIGHT");
		var enemy = Find<Enemy>("Enemy1");
		enemy.Speed = 0;
		// With Speed 0 the enemy holds still. Within 0.9 s it has hit once, raised Virus to
		// between 10 and 11 and pushed the player left of x 12.
		Run(0.9f);
		Assert.Equal(1, Hits());
		Assert.InRange(Find<kansenritu>("kansenritu").Virus, 10, 11);
		Assert.True(player.transform.position.x < 12);

		player.transform.position = new Vector3(10, 0, 0);
		Run(1);
		// Firing for 0.1 s leaves Life at 2 and flashes the sprite red for less than 0.3 s. The
		// 0.6 s burst later kills it, and DeadEnemy lasts less than one second.
		Fire(0.1f);
		Run(0.2f);
		Assert.Equal(2, enemy.Life);
		Assert.Equal(Color.red, enemy.Esprit.color);
		Run(0.1f);
		Assert.Equal(Color.white, enemy.Esprit.color);
		Run(1);
		Fire(0.6f);
		Run(0.4f);
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("DeadEnemy"));
		Run(1);
		Assert.Null(GameObject.Find("DeadEnemy"));
	}

	[Fact]
	public void AnEnemyWandersUntilItSeesThePlayerThenChases()
	{
		Room(0, -5, "DOWN");
		var enemy = Find<Enemy>("Enemy1");
		Run(3);
		Assert.NotEqual(new Vector3(13, 0, 0), enemy.transform.position);
		var player = GameObject.Find("Player");
		player.transform.position = enemy.transform.position + new Vector3(-3, 0, 0);
		Run(1.5f);
		Assert.True(enemy.transform.position.x - player.transform.position.x < 1.5f);
	}

	/// <summary>
	/// Because enemy is dynamic, one helper can set same-named fields on all four enemy types; a
	/// field that T lacks fails only when that line runs.
	/// </summary>
	static dynamic Monster<T>(string name, bool flag) where T : Component, new()
	{
		dynamic enemy = Put<T>(name, 40, 40, "ENEMY");
		var o = ((Component)enemy).gameObject;
		enemy.Life = 2;
		enemy.Attacktime = 1;
		enemy.audi = o.AddComponent<AudioSource>();
		enemy.ani = o.AddComponent<Animator>();
		enemy.Esprit = o.AddComponent<SpriteRenderer>();
		enemy.EnemyRotation = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
		// Attack point i sits at x = 40 + i, so an Effect at x 42 or 43 shows which point fired.
		// Only point 1 gets an EnemyAttack, with a time of 0.5 s.
		enemy.AttackPosi = Enumerable.Range(0, 4).Select(i => Scenes.Make("point" + i, 40 + i, 40)).ToArray();
		enemy.AttackPosi[1].AddComponent<EnemyAttack>().time = 0.5f;
		enemy.DeadEnemy = Engine.Prefab(new GameObject("DeadEnemy"));
		if (typeof(T) != typeof(Enemy))
		{
			enemy.FLAGon = flag;
			enemy.EnemyAttackEffect = Engine.Prefab(new GameObject("Effect"));
		}
		// Only Enemy3 and EnemyBOSS get the second attack's timer and facing sprites.
		if (typeof(T) == typeof(Enemy3) || typeof(T) == typeof(EnemyBOSS))
		{
			enemy.Attacktime2 = 1;
			enemy.EnemyRotation2 = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
		}
		Run(1f / 60);
		return enemy;
	}

	[Fact]
	public void Enemy2SpawnsItsAttackEffectAtThePointItFacesAndFlagsItsDeath()
	{
		var enemy = Monster<Enemy2>("Zombie2", true);
		enemy.SendMessage("AttackOn");
		Run(0.2f);
		Assert.Contains("Attack", (List<string>)enemy.ani.triggers);
		// Facing EnemyRotation[2] during the attack spawns the Effect at AttackPosi[2], x 42.
		enemy.Esprit.sprite = enemy.EnemyRotation[2];
		Run(1f / 60);
		Assert.Equal(42, GameObject.Find("Effect").transform.position.x);
		// Damage 2 equals Life 2, so the enemy dies, and FLAGon being true makes it write
		// FLAGZombie2.
		enemy.SendMessage("Damage", 2);
		Run(2f / 60);
		Assert.True(PlayerPrefs.HasKey("FLAGZombie2"));
		Assert.NotNull(GameObject.Find("DeadEnemy"));
	}

	[Fact]
	public void Enemy3AndTheBossShootFromAfarAndStrikeUpCloseAndFlagOnlyWithFLAGon()
	{
		foreach (var (make, flag) in new (Func<dynamic>, bool)[] { (() => Monster<Enemy3>("Zombie3", true), true), (() => Monster<EnemyBOSS>("Boss", false), false) })
		{
			var enemy = make();
			enemy.SendMessage("Attack2On");
			Run(0.2f);
			Assert.Contains("Attack2", (List<string>)enemy.ani.triggers);
			// Second-attack facing index 3 puts the Effect at AttackPosi[3], x 43.
			enemy.Esprit.sprite = enemy.EnemyRotation2[3];
			Run(1f / 60);
			Assert.Equal(43, GameObject.Find("Effect").transform.position.x);

			enemy.SendMessage("AttackOn");
			Run(1);
			Assert.Contains("Attack", (List<string>)enemy.ani.triggers);
			enemy.Esprit.sprite = enemy.EnemyRotation[1];
			Run(1f / 60);
			Assert.True(((GameObject)enemy.AttackPosi[1]).GetComponent<EnemyAttack>().attackon);

			string name = ((Component)enemy).gameObject.name;
			enemy.SendMessage("Damage", 2);
			Run(2f / 60);
			Assert.Equal(flag, PlayerPrefs.HasKey("FLAG" + name));
			Assert.True(((Component)enemy) == null);
			// The Effect is removed so that the boss iteration finds only its own.
			UnityEngine.Object.Destroy(GameObject.Find("Effect"));
			Run(1f / 60);
		}
	}

	[Fact]
	public void EnemiesStrikeOnlyOnceAnAttackStartsFaceTheLargerOffsetAndStayStunnedThroughHits()
	{
		var target = Scenes.Make("Target");
		foreach (var make in new Func<dynamic>[] { () => Monster<Enemy>("Zombie", false), () => Monster<Enemy2>("Zombie2", false), () => Monster<Enemy3>("Zombie3", false), () => Monster<EnemyBOSS>("Boss", false) })
		{
			var enemy = make();
			var self = ((Component)enemy).transform;
			// Facing point 1 before any AttackOn must neither arm its EnemyAttack nor spawn an
			// Effect.
			enemy.Esprit.sprite = enemy.EnemyRotation[1];
			Run(1f / 60);
			Assert.False(((GameObject)enemy.AttackPosi[1]).GetComponent<EnemyAttack>().attackon);
			Assert.Null(GameObject.Find("Effect"));

			// The offset (-10, 1) has the larger x part, so axisX becomes -1. Later (1, -10) has
			// the larger y part, so axisY becomes -1.
			target.transform.position = self.position + new Vector3(-10, 1, 0);
			enemy.SendMessage("Search", target);
			Run(1f / 60);
			Assert.Equal(-1, enemy.ani.GetFloat("axisX"));
			target.transform.position = self.position + new Vector3(1, -10, 0);
			Run(1f / 60);
			Assert.Equal(-1, enemy.ani.GetFloat("axisY"));

			enemy.Speed = 1;
			enemy.SendMessage("AttackOn");
			Run(0.2f);
			enemy.SendMessage("AttackOff");
			// DontRequireReceiver stops SendMessage from logging an error on types that have no
			// Attack2Off.
			enemy.SendMessage("Attack2Off", SendMessageOptions.DontRequireReceiver);
			enemy.SendMessage("SibireDamage", 0);
			enemy.SendMessage("Damage", 0);
			// The enemy has Speed 1 and a target, yet after the zero-damage hits its position must
			// not change for 2 s.
			var stunned = self.position;
			Run(2);
			Assert.Equal(stunned, self.position);
			UnityEngine.Object.Destroy(self.gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("Effect"));
			Run(1f / 60);
		}
	}

	[Fact]
	public void LayerChangeTagsPutThePlayerAndEnemiesBehindOrInFront()
	{
		var player = Room(13, 0, "DOWN");
		var enemy = Find<Enemy>("Enemy1");
		enemy.Speed = 0;
		var back = Scenes.Make("Back", 13, 0, null, "LayerChange-");
		back.AddComponent<BoxCollider2D>();
		Run(2f / 60);
		Assert.Equal(-2, player.Psprit.sortingOrder);
		Assert.Equal(-2, enemy.Esprit.sortingOrder);
		back.tag = "LayerChange+";
		// Turning the retagged trigger off and on again starts a new contact, and LayerChange+
		// then sets both orders back to 0.
		back.SetActive(false);
		Run(1f / 60);
		back.SetActive(true);
		Run(1f / 60);
		Assert.Equal(0, player.Psprit.sortingOrder);
		Assert.Equal(0, enemy.Esprit.sortingOrder);
	}

	[Fact]
	public void StopEnemyFiresOncePerAttackPoseOnItsOwnTimer()
	{
		var turret = Put<StopEnemy>("Turret", 40, 40);
		turret.Life = 1;
		turret.thisSprite = turret.gameObject.AddComponent<SpriteRenderer>();
		turret.AttackSprite = new Sprite();
		turret.StopSprite = new Sprite();
		turret.posi = turret.gameObject;
		turret.effect = Engine.Prefab(new GameObject("Spit"));
		turret.audi = turret.gameObject.AddComponent<AudioSource>();
		turret.ani = turret.gameObject.AddComponent<Animator>();
		int spits = 0;
		// 720 frames make 12 s. A Spit is counted in a frame where it exists and is then
		// destroyed, so it adds no count to later frames.
		for (int i = 0; i < 60 * 12; i++)
		{
			// The clip's part: the trigger shows the attack pose, then the stop pose.
			turret.thisSprite.sprite = turret.ani.triggers.Remove("on") ? turret.AttackSprite : turret.StopSprite;
			Run(1f / 60);
			if (GameObject.Find("Spit") != null) spits++;
			UnityEngine.Object.Destroy(GameObject.Find("Spit"));
		}
		Assert.InRange(spits, 2, 7);
		turret.SendMessage("Damage", 1);
		Run(2f / 60);
		Assert.True(turret == null);
	}

	[Fact]
	public void ASlimeTurnsIntoTheNextAtARandomSpot()
	{
		var slime = Put<SlaimZonbi>("Slime", 40, 40);
		slime.NextSlaim = Engine.Prefab(new GameObject("Next slime"));
		// The next slime appears between 0.9 and 1.1 s, at x 1.5 to 6.3 and y 9.3 to 10.1, and the
		// first slime is gone.
		Run(0.9f);
		Assert.Null(GameObject.Find("Next slime"));
		Run(0.2f);
		var next = GameObject.Find("Next slime").transform.position;
		Assert.InRange(next.x, 1.5f, 6.3f);
		Assert.InRange(next.y, 9.3f, 10.1f);
		Assert.True(slime == null);
	}

	[Fact]
	public void ObjectsBreakOrReactOnlyToTheirFirstHit()
	{
		var crate = Put<DamageDestroyObj>("Crate", 40, 40);
		crate.life = 2;
		crate.thissprite = crate.gameObject.AddComponent<SpriteRenderer>();
		crate.audi = crate.gameObject.AddComponent<AudioSource>();
		crate.effect = Engine.Prefab(new GameObject("Splinters"));
		var tv = Put<DamageChangeObj>("Broken TV", 45, 40);
		tv.ani = tv.gameObject.AddComponent<Animator>();
		tv.audi = tv.gameObject.AddComponent<AudioSource>();
		tv.audi2 = Scenes.Make("Static").AddComponent<AudioSource>();
		tv.audi2.enabled = false;
		Run(1f / 60);
		// Both objects are hit twice, 0.2 s apart. The crate with life 2 breaks on the second hit,
		// while the TV records one Damage trigger across both hits.
		for (int i = 0; i < 2; i++)
		{
			crate.SendMessage("Damage", 1);
			tv.gameObject.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
			Assert.Equal(Color.red, crate.thissprite.color);
			Run(0.2f);
		}
		Assert.True(crate == null);
		Assert.NotNull(GameObject.Find("Splinters"));
		Assert.Equal(new[] { "Damage" }, tv.ani.triggers);
		Assert.True(tv.audi2.enabled && tv.audi2.isPlaying);
	}
}

public class InfectionTests : Frames
{
	static T Hazard<T>(float x, float y) where T : Component, new()
	{
		// Each hazard is named after its type and gets a BoxCollider2D so it can touch the player.
		var hazard = Put<T>(typeof(T).Name, x, y);
		hazard.gameObject.AddComponent<BoxCollider2D>();
		return hazard;
	}

	[Fact]
	public void AHitInfectsAndTheInfectionRisesWithAQuickeningHeartbeat()
	{
		var player = Room(0, -5, "DOWN");
		var infection = Find<kansenritu>("kansenritu");
		player.SendMessage("Damage", 45f);
		Run(2.1f);
		// 45 rises to 46.7 over 2.1 s, about 0.8 per second. The text rounds this to 47%, and the
		// heartbeat pitch grows with time and with a further 30 damage.
		Assert.Equal(46.7f, infection.Virus, 1);
		Assert.Equal("47%", infection.VirusText.text);
		Assert.Equal(2, infection.audi.oneShots.Count);
		Assert.Equal(1.2f, infection.audi.pitch);
		Run(5);
		Assert.Equal(1.5f, infection.audi.pitch);
		player.SendMessage("Damage", 30f);
		Run(1f / 60);
		Assert.Equal(2.2f, infection.audi.pitch);
	}

	[Fact]
	public void TheInfectionIsSavedOnPauseQuitAndLoadAndResumedAtStart()
	{
		var player = Room(0, -5, "DOWN");
		player.SendMessage("Damage", 20f);
		Run(1f / 60);
		// Pause saves 20. One second later, quit saves 20.8, and loading Indoor1 resumes from that
		// value with kansensita set.
		Engine.Broadcast("OnApplicationPause", true);
		Assert.Equal(20, PlayerPrefs.GetFloat("KANSENRITU"), 0);
		Run(1);
		Engine.Broadcast("OnApplicationQuit");
		Assert.Equal(20.8f, PlayerPrefs.GetFloat("KANSENRITU"), 1);
		Load("Indoor1");
		var infection = Find<kansenritu>("kansenritu");
		Assert.True(infection.kansensita);
		Assert.Equal(20.8f, infection.Virus, 1);
	}

	[Fact]
	public void PastAHundredThePlayerDiesAndTheGameOverLeadsBackToTheTitle()
	{
		PlayerPrefs.SetString("PlayerSceneName2", "Indoor3");
		PlayerPrefs.SetFloat("PlayerPositionX2", 7);
		var player = Room(0, -5, "DOWN");
		// 101 is past 100. Within two frames DeadPlayer replaces the player, KANSENRITU is
		// deleted, and PlayerSceneName2 and PlayerPositionX2 are copied back into the plain keys.
		player.SendMessage("Damage", 101f);
		Run(2f / 60);
		Assert.Null(GameObject.Find("Player"));
		Assert.NotNull(GameObject.Find("DeadPlayer"));
		Assert.NotNull(GameObject.Find("MainCamera"));
		Assert.False(PlayerPrefs.HasKey("KANSENRITU"));
		Assert.Equal("Indoor3", PlayerPrefs.GetString("PlayerSceneName"));
		Assert.Equal(7, PlayerPrefs.GetFloat("PlayerPositionX"));
		// About 4.8 s after death the scene is still Indoor1. GAMEOVER follows by about 5.1 s and
		// sets Dead to 1, and title2 loads 2.1 s after that.
		Run(4.8f);
		Assert.Equal("Indoor1", Application.loadedLevelName);
		Run(0.3f);
		Assert.Equal("GAMEOVER", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Dead"));
		Run(2.1f);
		Assert.Equal("title2", Application.loadedLevelName);
	}

	[Fact]
	public void HazardsHurtOnceKnockBackAndFlashRedButEnemyAttack2HurtsEveryFrame()
	{
		var player = Room(30, 30, "DOWN");
		var infection = Find<kansenritu>("kansenritu");
		var once = Hazard<playerdamage>(30.5f, 30);
		once.damage = 1;
		Hazard<playerdamage_ObjDestoy>(30.5f, 30).damage = 1;
		Run(2f / 60);
		Assert.Equal(Color.red, player.Psprit.color);
		Assert.True(player.transform.position.x < 30);
		Run(0.5f);
		Assert.Equal(Color.white, player.Psprit.color);
		// Two hits of 1 plus about 0.5 s of rise give 2.4.
		Assert.Equal(2.4f, infection.Virus, 1);

		UnityEngine.Object.Destroy(once.gameObject);
		// Ten frames on EnemyAttack2 push Virus from about 2.4 past 10, which needs a hit on every
		// frame rather than just once.
		Hazard<EnemyAttack2>(player.transform.position.x, 30).damage = 1;
		Run(10f / 60);
		Assert.True(infection.Virus > 10);
	}
}
