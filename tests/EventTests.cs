/*
 * Drives the game's event scripts through whole frames. Each test builds the objects a scene would
 * hold with Put, Trigger, Hidden and the helpers below, and wires their public fields by hand. It
 * then sends ACTION, moves a tagged walker into box triggers or calls the scripts' buttons, and
 * reads the result from PlayerPrefs, active states, tags, Animator triggers and texts. Many saved
 * flags are keyed as FLAG plus the object's name, as with FLAGLever or FLAGGate. Run steps 1/60 s
 * at a time, so Run(2f / 60) is two frames and Run(0.1f) is six.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// None of these tests loads a scene, so the only positions and links are the ones set here.
/// </summary>
public class PuzzleTests : Frames
{
	/// <summary>
	/// Something tagged Player that walks into triggers.
	/// </summary>
	static GameObject Walker(float x, float y, string tag = "Player")
	{
		// The tag decides which triggers react. Boxes default to 1×1 around the position, so a
		// walker overlaps a 1×1 trigger only within one unit on both axes; a walker at (0, 3)
		// misses a pad at (0, 0).
		var o = Scenes.Make("Walker", x, y, null, tag);
		o.AddComponent<BoxCollider2D>();
		return o;
	}

	static T Trigger<T>(string name, float x, float y) where T : Component, new()
	{
		// Every box is a trigger, so the added box is all it takes for walkers to enter it.
		var part = Put<T>(name, x, y);
		part.gameObject.AddComponent<BoxCollider2D>();
		return part;
	}

	static Text Window()
	{
		// Builds the Message window the scripts write to and returns its Text, so a test reads
		// what was last said from said.text.
		var window = Put<Message>("Message");
		window.messageWindou = window.gameObject.AddComponent<Image>();
		window.audi = window.gameObject.AddComponent<AudioSource>();
		return window.messageText = window.gameObject.AddComponent<Text>();
	}

	static GameObject Hidden(string name)
	{
		var o = Scenes.Make(name);
		// Starts inactive so that a test can tell when a script shows it.
		o.SetActive(false);
		return o;
	}

	static Swich Lever()
	{
		var lever = Put<Swich>("Lever");
		lever.ani = lever.gameObject.AddComponent<Animator>();
		lever.ani2 = lever.gameObject.AddComponent<Animation>();
		// The length of 2 is what the second ACTION below rewinds to: time becomes 2 and speed
		// -0.7, so the clip runs backward from its end.
		lever.ani2.clip = new AnimationClip { name = "lever", length = 2 };
		lever.audi = lever.gameObject.AddComponent<AudioSource>();
		// One frame lets the lever start and replay any saved FLAGLever before the test acts on
		// it.
		Run(1f / 60);
		return lever;
	}

	[Fact]
	public void SwichTogglesItsFlagAndLeverAndReplaysItsSavedState()
	{
		var lever = Lever();
		lever.SendMessage("ACTION");
		Assert.Equal(1, PlayerPrefs.GetInt("FLAGLever"));
		Assert.Equal(0.7f, lever.ani2["lever"].speed);
		lever.SendMessage("ACTION");
		Assert.Equal(0, PlayerPrefs.GetInt("FLAGLever"));
		Assert.Equal(new[] { "on", "off" }, lever.ani.triggers);
		Assert.Equal(2, lever.ani2["lever"].time);
		Assert.Equal(-0.7f, lever.ani2["lever"].speed);

		// With the flag saved, a fresh lever must come up already on, with one on trigger and its
		// clip playing, without any ACTION.
		PlayerPrefs.SetInt("FLAGLever", 1);
		lever = Lever();
		Assert.Equal(new[] { "on" }, lever.ani.triggers);
		Assert.True(lever.ani2.isPlaying);
	}

	[Fact]
	public void PressurePadsHoldTheirSwitchesAndTheGateOpensWhileBothAreOn()
	{
		// The pads are 5 apart with 1×1 boxes, so each walker presses only the pad it stands on.
		var pads = new[] { Trigger<BUTTONSWICH>("Pad1", 0, 0), Trigger<BUTTONSWICH>("Pad2", 5, 0) };
		foreach (var pad in pads)
		{
			pad.onswich = Hidden(pad.gameObject.name + " on");
			pad.audi = pad.gameObject.AddComponent<AudioSource>();
		}
		var gate = Put<TETUGOUSI>("Gate", 10, 0);
		gate.onswich1 = pads[0].onswich;
		gate.onswich2 = pads[1].onswich;
		gate.audi = gate.gameObject.AddComponent<AudioSource>();
		gate.ani = gate.gameObject.AddComponent<Animator>();
		gate.Thissp = gate.gameObject.AddComponent<SpriteRenderer>();
		gate.Sp = new Sprite();
		// The player starts 3 above pad one, outside its box, while the PushObj walker sits on pad
		// two.
		var walker = Walker(0, 3);
		Walker(5, 0, "PushObj");
		Run(0.1f);
		Assert.True(pads[1].onswich.activeSelf);
		// One pad on is not enough, and the gate has no trigger yet.
		Assert.Empty(gate.ani.triggers);

		// Stepping onto pad one turns both pads on, and two frames are enough for the gate's on
		// trigger and its saved flag.
		walker.transform.position = new Vector3(0, 0, 0);
		Run(2f / 60);
		Assert.Equal(new[] { "on" }, gate.ani.triggers);
		Assert.True(PlayerPrefs.HasKey("FLAGGate"));
		// Stepping off hides pad one's on object again, yet by then the gate is destroyed, so the
		// opened gate does not close with the pads.
		walker.transform.position = new Vector3(0, 3, 0);
		Run(2f / 60);
		Assert.False(pads[0].onswich.activeSelf);
		Assert.True(gate == null);
	}

	static kakusikaidan Stairs()
	{
		var stairs = Put<kakusikaidan>("Stairs");
		stairs.ani = stairs.gameObject.AddComponent<Animator>();
		stairs.audi = stairs.gameObject.AddComponent<AudioSource>();
		// The way down starts hidden, so showing it after a rebuild can only come from saved
		// state.
		stairs.SceneChange = Hidden("Way down");
		Run(1f / 60);
		return stairs;
	}

	[Fact]
	public void TheGravesOpenTheStairsOnlyInOrderAndTheyStayOpen()
	{
		var stairs = Stairs();
		var graves = new GameObject[6];
		// graves[0] stays empty so that each grave sits under its own num, 1 to 5; the messages go
		// out directly, with no frame between graves.
		for (int n = 1; n <= 5; n++)
		{
			var grave = Put<HAKA>("Grave" + n);
			grave.num = n;
			grave.Kakusikaidan = stairs.gameObject;
			graves[n] = grave.gameObject;
		}
		// Skipping grave 3 must not open the stairs: number is back to 0 and the way down stays
		// hidden.
		foreach (int n in new[] { 1, 2, 4, 5 }) graves[n].SendMessage("ACTION");
		Run(1f / 60);
		Assert.Equal(0, stairs.number);
		Assert.False(stairs.SceneChange.activeSelf);

		foreach (int n in new[] { 1, 2, 3, 4, 5 }) graves[n].SendMessage("ACTION");
		Run(1f / 60);
		Assert.True(stairs.SceneChange.activeSelf);
		Assert.Equal(new[] { "ON" }, stairs.ani.triggers);

		// This second stairs object has no grave pressed, so the shown way down comes from what
		// the first one saved.
		stairs = Stairs();
		Run(1f / 60);
		Assert.True(stairs.SceneChange.activeSelf);
	}

	[Fact]
	public void TheGeneratorNeedsItsItemAndTheComputerItsCodeToReleaseTheZombie()
	{
		var said = Window();
		var generator = Put<Hatudenki>("Generator");
		generator.num = 8;
		generator.Messagekotoba1 = "on";
		generator.Messagekotoba2 = "no fuel";
		generator.offmonita = Scenes.Make("Dark monitor");
		generator.onmonita = Hidden("Lit monitor");
		generator.otonotane = Engine.Prefab(new GameObject("sound"));
		var computer = Put<pasoconlock>("Computer", 0, 0, "action");
		computer.cam = computer.gameObject.AddComponent<Image>();
		computer.cam2image = new Sprite();
		computer.message = computer.gameObject.AddComponent<Text>();
		computer.audi = computer.gameObject.AddComponent<AudioSource>();
		computer.inputf = computer.gameObject.AddComponent<InputField>();
		computer.pasoconpanel = Hidden("Panel");
		computer.zombi = Hidden("Zombie");
		var follower = Put<FLAG_setactive>("Follower");
		follower.obj = Hidden("Opened door");
		var graveSwitch = Put<HAKASWICH2>("Grave switch");
		graveSwitch.audi = graveSwitch.gameObject.AddComponent<AudioSource>();
		graveSwitch.HAKAS = new[] { Scenes.Make("Grave A"), Hidden("Grave B") };
		Run(1f / 60);

		// Without ItemNum8, which matches generator.num = 8, the generator only says its second
		// message.
		generator.SendMessage("ACTION");
		Run(2f / 60);
		Assert.Equal("no fuel", said.text);
		// Once the item is held, one ACTION uses it up by deleting the key, not leaving 0, and
		// swaps the dark monitor for the lit one.
		PlayerPrefs.SetInt("ItemNum8", 1);
		generator.SendMessage("ACTION");
		Assert.False(PlayerPrefs.HasKey("ItemNum8"));
		Assert.True(generator.onmonita.activeSelf && !generator.offmonita.activeSelf);

		computer.ACTION();
		Assert.True(computer.pasoconpanel.activeSelf);
		// A wrong code leaves FLAGdensilock unset. After 1735 the message changes and the input
		// field is disabled.
		computer.Lockkaizyo("1234");
		Assert.Equal("密码错误", computer.message.text);
		Assert.False(PlayerPrefs.HasKey("FLAGdensilock"));
		computer.Lockkaizyo("1735");
		Assert.Equal("电子锁被解除了", computer.message.text);
		Assert.False(computer.inputf.enabled);
		// One frame lets the follower react to the unlock and show its hidden door.
		Run(1f / 60);
		Assert.True(follower.obj.activeSelf);
		// Closing the panel shows the zombie and untags the computer.
		computer.Toziru();
		Assert.True(computer.zombi.activeSelf);
		Assert.Equal("Untagged", computer.tag);

		// The switch flips each grave: the shown A is hidden and the hidden B is shown.
		graveSwitch.SendMessage("ACTION");
		Assert.False(graveSwitch.HAKAS[0].activeSelf);
		Assert.True(graveSwitch.HAKAS[1].activeSelf);
	}

	[Fact]
	public void MonitorTvAndHintReactToAction()
	{
		var said = Window();
		var monitor = Put<MONITA>("Monitor", 0, 0, "action");
		monitor.Messagekotoba1 = "static";
		monitor.otonotane = Engine.Prefab(new GameObject("sound"));
		var tv = Put<TV>("TV");
		tv.ani = tv.gameObject.AddComponent<Animator>();
		tv.audi = tv.gameObject.AddComponent<AudioSource>();
		var hint = Put<Hint>("Hint");
		hint.messagecanvas = Hidden("Hint canvas");
		// The hint shares the TV's AudioSource, so the isPlaying checks below see calls from both
		// scripts.
		hint.audi = tv.audi;
		Run(2f / 60);
		// Sent once each while monitor.on is false, so the monitor only speaks and keeps its
		// action tag.
		foreach (var o in new Component[] { monitor, tv, hint }) o.SendMessage("ACTION");
		Run(2f / 60);
		Assert.Equal("static", said.text);
		Assert.Equal("action", monitor.tag);
		// With on set, ACTION finishes the monitor: it is untagged and FLAGMonitor is saved.
		monitor.on = true;
		monitor.SendMessage("ACTION");
		Assert.Equal("Untagged", monitor.tag);
		Assert.True(PlayerPrefs.HasKey("FLAGMonitor"));
		Assert.True(tv.audi.isPlaying && hint.messagecanvas.activeSelf);
		// A second TV ACTION adds OFF after ON, and closing the hint hides its canvas; the shared
		// source ends stopped.
		tv.SendMessage("ACTION");
		hint.Toziru();
		Assert.Equal(new[] { "ON", "OFF" }, tv.ani.triggers);
		Assert.False(tv.audi.isPlaying || hint.messagecanvas.activeSelf);
	}

	[Fact]
	public void WalkingIntoTriggersSetsFlagsShowsObjectsAndPlaysSounds()
	{
		// The triggers sit at x 2, 4, 6 and 8, and the walker steps one unit every two frames from
		// x 1 to 8, so it passes over each one.
		var flag = Trigger<OnTriggerFLAGOn>("Corridor", 2, 0);
		var show = Trigger<OnTriggerEventSetActive>("Show", 4, 0);
		show.obj1 = Hidden("A");
		show.obj2 = Hidden("B");
		var swap = Trigger<OnTriggerEventSetActive2>("Swap", 6, 0);
		swap.obj1 = Hidden("C");
		swap.obj2 = Scenes.Make("D");
		var sound = Trigger<SoundSearchArea>("Groan", 8, 0);
		sound.audi = sound.gameObject.AddComponent<AudioSource>();
		var walker = Walker(0, 0);
		for (int x = 1; x <= 8; x++)
		{
			walker.transform.position = new Vector3(x, 0, 0);
			Run(2f / 60);
		}
		Assert.True(PlayerPrefs.HasKey("FLAGCorridor"));
		// The flag and sound triggers are destroyed once used, while the objects they showed or
		// swapped stay as set.
		Assert.True(flag == null);
		Assert.True(show.obj1.activeSelf && show.obj2.activeSelf);
		Assert.True(swap.obj1.activeSelf && !swap.obj2.activeSelf);
		Assert.True(sound.audi.isPlaying);
		Assert.True(sound == null);
	}

	[Fact]
	public void FlagsRemoveSwapAndRetagObjects()
	{
		// The key is "FLAG" plus FLAGName, spelled as written, and it is saved before the crate
		// exists, so the crate goes within its first frames.
		PlayerPrefs.SetInt("FLAGold crate", 1);
		var gone = Put<FLAGDestroy>("Old crate");
		gone.FLAGName = "old crate";
		// Its flag comes only after the first two frames, so the barrier must survive them.
		var later = Put<FLAGDestroy>("Barrier");
		later.FLAGName = "boss";
		var manhole = Put<manhole>("Manhole");
		manhole.obj1 = Scenes.Make("Closed");
		manhole.obj2 = Hidden("Open");
		var watcher = Put<tagChange>("Body");
		// While the guard exists, the body watching it is untagged.
		watcher.obj = Put<DestroyEvent>("Guard").gameObject;
		Put<a>("Remover");
		Scenes.Make("Audio Source");
		Run(2f / 60);
		Assert.True(gone == null);
		Assert.Null(GameObject.Find("Audio Source"));
		Assert.Equal("Untagged", watcher.tag);

		// These flags are set after the first frames, so both scripts must react to flags that
		// appear later, not only at start.
		PlayerPrefs.SetInt("FLAGboss", 1);
		PlayerPrefs.SetInt("FLAGCity1ManholeFLAG", 1);
		// Destroying the guard saves FLAGGuard and gives the body the action tag.
		UnityEngine.Object.Destroy(watcher.obj);
		Run(2f / 60);
		Assert.True(later == null);
		Assert.True(manhole.obj2.activeSelf && !manhole.obj1.activeSelf);
		Assert.True(PlayerPrefs.HasKey("FLAGGuard"));
		Assert.Equal("action", watcher.tag);
	}
}

public class LastEventTests : Frames
{
	/// <summary>
	/// Soldiers stand at y -9, below the event trigger at -7. DeadPlayer is the prefab that later
	/// turns up as Dead soldier.
	/// </summary>
	static HEISI Soldier(string name, GameObject ivent, string message)
	{
		var soldier = Put<HEISI>(name, 0, -9);
		soldier.DeadPlayer = Engine.Prefab(new GameObject("Dead soldier"));
		soldier.IVENT = ivent;
		soldier.Sendmesse = message;
		return soldier;
	}

	/// <summary>
	/// Sets ani and audi by reflection; GetField is used without ?. here, so T must declare both as
	/// public fields.
	/// </summary>
	static T Scripted<T>(T part) where T : Component
	{
		var o = part.gameObject;
		part.GetType().GetField("ani").SetValue(part, o.AddComponent<Animator>());
		part.GetType().GetField("audi").SetValue(part, o.AddComponent<AudioSource>());
		return part;
	}

	/// <summary>
	/// The trigger, its canvas and dialogue, as LastIvent and LastIvent2 both hold them.
	/// </summary>
	static dynamic Event<T>(Player player) where T : Component, new()
	{
		// dynamic, since LastIvent and LastIvent2 share these field names but no common type. The
		// trigger at y -7 lies two units below the room's start at -5.
		dynamic ivent = Put<T>("Last event", 0, -7);
		var o = ((Component)ivent).gameObject;
		o.AddComponent<BoxCollider2D>();
		ivent.script = player;
		ivent.script2 = Find<kansenritu>("kansenritu");
		ivent.Sound = Scenes.Make("Music");
		ivent.bikkuri = Scenes.Make("!");
		ivent.bikkuri2 = Scenes.Make("!!");
		ivent.heisi = Soldier("Soldier", o, "ivent6").gameObject;
		ivent.heisi.SetActive(false);
		ivent.audi = o.AddComponent<AudioSource>();
		ivent.Messagetext = o.AddComponent<Text>();
		ivent.canvas = Scenes.Make("Event canvas");
		ivent.message = Scenes.Make("Event message");
		ivent.ani = o.AddComponent<Animation>();
		ivent.ani2 = o.AddComponent<Animator>();
		// The canvas and message start hidden so that the event showing them can be checked.
		foreach (var part in new GameObject[] { ivent.canvas, ivent.message }) part.SetActive(false);
		return ivent;
	}

	[Fact]
	public void TheBossKillsTheSoldiersAndHandsOnToTheNextBoss()
	{
		var player = Room(0, -5, "DOWN");
		dynamic ivent = Event<LastIvent>(player);
		var boss = Scripted(Put<BOSS>("BOSS", 0, -9.5f));
		boss.heisi = ivent.heisi;
		boss.posi = -9.6f;
		// Both boss scripts start disabled, and the dialogue enables them one after the other.
		boss.enabled = false;
		ivent.ENEMY = boss.gameObject;
		ivent.Enemyscript1 = boss;
		var walk = boss.enemyscript2 = Scripted(boss.gameObject.AddComponent<BOSS2>());
		walk.enabled = false;
		walk.posix = 0.05f;
		walk.posiy = -9.7f;
		walk.heisi = Soldier("Soldier2", ((Component)ivent).gameObject, "ivent8").gameObject;
		walk.TriggerIvent = Scenes.Make("Boss trigger");
		// BOSS3 and BOSS4 are prefabs linked through BOSSobj; each is expected in the scene only
		// after the boss before it is done.
		var next = Scripted(Engine.Prefab(new GameObject("BOSS3")).AddComponent<BOSS3>());
		next.heisi = Soldier("Soldier3", ((Component)ivent).gameObject, "ivent8").gameObject;
		next.TriggerIvent = Scenes.Make("Boss3 trigger");
		next.BOSSobj = Engine.Prefab(new GameObject("BOSS4"));
		walk.BOSSobj = next.gameObject;
		Run(1f / 60);

		// Walking down for 0.6 s brings the player into the trigger and starts the event: player
		// disabled, canvas up, Music removed.
		Stick(0, -1, 0.6f);
		Assert.False(player.enabled);
		Assert.True(ivent.canvas.activeSelf);
		Assert.Null(GameObject.Find("Music"));
		// The 0.5 s wait lets the opening step end, so the first click counts.
		Run(0.5f);
		ivent.Click();
		// A click while a step is timed does nothing.
		ivent.Click();
		Assert.False(boss.enabled);
		Run(0.6f);
		Assert.True(ivent.heisi.activeSelf);
		Assert.Equal("太好了……还有活着的人!!", ivent.Messagetext.text);
		ivent.Click();
		Assert.True(boss.enabled);
		Run(1.5f);
		// 1.5 s after the boss is enabled, the first soldier is replaced by the Dead soldier
		// prefab.
		Assert.Null(GameObject.Find("Soldier"));
		Assert.NotNull(GameObject.Find("Dead soldier"));
		Run(0.7f);
		Assert.Equal("怎……怎么回事这家伙——!!", ivent.Messagetext.text);
		ivent.Click();
		Run(1f / 60);
		// boss == null checks the BOSS component, removed here; the object named BOSS is only gone
		// after the next 3 s.
		Assert.True(boss == null);
		Assert.True(walk.enabled);
		Assert.False(ivent.message.activeSelf);

		Run(3);
		Assert.Null(GameObject.Find("Soldier2"));
		Assert.True(player.enabled);
		Assert.Null(GameObject.Find("BOSS"));
		Assert.Null(GameObject.Find("Boss trigger"));
		Assert.NotNull(GameObject.Find("BOSS3"));
		// In 2.1 s more, BOSS3's soldier and BOSS3 itself are gone and BOSS4 is present.
		Run(2.1f);
		Assert.Null(GameObject.Find("Soldier3"));
		Assert.Null(GameObject.Find("BOSS3"));
		Assert.NotNull(GameObject.Find("BOSS4"));
	}

	[Fact]
	public void TheEndingShowsItsPanelFadesInAndReturnsToTheTitle()
	{
		var player = Room(0, -5, "DOWN");
		dynamic ivent = Event<LastIvent2>(player);
		var panel = Scenes.Make("End panel");
		var end = panel.AddComponent<END>();
		end.fa = panel.AddComponent<Image>();
		end.te = panel.AddComponent<Text>();
		// Both alphas start at 0, so the fade-in is read as color.a reaching 1.
		end.fa.color = end.te.color = new Color(1, 1, 1, 0);
		panel.SetActive(false);
		ivent.ENDPANEL = panel;
		var gate = Scenes.Make("GATE").AddComponent<Animation>();
		var opener = Put<ENDBOSS>("End boss");

		Stick(0, -1, 0.6f);
		Run(0.5f);
		ivent.Click();
		Run(0.6f);
		ivent.Click();
		// The panel must appear between 1.9 and 2.1 s after the second click, together with the
		// gate's animation and the opener's removal.
		Run(1.9f);
		Assert.False(panel.activeSelf);
		Run(0.2f);
		Assert.True(panel.activeSelf);
		Assert.True(gate.isPlaying);
		Assert.True(opener == null);
		Run(1.1f);
		Assert.True(end.fa.color.a >= 1 && end.te.color.a >= 1);
		// About 9 s later the title scene is loaded, as read back through loadedLevelName.
		Run(9);
		Assert.Equal("title2", Application.loadedLevelName);
	}
}

public class ScreenTests : Frames
{
	[Fact]
	public void AspectUtilityPillarboxesAWideScreenAndLetterboxesANarrowOne()
	{
		// Both rows fit a 4:3 view. 1920 / 1080 ≈ 1.778, and 1.333 / 1.778 = 0.75 wide, centred at
		// x 0.125. A square screen gives 1 / 1.333 = 0.75 high at y 0.125.
		foreach (var (width, height, rect) in new[] { (1920, 1080, new[] { 0.125, 0, 0.75, 1 }), (1000, 1000, new[] { 0, 0.125, 1, 0.75 }) })
		{
			Screen.width = width;
			Screen.height = height;
			var camera = Scenes.Make("Camera").AddComponent<Camera>();
			camera.gameObject.AddComponent<AspectUtility>();
			Run(1f / 60);
			var r = camera.rect;
			Assert.Equal(rect, new[] { r.x, r.y, r.width, r.height }.Select(v => Math.Round(v, 4)));
		}
		// Screen is static, so its default size is put back for the tests that follow.
		Screen.width = 1920;
		Screen.height = 1080;
	}

	[Fact]
	public void EffectsMoveBlinkFadeAndGoWhileTimePausesThem()
	{
		var cam = Put<Cam>("Cam", 2, 0);
		var spin = Put<rotate>("Spin");
		var water = Put<water>("Water");
		water.water2 = Scenes.Make("Water2");
		var fade = Put<FADE>("Fade");
		fade.FADEpanel = fade.gameObject.AddComponent<Image>();
		var smoke = Put<EffectMove>("Smoke");
		smoke.Speed = 2;
		smoke.effect = spin.gameObject;
		var spark = Put<Destroy>("Spark");
		// A life of 1.5 s: the 0.31 + 0.6 + 0.4 = 1.31 s before the pause leaves the spark alive.
		spark.DesTime = 1.5f;
		var clock = Put<time>("Clock");
		Run(0.31f);
		Assert.False(water.water2.activeSelf);
		Run(0.6f);
		// After 0.91 s of spin, right points up, with y near 1 to two places.
		Assert.Equal(1, spin.transform.right.y, 2);
		Assert.Equal(2 + Mathf.Sin(Time.time * 0.1f), cam.transform.position.x, 3);
		Assert.True(smoke.transform.position.y > 0.5f);
		Run(0.4f);
		Assert.True(fade == null);

		// While paused, one more second passes with nothing moving and the spark kept, though 2.31
		// s have gone by.
		clock.Teisi();
		var at = smoke.transform.position;
		Run(1);
		Assert.Equal(at, smoke.transform.position);
		Assert.True(spark != null);
		// After the resume, 0.7 s more brings its running time to 1.31 + 0.7 = 2.01 s, past 1.5,
		// so the spark is gone and the smoke has moved on to a smaller x.
		clock.Saisei();
		Run(0.7f);
		Assert.True(spark == null);
		Assert.True(smoke.transform.position.x < at.x);
	}
}
