/*
 * Plays the example room through the Frames helpers. Each test saves the starting state under keys
 * such as ItemNumN, ItemTAMA, WeaponPower and SOUBI, and Room then loads Indoor1 with the player
 * placed from the save. It holds the stick, fire or on-screen buttons for a number of 60 Hz frames
 * and checks position, facing, ammo, items and enemies. Scenes.buttons holds the room's UI actions
 * by name, taking an item number as a string or null, so a menu press needs no pointer. The same
 * saved keys are read back to check what the game stored.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WalkingTests : Frames
{
	[Fact]
	public void PlayerStartsWhereTheSaveSaysAndTurnsItsFirePointAndSearchAreaAsItWalks()
	{
		var player = Room(2, 1, "UP");
		Assert.Equal(new Vector3(2, 1, 0), player.transform.position);
		// Facing up selects the up fire point and turns on only search area 2; facing right later
		// turns on only area 0.
		Assert.Same(player.up, player.posi);
		Assert.Equal(new[] { false, false, true, false }, player.searchArea.Select(a => a.enabled));

		// One second of stick to the right takes x from 2 to about 4, two units a second.
		Stick(1, 0, 1);
		Assert.Equal(4, player.transform.position.x, 1);
		Assert.Equal(1, player.ani.GetFloat("AxisX"));
		Assert.False(player.ani.GetBool("Stop"));
		// Stop stays false while the stick is held and turns true one frame after it is let go.
		Run(1f / 60);
		Assert.True(player.ani.GetBool("Stop"));
		Assert.Same(player.right, player.posi);
		Assert.Equal(new[] { true, false, false, false }, player.searchArea.Select(a => a.enabled));
	}

	[Fact]
	public void WithoutArrowKeysOnlyTheXOrYButtonLetsTheStickTurnThePlayer()
	{
		var player = Room(0, -5, "DOWN");
		// With keys false only the stick axes move, and after a plain start the facing stays down.
		Stick(1, 0, 0.2f, false);
		Assert.Same(player.down, player.posi);
		// After X, a horizontal push turns the player right.
		player.X();
		Stick(1, 0, 0.2f, false);
		Assert.Same(player.right, player.posi);
		// After Y, no check follows the horizontal push, but a vertical one turns the player up.
		player.Y();
		Stick(1, 0, 0.2f, false);
		Stick(0, 1, 0.2f, false);
		Assert.Same(player.up, player.posi);
		// After XY, a push to the left leaves the facing up.
		player.XY();
		Stick(-1, 0, 0.2f, false);
		Assert.Same(player.up, player.posi);
	}

	[Fact]
	public void Swich2RunsAConveyorThatDriftsThePlayerAndACrateWhileItsBeltBlinks()
	{
		var player = Room(30, 10, "DOWN");
		var conveyor = Put<Convea>("Belt", 30.5f, 10);
		conveyor.col2d = conveyor.gameObject.AddComponent<BoxCollider2D>();
		// The belt's box, 4 by 0.5 around (30.5, 10), spans x 28.5 to 32.5 and y 9.75 to 10.25, so
		// it covers both the player at (30, 10) and the crate at (32, 10).
		conveyor.col2d.size = new Vector2(4, 0.5f);
		conveyor.Convea2 = Scenes.Make("Belt2");
		conveyor.audi = conveyor.gameObject.AddComponent<AudioSource>();
		// With power up, the test expects both the player and the crate to drift toward a larger
		// y.
		conveyor.rotatePower = "up";
		var crate = Put<pushobj>("Crate", 32, 10, "PushObj");
		crate.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		var onSwitch = Put<Swich2>("Conveyor switch");
		onSwitch.ani = onSwitch.gameObject.AddComponent<Animator>();
		onSwitch.audi = onSwitch.gameObject.AddComponent<AudioSource>();
		onSwitch.onpanel = Scenes.Make("OnPanel");
		// The switch drives the belt through this link.
		onSwitch.script = conveyor;
		// Off, the belt's trigger is moved away in its first Update.
		Run(0.2f);
		float still = player.transform.position.y;
		Run(0.3f);
		Assert.Equal(still, player.transform.position.y);

		onSwitch.SendMessage("ACTION");
		int blinks = 0;
		// Counts changes of Belt2's active state frame by frame, and two are expected in these 30
		// frames, half a second.
		for (int i = 0; i < 30; i++)
		{
			bool shown = conveyor.Convea2.activeSelf;
			Run(1f / 60);
			if (shown != conveyor.Convea2.activeSelf) blinks++;
		}
		// The flag key is FLAG plus the switch object's name.
		Assert.Equal(1, PlayerPrefs.GetInt("FLAGConveyor switch"));
		Assert.True(conveyor.audi.isPlaying);
		Assert.Equal(2, blinks);
		Assert.True(player.transform.position.y > still + 0.2f);
		Assert.True(crate.transform.position.y > 10.1f);

		// Switched off: the box's offset y becomes 1, moving it a unit up. After two frames the
		// crate holds still for half a second.
		onSwitch.SendMessage("ACTION");
		Run(2f / 60);
		float y = crate.transform.position.y;
		Run(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("FLAGConveyor switch"));
		Assert.Equal(1, conveyor.col2d.offset.y);
		Assert.Equal(y, crate.transform.position.y);
		Assert.False(onSwitch.onpanel.activeSelf);
	}
}

public class ShootingTests : Frames
{
	static Enemy StillEnemy(int life)
	{
		// Enemy1 is the room's enemy. Speed 0 keeps it from moving, and a known life lets the
		// damage be read as a difference.
		var enemy = Find<Enemy>("Enemy1");
		enemy.Speed = 0;
		enemy.Life = life;
		return enemy;
	}

	[Fact]
	public void HoldingFireShootsEveryRateOfFireAndEachBulletHurtsByWeaponPower()
	{
		PlayerPrefs.SetInt("WeaponPower", 2);
		PlayerPrefs.SetInt("ItemTAMA", 20);
		PlayerPrefs.SetString("SOUBI", "普通");
		var player = Room(10, 0, "RIGHT");
		var enemy = StillEnemy(10);
		// Idle for one interval, so the press fires at once.
		Run(0.5f);
		// Holding fire for 1.1 s fires three shots: ammo 20 − 3 = 17, three sounds, and life 10 −
		// 3 × 2 = 4 at WeaponPower 2.
		Fire(1.1f);
		Run(0.5f);
		Assert.Equal(17, PlayerItems.TAMA);
		Assert.Equal(3, player.right.GetComponent<action>().audi.oneShots.Count);
		Assert.Equal(4, enemy.Life);
		// The extra 0.5 s lets the shots finish, leaving no object named tama.
		Assert.Null(GameObject.Find("tama"));
	}

	[Fact]
	public void AnEmptyClipOnlyClicks()
	{
		PlayerPrefs.SetString("SOUBI", "普通");
		var player = Room(10, 0, "RIGHT");
		Run(0.5f);
		// No ammo is saved, so TAMA is 0, and 0.6 s of holding gives two out-of-ammo clicks and no
		// bullet.
		Fire(0.6f);
		Assert.Null(GameObject.Find("tama"));
		Assert.Equal(0, PlayerItems.TAMA);
		Assert.Equal(2, player.audi.oneShots.Count(clip => clip == player.TAMAGIRE_SE));
	}

	[Fact]
	public void ShotgunPelletsHurtOneLessThanWeaponPowerButAtLeastOne()
	{
		// (1, 1) shows the floor of one, and (3, 2) shows power less one: life 10 − 3 = 7 and 10 −
		// 6 = 4.
		foreach (var (power, hurt) in new[] { (1, 1), (3, 2) })
		{
			PlayerPrefs.SetInt("WeaponPower", power);
			PlayerPrefs.SetString("SOUBI", "散弹枪");
			// Room reloads for each case without the constructor running again, so WeaponPower and
			// SOUBI are set anew each time.
			Room(10, 0, "RIGHT");
			// One round, so the single press fires one blast.
			PlayerItems.TAMA = 1;
			var enemy = StillEnemy(10);
			Run(1);
			Fire(0.1f);
			Run(0.5f);
			// At this range all three pellets hit.
			Assert.Equal(10 - 3 * hurt, enemy.Life);
		}
	}

	[Fact]
	public void TheFlameGoesOnThroughTheEnemy()
	{
		PlayerPrefs.SetInt("WeaponPower", 1);
		PlayerPrefs.SetInt("ItemTAMA", 1);
		PlayerPrefs.SetString("SOUBI", "火焰喷射");
		Room(10, 0, "RIGHT");
		var enemy = StillEnemy(10);
		Run(0.5f);
		Fire(0.1f);
		Run(1);
		// One point is lost at power 1, yet the flame is found past x 14, four units beyond the
		// player at 10, having gone through the enemy.
		Assert.Equal(9, enemy.Life);
		Assert.True(GameObject.Find("fire").transform.position.x > 14);
	}
}

public class SpecialShotTests : Frames
{
	static Enemy UseEquipped(int item)
	{
		// Saves one of the item, loads the room, equips the item and presses soubi to use it, then
		// returns the room's enemy to watch.
		PlayerPrefs.SetInt("ItemNum" + item, 1);
		Room(10, 0, "RIGHT");
		Scenes.buttons["equip"](item.ToString());
		Scenes.buttons["soubi"](null);
		return Find<Enemy>("Enemy1");
	}

	[Fact]
	public void TheEquippedBomIsUsedUpAndBlowsTheEnemyUp()
	{
		var enemy = UseEquipped(1);
		// The single bom is used up: its key is deleted and the equip panel shows nonepanel again.
		Assert.False(PlayerPrefs.HasKey("ItemNum1"));
		Assert.Same(Find<PlayerItems>("Player").nonepanel, Find<Image>("SoubiPanel").sprite);
		// Within 0.8 s the enemy is replaced by DeadEnemy, which is gone one second later.
		Run(0.8f);
		Assert.Null(GameObject.Find("Enemy1"));
		Assert.NotNull(GameObject.Find("DeadEnemy"));
		Run(1);
		Assert.Null(GameObject.Find("DeadEnemy"));
	}

	[Fact]
	public void ABomThatHitsNothingBlowsUpAfterTwoSeconds()
	{
		var player = Room(0, -5, "LEFT");
		// Fired to the left from (0, -5) at nothing: it must last past 1.9 s and blow up by 2.1 s,
		// with the blast near x -8.7.
		player.Bom();
		Run(1.9f);
		Assert.Null(GameObject.Find("Blast"));
		Run(0.2f);
		Assert.Null(GameObject.Find("Bom"));
		Assert.Equal(-8.7f, GameObject.Find("Blast").transform.position.x, 1);
	}

	[Fact]
	public void SmokeKeepsTheEnemyFromChasingForFiveSeconds()
	{
		var enemy = UseEquipped(2);
		Run(2.5f);
		// Smoke keeps the enemy more than 1.9 units to the right of the player at x 10.
		Assert.True(enemy.transform.position.x - 10 > 1.9f);
		// Past the five seconds a first hit sets it chasing again.
		Run(3);
		enemy.SendMessage("Damage", 1);
		Run(2);
		// After two seconds of chasing it is within 1.3 units.
		Assert.True(enemy.transform.position.x - 10 < 1.3f);
	}

	[Fact]
	public void TheKnifeStunsTheEnemyYellowForSevenSeconds()
	{
		// Within 0.5 s the knife takes life to 2 and is itself gone. Yellow still holds at 6.8 s
		// and is white by 7.4 s, so the stun ends between the two.
		var enemy = UseEquipped(3);
		Run(0.5f);
		Assert.Equal(2, enemy.Life);
		Assert.Equal(Color.yellow, enemy.Esprit.color);
		Assert.Null(GameObject.Find("Sibirenaifu"));
		Run(6.3f);
		Assert.Equal(Color.yellow, enemy.Esprit.color);
		Run(0.6f);
		Assert.Equal(Color.white, enemy.Esprit.color);
	}
}

public class ActionButtonTests : Frames
{
	[Fact]
	public void FacingABoxShowsTheActionButtonWhichOpensItAndItsMessageShowsForTwoSeconds()
	{
		// Standing at (1.6, 0) facing right toward a box in the room shows ActionButton and
		// ActionMark after one frame.
		Room(1.6f, 0, "RIGHT");
		Run(1f / 60);
		Assert.NotNull(GameObject.Find("ActionButton"));
		Assert.NotNull(GameObject.Find("ActionMark"));

		// The press gives the key item. Its text shows after two frames and still 1.9 s later, and
		// is gone 0.2 s after that: about two seconds.
		Scenes.buttons["action"](null);
		Run(2f / 60);
		var text = Find<Message>("Message").messageText;
		Assert.Equal("得到了钥匙。", text.text);
		Assert.True(text.enabled);
		Run(1.9f);
		Assert.True(text.enabled);
		Run(0.2f);
		Assert.False(text.enabled);

		// Walking away to the left hides the button again.
		Stick(-1, 0, 0.5f);
		Assert.Null(GameObject.Find("ActionButton"));
	}

	[Fact]
	public void TurningAwayDisablesTheSearchAreaWhichHidesTheButtonAndStopsTheAction()
	{
		Room(1.6f, 0, "RIGHT");
		Run(1f / 60);
		// One frame of stick up turns the player, and by the next frame the button is gone. A
		// press now gives nothing, so ItemNum5 stays unset.
		Stick(0, 1, 1f / 60);
		Run(1f / 60);
		Assert.Null(GameObject.Find("ActionButton"));
		Scenes.buttons["action"](null);
		Run(0.1f);
		Assert.False(PlayerPrefs.HasKey("ItemNum5"));
	}
}

public class PickupTests : Frames
{
	static T Box<T>(string name) where T : Component, new()
	{
		// Placed at (50, 50) with the action tag. GetField with ?. skips any field a script lacks,
		// so one helper serves every box type.
		var box = Put<T>(name, 50, 50, "action");
		box.GetType().GetField("ani")?.SetValue(box, box.gameObject.AddComponent<Animator>());
		box.GetType().GetField("audi")?.SetValue(box, box.gameObject.AddComponent<AudioSource>());
		return box;
	}

	[Fact]
	public void TheRoomsBoxGivesItsItemOnceAndStaysOpenAfterALoad()
	{
		Room(0, -5, "DOWN");
		var box = GameObject.Find("ItemBox1");
		box.SendMessage("ACTION");
		Run(0.1f);
		// A second ACTION still leaves a count of 1, since the first one untags the box.
		box.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum5"));
		Assert.True(PlayerPrefs.HasKey("FLAGItemBox1"));
		Assert.Equal("Untagged", box.tag);

		// After the reload the box comes back from its saved flag: untagged, its Animator given
		// Open, its ItemBox removed, and the count unchanged.
		Load("Indoor1");
		box = GameObject.Find("ItemBox1");
		Assert.Equal("Untagged", box.tag);
		Assert.Contains("Open", box.GetComponent<Animator>().triggers);
		Assert.Null(box.GetComponent<ItemBox>());
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum5"));
	}

	[Fact]
	public void ItemGetAndPakattoGiveAmmoOrAnItemOnceAndSayWhat()
	{
		Room(0, -5, "DOWN");
		PlayerItems.TAMA = 20;
		var ammo = Box<ItemGet>("Ammo");
		ammo.TamaGet = true;
		ammo.num = 10;
		ammo.Messagekotoba = "ammo";
		var drawer = Box<pakatto>("Drawer");
		drawer.num = 4;
		drawer.Messagekotoba = "part";
		Run(1f / 60);
		// Two rounds of ACTION, yet the ammo goes from 20 to 30 only once and item 4 reaches 1;
		// the message shows the drawer's text, which was sent last.
		for (int i = 0; i < 2; i++)
		{
			ammo.SendMessage("ACTION");
			drawer.SendMessage("ACTION");
			Run(0.1f);
		}
		Assert.Equal(30, PlayerPrefs.GetInt("ItemTAMA"));
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum4"));
		Assert.True(PlayerPrefs.HasKey("FLAGAmmo") && PlayerPrefs.HasKey("FLAGDrawer"));
		Assert.Equal("part", Find<Message>("Message").messageText.text);
	}

	[Fact]
	public void ARandomBoxStaysOneTimeInFive()
	{
		Room(0, -5, "DOWN");
		// 200 boxes with Random seeded to 1 by Frames. Keeping one in five would leave 40, and the
		// range allows 25 to 55.
		var boxes = Enumerable.Range(0, 200).Select(i => Box<RandamItemBox>("Random box")).ToList();
		Run(1f / 60);
		Assert.InRange(boxes.Count(b => b != null), 25, 55);
	}

	[Fact]
	public void HelpBoxesComeOnlyWhenAmmoIsLowOrAfterAGameOver()
	{
		// 29 rounds counts as low, since the first box stays; 39 after its 10 does not, since the
		// second box is removed.
		PlayerPrefs.SetInt("ItemTAMA", 29);
		Room(0, -5, "DOWN");
		var low = Box<HelpItemBox>("Help");
		low.TamaGet = true;
		low.num = 10;
		var afterDeath = Box<HelpItemBox2>("Help2");
		Run(1f / 60);
		// With no Dead key the after-death box removes itself in its first frame.
		Assert.True(afterDeath == null);
		low.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal(39, PlayerItems.TAMA);
		var full = Box<HelpItemBox>("Help");
		Run(1f / 60);
		Assert.True(full == null);

		// Once Dead is saved, the box gives one ItemNum0 and deletes Dead.
		PlayerPrefs.SetInt("Dead", 1);
		afterDeath = Box<HelpItemBox2>("Help2");
		Run(1f / 60);
		afterDeath.SendMessage("ACTION");
		Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum0"));
		Assert.False(PlayerPrefs.HasKey("Dead"));
	}
}

public class InventoryTests : Frames
{
	[Fact]
	public void UsingACureCountsItDownCuresTheInfectionAndHidesItsPanelAtNone()
	{
		// Two cures and an infection of 30 make kansensita true at load. Only item 0's panel
		// exists, and the ammo text shows the saved 12.
		PlayerPrefs.SetInt("ItemNum0", 2);
		PlayerPrefs.SetFloat("KANSENRITU", 30);
		PlayerPrefs.SetInt("ItemTAMA", 12);
		Room(0, -5, "DOWN");
		var infection = Find<kansenritu>("kansenritu");
		Assert.True(infection.kansensita);
		Assert.NotNull(GameObject.Find("ItemPanel0"));
		Assert.Null(GameObject.Find("ItemPanel1"));
		Assert.Equal("12", Find<Text>("AmmoText").text);

		// One use leaves 1, and within a second Virus is 0 and the infection is cured.
		Scenes.buttons["use"]("0");
		Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum0"));
		Assert.Equal(0, infection.Virus);
		Assert.False(infection.kansensita);
		// The last use deletes the key, and the panel is gone at once, without a frame.
		Scenes.buttons["use"]("0");
		Assert.False(PlayerPrefs.HasKey("ItemNum0"));
		Assert.Null(GameObject.Find("ItemPanel0"));

		PlayerPrefs.SetInt("ItemNum5", 2);
		Scenes.buttons["use"]("5");
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum5"));
	}

	[Fact]
	public void AmmoIsCappedAt99()
	{
		Room(0, -5, "DOWN");
		// 150 is capped to 99 within one frame in the field, the save and the text.
		PlayerItems.TAMA = 150;
		Run(1f / 60);
		Assert.Equal(99, PlayerItems.TAMA);
		Assert.Equal(99, PlayerPrefs.GetInt("ItemTAMA"));
		Assert.Equal("99", Find<Text>("AmmoText").text);
	}

	[Fact]
	public void AnEquippedItemIsRestoredOnLoadAndItsPanelClearsWhenItRunsOut()
	{
		PlayerPrefs.SetInt("ItemNum6", 1);
		Room(0, -5, "DOWN");
		var items = Find<PlayerItems>("Player");
		// Equipping saves SoubiNum, and the reload restores the panel's sprite from itemsprite[6].
		Scenes.buttons["equip"]("6");
		Assert.Equal(6, PlayerPrefs.GetInt("SoubiNum"));
		Load("Indoor1");
		items = Find<PlayerItems>("Player");
		Assert.Same(items.itemsprite[6], items.Soubipanel.sprite);

		// Using the only one deletes both keys and sets the panel back to nonepanel.
		Scenes.buttons["use"]("6");
		Assert.False(PlayerPrefs.HasKey("ItemNum6"));
		Assert.False(PlayerPrefs.HasKey("SoubiNum"));
		Assert.Same(items.nonepanel, items.Soubipanel.sprite);
	}

	[Fact]
	public void TheEquippedLightTurnsOnWhenUsedAndOffWhenUnequipped()
	{
		PlayerPrefs.SetInt("ItemNum7", 1);
		PlayerPrefs.SetInt("ItemNum0", 1);
		Room(0, -5, "DOWN");
		var light = Put<LightOnOff>("Light");
		light.script = Find<PlayerItems>("Player");
		light.kurayami = Scenes.Make("Dark");
		light.akari = Scenes.Make("Lit");
		Scenes.buttons["equip"]("7");
		// Using the light turns it on without using it up, so ItemNum7 stays 1; equipping item 0
		// instead turns it off within two frames.
		Scenes.buttons["soubi"](null);
		Run(1f / 60);
		Assert.True(light.akari.activeSelf);
		Assert.False(light.kurayami.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemNum7"));
		Scenes.buttons["equip"]("0");
		Run(2f / 60);
		Assert.False(light.akari.activeSelf);
		Assert.True(light.kurayami.activeSelf);
	}

	[Fact]
	public void TheMenuTextsShowNamesCountsAndPower()
	{
		PlayerPrefs.SetInt("ItemNum4", 3);
		PlayerPrefs.SetInt("WeaponPower", 2);
		PlayerPrefs.SetString("SOUBI", "连射");
		var select = Put<itemselect>("Part");
		select.ItemText = select.gameObject.AddComponent<Text>();
		select.SetumeiText = Scenes.Make("Setumei").AddComponent<Text>();
		select.ItemName = "强化部件";
		select.Itemnum = 4;
		select.Setumei = "for the bench";
		var parts = Put<KyoukaPatuSyozisuu>("Parts");
		parts.SyozisuuText = parts.gameObject.AddComponent<Text>();
		var power = Put<weaponpower>("Power");
		power.weaponPowerLV = power.gameObject.AddComponent<Text>();
		power.Soubiweapon = Scenes.Make("Weapon").AddComponent<Text>();
		// Inventry's fields are set before it starts, and after two frames ItemNum8 is 5 and TAMA
		// is 44, matching i and tamasuu.
		var test = Put<Inventry>("Inventry");
		test.itemnum = 8;
		test.i = 5;
		test.tamasuu = 44;
		test.Weapon = "普通";
		Run(2f / 60);
		// The item texts show name and count, 3 parts read as × 3.
		select.Click();

		Assert.Equal("强化部件 × 3", select.ItemText.text);
		Assert.Equal("for the bench", select.SetumeiText.text);
		Assert.Equal("强化部件 × 3", parts.SyozisuuText.text);
		Assert.Equal("威力Lv 2", power.weaponPowerLV.text);
		Assert.Equal("普通", power.Soubiweapon.text);
		Assert.Equal(5, PlayerPrefs.GetInt("ItemNum8"));
		Assert.Equal(44, PlayerItems.TAMA);
	}
}

public class WeaponBenchTests : Frames
{
	static WeponPowerUp Bench()
	{
		// Placed at (50, 50) with the action tag and sent ACTION directly, which opens the window
		// and disables kansenritu.
		var bench = Put<WeponPowerUp>("Bench", 50, 50, "action");
		bench.PowerUPwindou = Scenes.Make("PowerUpWindow");
		bench.Messageobj = Scenes.Make("BenchMessage");
		bench.Message = bench.Messageobj.AddComponent<Text>();
		bench.audi = bench.gameObject.AddComponent<AudioSource>();
		Run(1f / 60);
		bench.SendMessage("ACTION");
		return bench;
	}

	[Fact]
	public void ThePartPowersTheWeaponUpWhileTheInfectionWaits()
	{
		PlayerPrefs.SetInt("ItemNum4", 1);
		PlayerPrefs.SetInt("WeaponPower", 1);
		Room(0, -5, "DOWN");
		var bench = Bench();
		Assert.True(bench.PowerUPwindou.activeSelf);
		Assert.False(Find<kansenritu>("kansenritu").enabled);

		// One part raises power from 1 to 2 and deletes ItemNum4. The second try, with the key
		// gone, fails and power stays 2.
		bench.PowerUp();
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponPower"));
		Assert.False(PlayerPrefs.HasKey("ItemNum4"));
		Assert.Equal("武器的威力上升了。", bench.Message.text);
		bench.PowerUp();
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponPower"));
		Assert.Equal("强化部件不足。", bench.Message.text);
		// The message object is hidden within 1.1 s.
		Run(1.1f);
		Assert.False(bench.Messageobj.activeSelf);

		bench.Toziru();
		Assert.False(bench.PowerUPwindou.activeSelf);
		Assert.True(Find<kansenritu>("kansenritu").enabled);
	}

	[Fact]
	public void KaizouChangesTheWeaponAndASecondLaterItsNumberAndRate()
	{
		PlayerPrefs.SetString("SOUBI", "普通");
		Room(0, -5, "DOWN");
		var bench = Bench();
		// SOUBI and the rate follow the change, but WeaponNum is still 0 at 0.9 s and becomes 2 by
		// 1.1 s, with a fire rate of 0.2 saved as FireRate.
		bench.KAIZOU("连射");
		Run(0.9f);
		Assert.Equal(0, action.WeaponNum);
		Run(0.2f);
		Assert.Equal(2, action.WeaponNum);
		Assert.Equal(0.2f, Player.RateOfFire);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("FireRate"));
		Assert.Equal("连射", PlayerPrefs.GetString("SOUBI"));
	}
}
