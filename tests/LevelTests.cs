/*
 * These tests check play inside the level with players 1 and 2: running, jumping, health, pickups,
 * weapons, enemies and pushes. The tests make contacts themselves with touch commands, which name
 * both objects by their # ids, and an "un" before such a command ends the contact. Pickups are
 * built the way the spawners build them and given to a player by a touch. Player 1 runs with A and
 * D, jumps with Z, fires with X and drops with C; player 2 fires with O.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// Set anew by Start in each test, since Game.StartLevel creates new players.
	/// </summary>
	static PlayerController p1, p2;

	/// <summary>Loads the level with players 1 and 2.</summary>
	static void Start() {
		Game.StartLevel(1, 2);
		p1 = Game.Player(1);
		p2 = Game.Player(2);
	}

	/// <summary>
	/// Searches the player's direct children only.
	/// </summary>
	static GameObject Part(PlayerController p, string name) { return p.transform.FindChild(name).gameObject; }

	static string Touch(Object a, Object b) { return "touch " + Game.Id(a) + " " + Game.Id(b); }

	static string Info(PlayerController p) { return p.infoText.GetComponent<TextMesh>().text; }

	static PickupSpawnController S(int n) { return Game.Find("pickupSpawn" + n).GetComponent<PickupSpawnController>(); }

	static IEnumerable<T> All<T>() { return Object.FindObjectsOfType(typeof(T)).Cast<T>(); }

	static List<GameObject> Named(string name) { return Engine.objects.Where(o => o.name == name).ToList(); }

	/// <summary>
	/// Single throws unless exactly one pickup holds the weapon.
	/// </summary>
	static Rigidbody2D Thrown(Weapon w) { return All<PickupScript>().Single(s => s.item == w).rigidbody2D; }

	/// <summary>Places the item's pickup at the spawner as MasterPickupSpawnController does; the player, if
	/// any, touches it.</summary>
	static GameObject Give(PickupItem item, PickupSpawnController spawner, PlayerController p) {
		// The prefab is looked up by the item's own PrefabName, and the copy has to be told its
		// item before the spawner places it.
		GameObject pickup = Object.Instantiate(Resources.Load("Prefabs/Pickups/" + item.PrefabName)) as GameObject;
		pickup.GetComponent<PickupScript>().item = item;
		spawner.Spawn(pickup);
		if (p != null) Game.Run(Touch(pickup, p));
		return pickup;
	}

	[Fact]
	public void PlayerRunsFlipsAndHealthFollowsThePrefabsRates() {
		Start();
		p1.health = 50;
		Game.Run("wait 10");
		// Before the ground touch, health drops 0.5 over 10 frames, 2.5 per second; once grounded
		// it rises at the same rate.
		Assert.Equal(49.5, p1.health, 0.01);
		Game.Run(Touch(Part(p1, "groundCheck"), Game.Find("ground")));
		p1.health = 50;
		Game.Run("wait 10");
		Assert.Equal(50.5, p1.health, 0.01);
		Game.Run("hold D", "wait 9");
		Assert.Equal(5, p1.rigidbody2D.velocity.x);
		Assert.Equal(49.8, p1.health, 0.01);
		Game.Run("release D", "hold A", "wait 2");
		Assert.Equal(-1, p1.transform.localScale.x);
		Assert.Equal(-5, p1.rigidbody2D.velocity.x);
		p1.health = 26;
		Game.Run("wait 10");
		// At 26 the warning is not shown yet after 10 frames, only after 6 more.
		Assert.Equal("", Info(p1));
		Game.Run("wait 6");
		Assert.Equal("Low health", Info(p1));
		Game.Run("release A");
	}

	[Fact]
	public void OnlyAGroundedPlayerJumps() {
		Start();
		Game.Run("press Z");
		Assert.Equal(0, p1.rigidbody2D.velocity.y);
		string ground = Touch(Part(p1, "groundCheck"), Game.Find("ground"));
		Game.Run(ground, "press Z");
		Assert.True(p1.rigidbody2D.velocity.y > 0);
		// The velocity is cleared, so a rise after the contact ends could only come from a new
		// jump.
		p1.rigidbody2D.velocity = new Vector2(0, 0);
		Game.Run("un" + ground, "press Z");
		Assert.Equal(0, p1.rigidbody2D.velocity.y);
	}

	[Fact]
	public void AWallBumperStopsRunningTowardsItsSide() {
		Start();
		// With the right bumper on the wall, running stops both towards the wall and away from it,
		// though A still turns the player.
		Game.Run(Touch(Part(p1, "groundCheck"), Game.Find("ground")), Touch(Part(p1, "wallBumperRight"), Game.Find("wallRight")));
		Game.Run("hold D", "wait 5");
		Assert.Equal(0, p1.rigidbody2D.velocity.x);
		Game.Run("release D", "hold A", "wait 5");
		Assert.Equal(-1, p1.transform.localScale.x);
		Assert.Equal(0, p1.rigidbody2D.velocity.x);
		Game.Run("release A", "hold D");
		Assert.Equal(5, p1.rigidbody2D.velocity.x);
		Game.Run("release D");
	}

	[Fact]
	public void InTheAirHoldingBackTurnsAFullSpeedRun() {
		Start();
		// Airborne at full speed to the right, 4 frames of A bring the velocity to -5 and turn the
		// player.
		p1.rigidbody2D.velocity = new Vector2(5, 0);
		Game.Run("hold A", "wait 4");
		Assert.Equal(-5, p1.rigidbody2D.velocity.x, 0.01);
		Assert.Equal(-1, p1.transform.localScale.x);
		Game.Run("release A");
	}

	[Fact]
	public void PickupsSpawnAndAreTakenWeaponsOnlyUnarmed() {
		Start();
		// 255 frames are 5.1 s; by then exactly one pickup stands at a spawner, which sleeps while
		// it is occupied.
		Game.Run("wait 255");
		PickupScript spawned = Assert.Single(All<PickupScript>());
		PickupSpawnController at = Assert.Single(All<PickupSpawnController>(), s => s.Sleeping);
		Assert.Equal(0, Vector3.Distance(at.transform.position, spawned.transform.position), 0.01);
		Assert.Equal(1, MasterPickupSpawnController.itemsInScene);

		Pistol pistol = new Pistol(S(1));
		GameObject taken = Give(pistol, S(1), p1);
		Assert.Same(pistol, p1.currentWeapon);
		// The taken pickup is destroyed, so the stub's == reports it null; an armed player leaves
		// the rifle lying.
		Assert.True(taken == null);
		GameObject kept = Give(new AssaultRifle(S(1)), S(1), p1);
		Assert.Same(pistol, p1.currentWeapon);
		Assert.False(kept == null);

		p1.health = 30;
		// No player touches the battery at first, so spawner 2 keeps sleeping until player 1 takes
		// it for 40 health, 30 to 70.
		GameObject battery = Give(new Battery(S(2)), S(2), null);
		Assert.True(S(2).Sleeping);
		Game.Run(Touch(battery, p1));
		Assert.Equal(70, p1.health, 0.1);
		Assert.False(S(2).Sleeping);
		Assert.True(battery == null);
	}

	[Fact]
	public void WeaponsFireHurtRunOutAndDrop() {
		Start();
		Pistol gun = new Pistol(S(1));
		Give(gun, S(1), p1);
		Game.Run("wait 25", "hold X", "wait 40");	// waits first: a new Weapon counts as fired at time 0
		// Holding X fires the pistol only once in 40 frames, and only a new press fires again.
		Assert.Equal(14, gun.ammo);
		Assert.Single(Named("PistolProjectile(Clone)"));
		Game.Run("release X", "press X");
		Assert.Equal(13, gun.ammo);
		List<GameObject> shots = Named("PistolProjectile(Clone)");
		Assert.Equal(2, shots.Count);

		float health = p2.health;
		Game.Run(Touch(shots[0], p2));
		// The shot costs player 2 40 health and is destroyed; it passes its own shooter and is
		// destroyed by the wall.
		Assert.Equal(health - 40, p2.health, 0.1);
		Assert.True(shots[0] == null);
		health = p1.health;
		Game.Run(Touch(shots[1], p1));
		Assert.Equal(health, p1.health, 0.1);
		Assert.False(shots[1] == null);
		Game.Run(Touch(shots[1], Game.Find("wallRight")));
		Assert.True(shots[1] == null);

		gun.ammo = 3;
		// Each shot waits 25 frames, 0.5 s; 2 rounds left shows the warning, and firing the last
		// one drops the weapon.
		Game.Run("wait 25", "press X");
		Assert.Equal(2, gun.ammo);
		Assert.Equal("Low ammo", Info(p1));
		gun.ammo = 1;
		Game.Run("wait 25", "press X");
		Assert.Null(p1.currentWeapon);

		Pistol dropped = new Pistol(S(1));
		Give(dropped, S(1), p1);
		Game.Run("press C");
		Assert.Null(p1.currentWeapon);
		// C throws the weapon out as a pickup with a sideways speed.
		Assert.Equal("PistolPickup(Clone)", Thrown(dropped).name);
		Assert.NotEqual(0, Thrown(dropped).velocity.x);

		AssaultRifle rifle = new AssaultRifle(S(1));
		Give(rifle, S(1), p1);
		Game.Run("hold X", "wait 49", "release X");
		// Holding X fires the rifle repeatedly: 9 to 11 rounds in 49 frames.
		Assert.InRange(36 - rifle.ammo, 9, 11);
	}

	[Fact]
	public void ASlashAndABulletKillEnemies() {
		Start();
		Give(new Sword(S(1)), S(1), p1);
		Give(new Pistol(S(2)), S(2), p2);
		// Enemies start coming after 100 frames, so one is there after 105.
		Game.Run("wait 105");
		GameObject enemy = Game.Find("Enemy(Clone)");
		Game.Run("press X");
		Game.Run(Touch(Game.Find("SwordProjectile(Clone)"), enemy));
		Assert.True(enemy == null);
		Game.Run("wait 50");
		enemy = Game.Find("Enemy(Clone)");
		Game.Run("press O");
		Game.Run(Touch(Game.Find("PistolProjectile(Clone)"), enemy));
		Assert.True(enemy == null);
	}

	[Fact]
	public void MagneticPushKnocksTheGunOutOfTheOpponentInFront() {
		Start();
		Pistol gun = new Pistol(S(1));
		Give(gun, S(1), p2);
		Game.Run("wait 45");
		// A push from player 1 at x 0 misses player 2 at x -40 behind it, but at x 40 in front it
		// knocks the gun out and pushes both the gun and player 2 towards positive x.
		p1.transform.position = new Vector3(0, 0, 0);
		p2.transform.position = new Vector3(-40, 0, 0);
		Game.Run("press X");
		Assert.Same(gun, p2.currentWeapon);
		Assert.Equal(0, p2.rigidbody2D.velocity.x);

		p2.transform.position = new Vector3(40, 0, 0);
		Game.Run("press X");
		Assert.Null(p2.currentWeapon);
		Assert.True(Thrown(gun).velocity.x > 0);
		Assert.True(p2.rigidbody2D.velocity.x > 0);
	}
}
