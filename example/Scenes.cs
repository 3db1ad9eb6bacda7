// The scenes, built in code from the real scripts wired as their fields require (there are no scene
// files here), and the host's small part of the animation clips, which are art and not here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and keeps the static state that the host reads between
/// frames: the buttons dictionary, the player's animator and sprites, and the list of enemies that
/// Animate poses.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The engine's trigger pass skips any pair of boxes whose layers were set to be ignored, so
	/// these numbers must match the two IgnoreLayerCollision calls in Room.
	/// </summary>
	public const int SensorLayer = 8, ShotLayer = 9;

	/// <summary>
	/// The on-screen buttons of the scene now shown, each calling the method that it is wired to.
	/// </summary>
	public static readonly Dictionary<string, Action<string>> buttons = new Dictionary<string, Action<string>>();

	/// <summary>
	/// Set only by Room and read by Animate. After a scene change the old sprite is destroyed, and
	/// Object's equality makes it compare equal to null, so Animate then skips the player.
	/// </summary>
	static Animator playerAnimator;
	static SpriteRenderer playerSprite;
	static Sprite[] playerRotation;
	static readonly List<Enemy> enemies = new List<Enemy>();

	/// <summary>
	/// Runs at the end of the frame that loads a scene, after the old root objects are removed.
	/// Clearing the buttons and enemies first keeps closures and poses from reaching objects of the
	/// last scene. Any name other than title2 or GAMEOVER, such as the exit's Indoor2, builds the
	/// same room.
	/// </summary>
	public static void Build(string name)
	{
		buttons.Clear();
		enemies.Clear();
		if (name == "title2") Title();
		else if (name == "GAMEOVER") Make("GAMEOVER").AddComponent<GAMEOVER>();
		else Room();
	}

	static void Title()
	{
		var canvas = Make("Canvas");
		canvas.AddComponent<GameStart>();
		var continueButton = Make("Continue");
		continueButton.AddComponent<continu>();
		var newGame = Fade("NewGame", canvas, "NewGameClick");
		var loadGame = Fade("LoadGame", canvas, "LoadGameClick");
		// LoadGame hangs under Continue, so removing Continue removes LoadGame with it, and
		// loadGame == null then holds; the loadgame button checks exactly that.
		loadGame.transform.parent = continueButton.transform;
		// Activating the fade object lets its titlefade wake and start in the next frame, which
		// Program runs right after a press.
		buttons["newgame"] = _ => newGame.SetActive(true);
		buttons["loadgame"] = _ =>
		{
			if (loadGame == null) Debug.Log("There is no Continue button: nothing is saved.");
			else loadGame.SetActive(true);
		};
	}

	/// <summary>
	/// A title button's fade, started when the button is pressed.
	/// </summary>
	static GameObject Fade(string name, GameObject canvas, string command)
	{
		var o = Make(name);
		var fade = o.AddComponent<titlefade>();
		fade.fa = o.AddComponent<Image>();
		fade.otonotane = Otonotane();
		fade.canvas = canvas;
		fade.name = command;
		// Built inactive so the fade does not run until its button is pressed.
		o.SetActive(false);
		return o;
	}

	static void Room()
	{
		// As a scene's layer settings would: shots pass through the search and attack areas and
		// each other.
		Physics2D.IgnoreLayerCollision(SensorLayer, ShotLayer);
		Physics2D.IgnoreLayerCollision(ShotLayer, ShotLayer);
		var message = Make("Message");
		var window = message.AddComponent<Message>();
		window.messageWindou = message.AddComponent<Image>();
		window.messageText = message.AddComponent<Text>();
		// Hidden at first; Program's status prints the message only while messageText is enabled.
		window.messageWindou.enabled = window.messageText.enabled = false;
		window.audi = message.AddComponent<AudioSource>();
		window.SE = Clip("message");

		var meter = Make("kansenritu");
		var infection = meter.AddComponent<kansenritu>();
		infection.VirusText = meter.AddComponent<Text>();
		infection.VirusMater = meter.AddComponent<Slider>();
		infection.audi = meter.AddComponent<AudioSource>();
		infection.Dokkun_SE = Clip("heartbeat");

		var playerObject = Make("Player", 0, 0, null, "Player");
		var player = playerObject.AddComponent<Player>();
		var items = playerObject.AddComponent<PlayerItems>();
		Box(playerObject, 0.8f);
		player.SPEED = 2;
		player.ani = playerAnimator = playerObject.AddComponent<Animator>();
		player.audi = items.audi = playerObject.AddComponent<AudioSource>();
		player.BUTUKARI_SE = Clip("bump");
		player.Damage_SE = Clip("hurt");
		player.TAMAGIRE_SE = Clip("empty");
		player.Psprit = playerSprite = playerObject.AddComponent<SpriteRenderer>();
		player.playerRotation = playerRotation = Sprites("player", 10);
		// Index 8 is the pose that Animate picks when facing down, which matches player.posi
		// starting at down.
		playerSprite.sprite = playerRotation[8];
		player.Kansenritu = meter;
		player.script = items;
		// As a prefab it stays out of the scene until Instantiate copies it.
		var deadPlayer = Prefab("DeadPlayer");
		deadPlayer.AddComponent<Deadplayer>();
		player.DeadPlayer = deadPlayer;

		var mark = Make("ActionMark");
		var actionButton = Make("ActionButton");
		mark.SetActive(false);
		actionButton.SetActive(false);
		var points = new List<action>();
		// Each tuple gives a name, a unit direction and a turn in degrees. For "up", the point
		// sits at (0, 0.7) from the player, turned 90, so its transform.right is (0, 1).
		var directions = new[] { ("right", 1, 0, 0), ("left", -1, 0, 180), ("up", 0, 1, 90), ("down", 0, -1, 270) };
		foreach (var (direction, x, y, angle) in directions)
		{
			var o = Make(direction, 0.7f * x, 0.7f * y, playerObject.transform);
			o.transform.rotation = Quaternion.Euler(0, 0, angle);
			o.layer = SensorLayer;
			var point = o.AddComponent<action>();
			point.thiscol = Box(o, 1);
			point.audi = o.AddComponent<AudioSource>();
			point.actionmarc = mark;
			point.actionbutton = actionButton;
			// Every fire point gets its own prefabs; only the shotgun needs the direction to aim
			// its pellets.
			point.Tama = new[] { Bullet("tama", 8, true), Bullet("fire", 4, false), Bullet("rapid", 10, true), Shotgun(x, y) };
			point.Fire_SE = Enumerable.Range(0, 4).Select(i => Clip("shot " + i)).ToArray();
			point.Bom = Bomb("Bom", Blast());
			point.Enmakudan = Bomb("Enmakudan", Smoke());
			point.Sibirenaifu = Knife();
			points.Add(point);
		}
		// The indices follow the order of directions: right, left, up, down.
		player.right = points[0].gameObject;
		player.left = points[1].gameObject;
		player.up = points[2].gameObject;
		player.down = points[3].gameObject;
		player.posi = player.down;
		player.searchArea = points.Select(p => p.thiscol).ToArray();
		Make("MainCamera", 0, 0, playerObject.transform).AddComponent<Camera>();

		items.TAMAsyozisuu = Make("AmmoText").AddComponent<Text>();
		// Nine panels, items 0 to 8, the same range that Shows and Program's status use.
		items.ItemPanels = Enumerable.Range(0, 9).Select(i => Make("ItemPanel" + i)).ToArray();
		items.kansenmator = meter;
		items.itemsprite = Sprites("item", 9);
		items.nonepanel = new Sprite { name = "none" };
		items.SE = Enumerable.Range(0, 9).Select(i => Clip("item " + i)).ToArray();
		var equipPanel = Make("SoubiPanel");
		items.Soubipanel = equipPanel.AddComponent<Image>();
		items.Soubipanel.sprite = items.nonepanel;
		var restore = equipPanel.AddComponent<Soubi>();
		restore.Soubiitempanel = items.Soubipanel;
		restore.SoubiItems = items.itemsprite;

		var menu = Make("ItemMenu");
		var use = menu.AddComponent<Itemsiyou>();
		use.PlayerUseitem = playerObject;
		var equip = menu.AddComponent<itemsoubi>();
		equip.Soubiitempanel = items.Soubipanel;
		equip.SoubiItems = items.itemsprite;
		equip.script = use;
		equip.script2 = items;
		var useEquipped = Make("SoubiButton").AddComponent<Itemsiyou>();
		useEquipped.PlayerUseitem = playerObject;
		useEquipped.soubisiyou = true;

		var box = Make("ItemBox1", 3, 0, null, "action");
		Box(box, 1);
		var itemBox = box.AddComponent<ItemBox>();
		itemBox.ani = box.AddComponent<Animator>();
		// The box and the door share num 5.
		itemBox.num = 5;
		itemBox.Messagekotoba = "得到了钥匙。";

		var doorObject = Make("Door1", 6, 0, null, "action");
		Box(doorObject, 1);
		var door = doorObject.AddComponent<Door>();
		door.otonotane = Otonotane();
		door.Key = true;
		door.num = 5;
		door.Messagekotoba1 = "门打开了。";
		door.Messagekotoba2 = "门锁着。";

		// The enemy stands between the door at x 6 and the save point at x 17; the exit is at x
		// 21.
		Enemy("Enemy1", 13, 0);

		var savePoint = Make("SavePoint", 17, 0, null, "action");
		Box(savePoint, 1);
		var save = savePoint.AddComponent<Save>();
		save.audi = savePoint.AddComponent<AudioSource>();
		save.SE = Clip("save");
		save.Messagekotoba = "保存了。";

		var exitObject = Make("Exit", 21, 0);
		// The exit box is 1 wide and 3 tall.
		Box(exitObject, 1).size = new Vector2(1, 3);
		var exit = exitObject.AddComponent<OnTriggerSceneChange>();
		exit.SceneName = "Indoor2";
		exit.Playerrotation = "RIGHT";
		exit.otonotane = Otonotane();

		buttons["action"] = _ =>
		{
			if (!actionButton.activeSelf) Debug.Log("The action button is hidden: nothing is in reach.");
			else points.ForEach(p => p.Action());
		};
		buttons["use"] = n =>
		{
			// With no N, n is null and int.Parse throws ArgumentNullException, an
			// ArgumentException that Program answers with its usage line; a word that isn't a
			// number gives a FormatException.
			int i = int.Parse(n);
			// ItemCheck runs before Shows, which judges by the panel's activeSelf.
			items.ItemCheck();
			if (!Shows(items.ItemPanels, i)) return;
			// Two clicks, as on screen: first select the panel, then press the use button.
			use.ItempanelClick(i);
			use.ItemTukauClick();
		};
		buttons["equip"] = n =>
		{
			int i = int.Parse(n);
			items.ItemCheck();
			if (!Shows(items.ItemPanels, i)) return;
			equip.ItempanelClick(i);
			equip.ItemSoubiClick();
		};
		buttons["soubi"] = _ => useEquipped.ItemTukauClick();
		buttons["bom"] = _ => player.Bom();
		buttons["enmakudan"] = _ => player.Enmakudan();
		buttons["sibirenaifu"] = _ => player.Sibirenaifu();
		buttons["X"] = _ => player.X();
		buttons["Y"] = _ => player.Y();
		buttons["XY"] = _ => player.XY();
	}

	/// <summary>
	/// Whether the item menu shows item i's panel, which the player presses; says why not otherwise.
	/// </summary>
	static bool Shows(GameObject[] panels, int i)
	{
		// For example, i = 9 logs the first message and i = 2 with its panel hidden logs the
		// second; both return false.
		if (i < 0 || i >= panels.Length) Debug.Log("There is no item " + i + ": the item menu holds items 0 to 8.");
		else if (!panels[i].activeSelf) Debug.Log("Item panel " + i + " is hidden: no item " + i + " is held.");
		else return true;
		return false;
	}

	/// <summary>
	/// An enemy with its search and attack areas, four attack points and its death effect.
	/// </summary>
	public static Enemy Enemy(string name, float x, float y)
	{
		var o = Make(name, x, y, null, "ENEMY");
		Box(o, 0.8f);
		var enemy = o.AddComponent<Enemy>();
		enemy.Life = 3;
		enemy.Speed = 0.5f;
		enemy.Attacktime = 1;
		enemy.audi = o.AddComponent<AudioSource>();
		enemy.Damage_SE = Clip("enemy hurt");
		enemy.UMEKIGOE_SE = Clip("groan");
		enemy.ani = o.AddComponent<Animator>();
		enemy.Esprit = o.AddComponent<SpriteRenderer>();
		enemy.Esprit.sprite = new Sprite { name = "enemy" };
		enemy.EnemyRotation = Sprites("enemy attack", 4);
		var dead = Prefab("DeadEnemy");
		dead.AddComponent<Deadenemy>();
		enemy.DeadEnemy = dead;
		// Children are given world coordinates, so they sit on the enemy. Against the player's 0.8
		// box, the 6 box overlaps while the centres are less than 3.4 apart along each axis, for
		// example player at x 10 and enemy at x 13. The 1.6 attack box needs less than 1.2.
		var search = Make("SearchArea", x, y, o.transform);
		search.layer = SensorLayer;
		Box(search, 6);
		search.AddComponent<SearchArea>().ThisEnemy = o;
		var reach = Make("AttackArea", x, y, o.transform);
		reach.layer = SensorLayer;
		Box(reach, 1.6f);
		reach.AddComponent<AttackArea>().ThisEnemy = o;
		// The points go right, left, up, down, the same order as Animate's EnemyRotation indices 0
		// to 3.
		enemy.AttackPosi = new[] { (1, 0), (-1, 0), (0, 1), (0, -1) }.Select(d =>
		{
			var point = Make("AttackPoint", x + 0.6f * d.Item1, y + 0.6f * d.Item2, o.transform);
			point.layer = SensorLayer;
			Box(point, 0.6f);
			point.AddComponent<EnemyAttack>().time = 0.5f;
			return point;
		}).ToArray();
		enemies.Add(enemy);
		return enemy;
	}

	/// <summary>
	/// The clips' part that the scripts read back: the player's sprite follows AxisX and AxisY,
	/// and an enemy takes its attack pose, facing as it moves, when its Attack trigger is set.
	/// </summary>
	public static void Animate()
	{
		// Object's equality counts a destroyed renderer as null, so no removed sprite is touched.
		if (playerSprite != null)
		{
			float x = playerAnimator.GetFloat("AxisX"), y = playerAnimator.GetFloat("AxisY");
			// The sprite changes only while an axis is nonzero, and x wins over y. For example
			// AxisX 0.5 picks 1, and AxisX 0 with AxisY -1 picks 8.
			if (x != 0 || y != 0) playerSprite.sprite = playerRotation[x > 0 ? 1 : x < 0 ? 3 : y > 0 ? 5 : 8];
		}
		// Remove both tests and clears the trigger, so each Attack sets the pose once; killed
		// enemies compare equal to null and are skipped.
		foreach (var e in enemies.Where(e => e != null && e.ani.triggers.Remove("Attack")))
		{
			float x = e.ani.GetFloat("axisX"), y = e.ani.GetFloat("axisY");
			e.Esprit.sprite = e.EnemyRotation[x > 0 ? 0 : x < 0 ? 1 : y > 0 ? 2 : 3];
		}
	}

	static GameObject Bullet(string name, float speed, bool vanish)
	{
		var o = Shot(name, 0.2f, 3);
		var bullet = o.AddComponent<tama>();
		bullet.speed = speed;
		bullet.axisx = true;
		bullet.KESU = vanish;
		return o;
	}

	/// <summary>
	/// Three pellets spreading from the fire point's direction.
	/// </summary>
	static GameObject Shotgun(float x, float y)
	{
		// A size of 0 gives the parent no box; only the three pellets under it collide, and the
		// group lasts 1 second.
		var o = Shot("sandan", 0, 1);
		foreach (var spread in new[] { -0.25f, 0, 0.25f })
		{
			var pellet = Make("pellet", 0, 0, o.transform);
			pellet.layer = ShotLayer;
			Box(pellet, 0.2f);
			var p = pellet.AddComponent<tamasandan>();
			p.speed = 8;
			// Each pellet turns the direction slightly. Firing right, (1, 0) gives (1, -0.25), (1,
			// 0) and (1, 0.25); firing up, (0, 1) gives (0.25, 1), (0, 1) and (-0.25, 1).
			p.posi = new Vector3(x - spread * y, y + spread * x, 0);
		}
		return o;
	}

	static GameObject Bomb(string name, GameObject effect)
	{
		var o = Shot(name, 0.3f, 3);
		var b = o.AddComponent<bom>();
		b.speed = 4;
		b.axisx = true;
		b.effect = effect;
		return o;
	}

	static GameObject Blast()
	{
		var o = Shot("Blast", 2, 0.5f);
		// A damage of 3 equals the Life that Enemy gives each zombie.
		o.AddComponent<Damage>().damage = 3;
		return o;
	}

	static GameObject Smoke()
	{
		var o = Shot("Enmaku", 2, 5);
		o.AddComponent<Enmaku>();
		return o;
	}

	static GameObject Knife()
	{
		var o = Shot("Sibirenaifu", 0.3f, 3);
		var knife = o.AddComponent<naifu>();
		knife.speed = 6;
		knife.axisx = true;
		knife.damage = 1;
		return o;
	}

	/// <summary>
	/// A prefab on the shot layer that removes itself after its lifetime.
	/// </summary>
	static GameObject Shot(string name, float size, float lifetime)
	{
		var o = Prefab(name);
		o.layer = ShotLayer;
		// A size of 0 or less leaves the shot without a collider.
		if (size > 0) Box(o, size);
		o.AddComponent<Destroy>().DesTime = lifetime;
		return o;
	}

	static GameObject Otonotane()
	{
		var o = Prefab("otonotane");
		o.AddComponent<Otonotane>();
		o.AddComponent<AudioSource>();
		return o;
	}

	public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		// The parent is set before the position, and the position setter subtracts the parent's,
		// so x and y are world coordinates. For example, an AttackPoint at x + 0.6 under an enemy
		// at x gets a local 0.6.
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Marking the root also keeps every child out of the scene, since inScene follows the parent
	/// chain.
	/// </summary>
	static GameObject Prefab(string name) => Engine.Prefab(Make(name));

	static BoxCollider2D Box(GameObject o, float size)
	{
		var box = o.AddComponent<BoxCollider2D>();
		// A square box centred on the object, with no offset set.
		box.size = new Vector2(size, size);
		return box;
	}

	static Sprite[] Sprites(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new Sprite { name = name + " " + i }).ToArray();

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
