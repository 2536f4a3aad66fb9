// Stand-in for the scene and prefab files that Unity would load: builds in code only the objects,
// components and field values that the scripts look up. Art and sound are not shipped.
using System;
using UnityEngine;

public static class Scenes {
	public const string LEVEL = "level_1";

	public static void Register() {
		LayerMask.layers["Players"] = 8;
		LayerMask.layers["Enemies"] = 9;
		Engine.scenes["main_menu"] = MainMenu;
		Engine.scenes[LEVEL] = Level;
		Engine.scenes["game_statistics"] = () => {
			GameObject text = Make("statistics", 0, 0);
			text.AddComponent<TextMesh>();
			text.AddComponent<StatisticsShow>();
		};
		Engine.prefabs["prefabs/Player"] = Player;
		foreach (string name in new[] { "PistolPickup", "AssaultRiflePickup", "SwordPickup", "BatteryPickup" })
			Prefab("Prefabs/Pickups/" + name, pickup => {
				pickup.AddComponent<PickupScript>();
				pickup.AddComponent<Rigidbody2D>();
				pickup.AddComponent<Collider2D>();
				pickup.AddComponent<Animator>();
			});
		foreach (string name in new[] { "PistolProjectile", "RifleProjectile" })
			Prefab("Prefabs/Projectiles/" + name, bullet => {
				bullet.AddComponent<BulletScript>();
				bullet.AddComponent<Rigidbody2D>();
				bullet.AddComponent<Collider2D>();
			});
		Prefab("Prefabs/Projectiles/SwordProjectile", slash => {
			slash.AddComponent<SwordSlashScript>();
			slash.AddComponent<AudioSource>();
			slash.AddComponent<Collider2D>();
		});
		foreach (string name in new[] { "muzzleFlash02", "muzzleFlash04" })
			Prefab("Prefabs/Projectiles/" + name, flash => flash.AddComponent<MuzzleFlashScript>());
		foreach (string name in new[] { "spawnEffectPlayer", "spawnEffectPickup", "deathEffect", "magnPushEffect" })
			Prefab("Prefabs/Projectiles/" + name, effect => {
				effect.AddComponent<SpawnEffectScript>();
				effect.AddComponent<AudioSource>();
			});
		Prefab("Prefabs/Enemy", enemy => {
			enemy.AddComponent<EnemyController>();
			enemy.AddComponent<Collider2D>();
			enemy.layer = LayerMask.NameToLayer("Enemies");
		});
	}

	static void Prefab(string path, Action<GameObject> build) {
		Engine.prefabs[path] = () => {
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			build(prefab);
			return prefab;
		};
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Text(string name, string text, float x, float y, GameObject parent = null) {
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<TextMesh>().text = text;
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent) {
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// A menu's items from the top down, 2 apart, each with its index; the first is selected.
	static void Buttons(string[] items, float top) {
		for (int i = 0; i < items.Length; i++) {
			GameObject item = Text("button" + items[i], items[i], 0, top - 2 * i);
			item.AddComponent<MenuMouseHandler>().index = i;
			if (i > 0) item.GetComponent<TextMesh>().color = new Color(0.65f, 0.65f, 0.65f);
		}
	}

	static void MainMenu() {
		GameObject background = Make("background", 0, 0);
		background.AddComponent<AudioSource>();
		background.AddComponent<Menu>();
		background.AddComponent<Options>();
		Buttons(new[] { "Play", "Options", "Highscores", "Credits", "Exit" }, 4);
		Text("buttonBack", "Back", 0, -14);
		// Submenus wait 10 units below their place, and slide up with the back button.
		Buttons(new[] { "Audio", "Graphics", "Controls", "Player" }, 3 - 10);
		Make("guiText", 0.5f, -0.5f).AddComponent<GUIText>();

		GameObject play = Make("playMenuObjects", 0, -10);
		for (int i = 1; i <= 4; i++) {
			Sprite("BackGlow", 0, 0, Sprite("Player" + i + "Sprite", 4 * i - 10, 2, play));
			Text("Player" + i, string.Empty, 4 * i - 10, 0, play);
		}
		Text("errorMessage", "At least two players must join", 0, -2, play);
		Text("buttonContinue", "Continue", 0, -4, play).AddComponent<PlayButtonHandler>();
		GameObject levels = Make("levelMenuObjects", 0, -10);
		Text("buttonLevel1", "Level 1", 0, 0, levels).AddComponent<LevelPickHandler>().levelName = LEVEL;
	}

	static void Level() {
		Make("statistics", 0, 0).AddComponent<GameStatistics>();
		for (int i = 1; i <= 4; i++) {
			GameObject spawner = Make("playerSpawn" + i, 50 * i - 125, 0);
			spawner.AddComponent<AudioSource>();
			spawner.AddComponent<PlayerSpawnScript>().playerNo = i;
		}
		for (int i = 1; i <= 3; i++) {
			GameObject spawner = Make("pickupSpawn" + i, 200 * i - 400, 60);
			spawner.AddComponent<AudioSource>();
			spawner.AddComponent<PickupSpawnController>();
		}
		MasterPickupSpawnController master = Make("pickupMaster", 0, 0).AddComponent<MasterPickupSpawnController>();
		master.spawnInterval = 5;
		master.maxItems = 3;
		Make("inGameMenu", 0, 0).AddComponent<InGameMenu>();
		Make("fpsTester", 0, 0).AddComponent<FpsTester>();
		Make("enemySpawn", 0, 150).AddComponent<SpawnScript>().enemy = Resources.Load("Prefabs/Enemy") as GameObject;
		Make("ground", 0, -20).AddComponent<Collider2D>();
		Make("wallLeft", -400, 0).AddComponent<Collider2D>();
		GameObject wall = Make("wallRight", 400, 0);
		wall.AddComponent<Collider2D>();
		wall.tag = "Bulletproof";
	}

	static GameObject Player() {
		GameObject player = new GameObject("Player");
		player.layer = LayerMask.NameToLayer("Players");
		PlayerController controller = player.AddComponent<PlayerController>();
		player.AddComponent<Animator>();
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		controller.BackGlow = Sprite("BackGlow", 0, 0, player);
		controller.healthBar = Sprite("healthBar", 0, 20, player);
		controller.infoText = Text("infoText", string.Empty, 0, 28, player);
		GameObject weapon = Sprite("weapon", 4, 0, player);
		weapon.AddComponent<WeaponController>();
		weapon.AddComponent<Animator>();
		weapon.GetComponent<SpriteRenderer>().enabled = false;
		GameObject groundCheck = Make("groundCheck", 0, -16, player);
		groundCheck.AddComponent<Collider2D>();
		groundCheck.AddComponent<GroundCheckScript>();
		for (int i = 0; i < 2; i++) {
			GameObject bumper = Make(i == 0 ? "wallBumperLeft" : "wallBumperRight", 16 * i - 8, 0, player);
			bumper.AddComponent<Collider2D>();
			bumper.AddComponent<WallBumperScript>().index = i;
		}
		controller.health = 100;
		controller.distToBatter = 60;
		controller.constantHealthGain = -0.05f;
		controller.idleHealthGain = 0.1f;
		controller.runHealthGain = -0.02f;
		controller.jumpHealthGain = -0.2f;
		return player;
	}
}
