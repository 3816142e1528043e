/*
 * Checks the player's robot end to end: each test builds it with Robot(), places targets, barrels
 * or pickups, drives it with the messages the HUD and other scripts send, and asserts on its
 * health and weapon objects, the HUD labels, counts of spawned objects and sounds played. Body
 * receives the enemy messages and counts them. Barrel wraps BarrelControl with a Boom prefab.
 * Pickup drops a trigger at the origin on a given layer and steps once so the robot meets it. Each
 * test ends with NoGaps().
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 20: the player's robot, with the HUD it reports to and what it shoots, opens and spots.
public class PlayerTests : SceneTest
{
	// A zombie's or drone's body: keeps what the player sends it.
	class Body : MonoBehaviour
	{
		/// <summary>
		/// damage sums the values sent with GotHit; gameOver and continued count calls.
		/// </summary>
		public int damage, gameOver, continued;
		void GotHit(int val) => damage += val;
		void GameOver() => gameOver++;
		void Continue() => continued++;
	}

	static Body Target(string tag, Vector3 position)
	{
		// The object is named and tagged the same, and the sphere collider gives shots and sweeps
		// something to hit.
		var go = Make(tag, position, tag);
		go.AddComponent<SphereCollider>();
		return go.AddComponent<Body>();
	}

	// The game's barrel, blowing up into a "Boom" at its hit points.
	static GameObject Barrel(Vector3 position, int hitPoints)
	{
		var go = Make("Barrel", position, "Barrel");
		go.AddComponent<SphereCollider>();
		var hp = go.AddComponent<BarrelControl>();
		hp.HitPoints = hitPoints;
		// The explosion prefab is named and tagged Boom, so Count("Boom") shows whether the barrel
		// blew up.
		hp.Explosion = Host.Prefab(Make("Boom", Vector3.zero, "Boom"));
		return go;
	}

	static GameObject Pickup(int layer)
	{
		// The layer alone selects which pickup this is; the step lets the robot meet the trigger
		// at the origin.
		var go = Make("Pickup" + layer, Vector3.zero);
		go.layer = layer;
		go.AddComponent<SphereCollider>().isTrigger = true;
		Host.Step();
		return go;
	}

	[Fact]
	public void Job20_MachineGunHitsASoldierAheadAndABarrelBehindAndTheHudShowsWhatTheRobotSends()
	{
		Robot();
		// The soldier is tagged Zombie and placed 10 ahead, with the barrel 15 ahead behind it;
		// the first burst must leave the soldier at 1 health with one Blood, and the HUD must
		// report one zombie.
		var soldier = Soldier(3, 10, true);
		soldier.tag = "Zombie";
		soldier.transform.position = new Vector3(0, 0.5f, 10);
		var barrel = Barrel(new Vector3(0, 0.5f, 15), 10);
		Host.Step();
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		Assert.Equal(1, soldier.Health);
		Assert.Equal(1, Count("Blood"));
		Assert.Equal("1", hud.ZombiesLabel.text);
		// Holding the trigger for 4.7 more seconds destroys the barrel and spawns 40 bullets.
		Host.Run(4.7f);
		Assert.False(barrel);
		Assert.Equal(1, Count("Boom"));
		Assert.Equal(40, Count("bullet")); // a full magazine of 20, the instant refill, 20 more
		Assert.True(player.Reloading.activeSelf);
		player.SendMessage("TriggerShoot", false);
		Assert.False(player.Reloading.activeSelf);
		// After switching to weapon 2 and taking 3 damage, the HUD reads 35 bullets and health 7.
		player.SendMessage("ChangeWeapon", 2);
		player.SendMessage("GotHit", 3);
		Assert.Equal("35", hud.BulletsLabel.text);
		Assert.Equal("7", hud.HealthLabel.text);
		// Killing the soldier brings the zombie count to 0 and is expected to show 5 coins and 1
		// kill.
		soldier.SendMessage("GotHit", 99);
		Assert.Equal(("0", "5", "1"), (hud.ZombiesLabel.text, hud.CoinsLabel.text, hud.KillsLabel.text));
		NoGaps();
	}

	[Fact]
	public void SweepWeaponsShareOneCooldownAndABarrelBlowsUpAtItsHitPoints()
	{
		Robot();
		var zombie = Target("Zombie", new Vector3(0, 0, 20));
		var barrel = Barrel(new Vector3(0.5f, 0, 8), 6);
		Host.Step();
		// Weapon 2 shows Weapons[0], not Weapons[7]; one shot takes 35 down to 34 and deals 2 to
		// the zombie.
		player.SendMessage("ChangeWeapon", 2);
		Assert.True(player.Weapons[0].activeSelf);
		Assert.False(player.Weapons[7].activeSelf);
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		Assert.Equal("34", hud.BulletsLabel.text);
		Assert.Equal(2, zombie.damage);
		// After the switch to weapon 4 nothing fires for 2 seconds, while the robot shows
		// Reloading with 20 rounds and the barrel survives; by 2.3 seconds one shot has gone,
		// adding 5 damage to the zombie and destroying the 6-hit-point barrel.
		player.SendMessage("ChangeWeapon", 4);
		Host.Run(2);
		Assert.True(player.Reloading.activeSelf);
		Assert.Equal("20", hud.BulletsLabel.text);
		Assert.True(barrel);
		Host.Run(0.3f);
		Assert.Equal("19", hud.BulletsLabel.text);
		Assert.Equal(7, zombie.damage);
		Assert.False(barrel);
		Assert.Equal(1, Count("Boom"));
		NoGaps();
	}

	[Fact]
	public void GrenadeRocketFlameAndEnergyFireTheirOwnWayUntilOutOfAmmo()
	{
		// RocketRate is saved before the robot is built; with it, weapon 7 spawns 5 rockets within
		// 3 seconds and runs out of ammo.
		PlayerPrefs.SetFloat("RocketRate", 0.1f);
		Robot();
		var near = Target("Zombie", new Vector3(0, 0, 10));
		var far = Target("Zombie", new Vector3(30, 0, 10));
		var drone = Target("Drone", new Vector3(-5, 0, 10));
		Host.Step();
		player.SendMessage("ChangeWeapon", 5);
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		Assert.Equal(1, Count("Grenade"));
		Assert.Equal("6", hud.BulletsLabel.text);
		player.SendMessage("ChangeWeapon", 7);
		Host.Run(3);
		Assert.Equal(5, Count("Bazoca"));
		Assert.Equal("0", hud.BulletsLabel.text);
		Assert.True(player.OutOfAmmoLabel.activeSelf);
		// Weapon 6's flame is on at 0.2 seconds and off again by 0.5 while the trigger stays held,
		// and the near zombie must have taken damage.
		player.SendMessage("ChangeWeapon", 6);
		Host.Run(0.2f);
		Assert.True(player.Flame.activeSelf);
		Assert.Equal("7", hud.BulletsLabel.text);
		Host.Run(0.3f);
		Assert.False(player.Flame.activeSelf);
		player.SendMessage("TriggerShoot", false);
		Assert.True(near.damage > 0);
		int burnt = near.damage;
		// On weapon 8 the first step shows 4 rounds and leaves the drone untouched; 0.3 seconds
		// later the drone and the near zombie have each taken 10, and the zombie at x=30 none.
		player.SendMessage("ChangeWeapon", 8);
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		Assert.Equal("4", hud.BulletsLabel.text);
		Assert.Equal(0, drone.damage);
		Host.Run(0.3f);
		Assert.True(player.Reloading.activeSelf);
		Assert.Equal("4", hud.BulletsLabel.text);
		Assert.Equal(10, drone.damage);
		Assert.Equal(0, far.damage);
		Assert.Equal(burnt + 10, near.damage);
		NoGaps();
	}

	[Fact]
	public void AtZeroHealthTheRobotDiesAndContinueRevivesItWithFiveSecondsOfImmunity()
	{
		// These keys are saved before the robot is built, together with the expected 20 starting
		// health; the saved effects volume must also reach the robot's AudioSource.
		PlayerPrefs.SetInt("Head03", 0);
		PlayerPrefs.SetInt("Armor01", 0);
		PlayerPrefs.SetInt("Armor03", 0);
		PlayerPrefs.SetFloat("CurEffectsVolume", 0.4f);
		Robot();
		var zombie = Target("Zombie", new Vector3(0, 0.5f, 10));
		var drone = Target("Drone", new Vector3(0, 5, 30));
		Host.Step();
		Assert.Equal(20f, player.Health);
		Assert.Equal(0.4f, player.GetComponent<AudioSource>().volume);
		// 16 damage plays the low-energy sound once without the continue panel; the next 4 bring
		// health to 0, show the panel and send GameOver to both bodies.
		player.SendMessage("GotHit", 16);
		Assert.Equal(1, Played(player.EnergyLowSound));
		Assert.False(hud.ContinuePanel.activeSelf);
		player.SendMessage("GotHit", 4);
		Assert.Equal("0", hud.HealthLabel.text);
		Assert.True(hud.ContinuePanel.activeSelf);
		Assert.Equal((1, 1), (zombie.gameOver, drone.gameOver));
		// While the robot is dead, shooting deals no damage and a further hit does not play the
		// die sound again.
		player.SendMessage("TriggerShoot", true);
		player.SendMessage("GotHit", 5);
		Host.Run(0.5f);
		Assert.Equal(0, zombie.damage);
		Assert.Equal(1, Played(player.DieSound));
		player.SendMessage("ContinuePlaying");
		Assert.Equal((1, 1), (zombie.continued, drone.continued));
		// A hit one second after ContinuePlaying leaves health at 20, while a hit of 3 at 5.1
		// seconds takes it to 17.
		Host.Run(1);
		player.SendMessage("GotHit", 3);
		Assert.Equal(20f, player.Health);
		Host.Run(4.1f);
		player.SendMessage("GotHit", 3);
		Assert.Equal(17f, player.Health);
		player.SendMessage("CancelContinue");
		Assert.Equal(1, Played(player.GameOverSound));
		NoGaps();
	}

	[Fact]
	public void EachPickupLayerHasItsEffectSavedKeyAndHudMessage()
	{
		Robot();
		var door = Make("Door", Vector3.zero);
		var gate = Make("Gate", new Vector3(0, 0, 50));
		gate.layer = 15;
		gate.AddComponent<SphereCollider>().isTrigger = true;
		gate.AddComponent<GateControl>().Door = door;
		Host.Step();
		// Layer 14 leaves health at 8, layer 11 removes its pickup and shows health 10, layers 10
		// and 31 each spawn an Explode2 and together leave 7, and layer 12 adds a coin.
		Pickup(14);
		Assert.Equal(8f, player.Health);
		Assert.True(Pickup(11) == null);
		Assert.Equal("10", hud.HealthLabel.text);
		Pickup(10);
		Pickup(31);
		Assert.Equal(7f, player.Health);
		Assert.Equal(2, Count("Explode2"));
		Pickup(12);
		Assert.Equal("1", hud.CoinsLabel.text);
		// Moving the layer-15 gate onto the robot hides the door and shows the gate timer.
		gate.transform.position = Vector3.zero;
		Host.Step();
		Assert.False(door.activeSelf);
		Assert.True(hud.GateTimer.activeSelf);
		string[] keys = { "Head02", "Head03", "Armor01", "Armor02", "Armor03" };
		// Layers 18 to 22 each save one key, and the HUD spaces the key's digits, so Head02 shows
		// as Found Head 02.
		for (int i = 0; i < 5; i++)
		{
			Pickup(18 + i);
			Assert.True(PlayerPrefs.HasKey(keys[i]));
			Assert.Equal("Found " + keys[i].Replace("0", " 0"), hud.FoundLabel.text);
		}
		Pickup(11);
		Assert.Equal(21f, player.Health);
		// Layers 23 to 29 refill the selected weapon, which is 3, then 2, then 4 to 8; clearing
		// the label first means each check passes only if the pickup rewrote it.
		int[] full = { 40, 35, 20, 7, 8, 5, 5 };
		for (int i = 0; i < 7; i++)
		{
			player.SendMessage("ChangeWeapon", i == 0 ? 3 : i == 1 ? 2 : i + 2);
			hud.BulletsLabel.text = "";
			Pickup(23 + i);
			Assert.Equal(full[i].ToString(), hud.BulletsLabel.text);
		}
		// The layer-13 shield blocks a hit of 5 and is gone after 10 seconds; after the layer-30
		// jet pack, a hit also leaves health at 21 with no shield shown.
		Pickup(13);
		Assert.True(player.Shield.activeSelf && hud.ShieldIcon.activeSelf);
		player.SendMessage("GotHit", 5);
		Assert.Equal(21f, player.Health);
		Host.Run(10);
		Assert.False(player.Shield.activeSelf || hud.ShieldIcon.activeSelf);
		Pickup(30);
		Assert.Equal("Found Jet Pack", hud.FoundLabel.text);
		player.SendMessage("GotHit", 5);
		Assert.Equal(21f, player.Health);
		Assert.False(player.Shield.activeSelf);
		NoGaps();
	}

	[Fact]
	public void SpottedCountCoverLanesAndTheCameraTurningToAVehicle()
	{
		Robot();
		Host.Step(2);
		// Before any vehicle is spotted, OutOfCover leaves the cover label empty.
		player.SendMessage("OutOfCover");
		Assert.Equal("", hud.CoverLabel.text);
		// Two spotted zombies show 2 on the HUD and in the animator, but the spotted sound plays
		// once; each PassedMe then takes one off the count.
		player.SendMessage("SpotZombie");
		player.SendMessage("SpotZombie");
		Assert.Equal("2", hud.ZombiesLabel.text);
		Assert.Equal(2, player.MyAnimation.GetInteger("ZombieCount"));
		Assert.Equal(1, Played(player.EnemySpotedSound));
		player.SendMessage("PassedMe");
		player.SendMessage("CoinCollect", 3);
		player.SendMessage("PassedMe");  // at 0 the robot's count stays 0, and so does the HUD's
		Assert.Equal(("0", "3"), (hud.ZombiesLabel.text, hud.CoinsLabel.text));
		player.SendMessage("OutOfCover");
		Assert.Equal("", hud.CoverLabel.text);
		var cam = player.MyCamera.transform;
		var before = cam.forward;
		// A vehicle at (10,2,7) turns the camera to the flat diagonal (1,0,1), adds 16 to the
		// zombie count and shows the cover button; a second one at (-10,2,7) 0.4 seconds later
		// adds 16 more.
		player.SendMessage("SpotVehicle", new Vector3(10, 2, 7));
		Assert.True((cam.forward - new Vector3(1, 0, 1).normalized).magnitude < 0.01f);
		Assert.Equal("16", hud.ZombiesLabel.text);
		Assert.True(hud.CoverButton.activeSelf);
		Host.Run(0.4f);
		player.SendMessage("SpotVehicle", new Vector3(-10, 2, 7));
		Assert.Equal("32", hud.ZombiesLabel.text);
		Host.Run(0.7f);
		// The camera faces the second vehicle's diagonal 1.1 seconds after the first sighting and
		// is back to its original direction by 1.5.
		Assert.True((cam.forward - new Vector3(-1, 0, 1).normalized).magnitude < 0.01f);
		Host.Run(0.4f);
		Assert.True(cam.forward == before);
		// With the cover button shown, OutOfCover switches the label between Take Cover and Out Of
		// Cover, and Ducking is false after the first switch.
		player.SendMessage("OutOfCover");
		Assert.Equal("Take Cover", hud.CoverLabel.text);
		Assert.False(player.MyAnimation.GetBool("Ducking"));
		player.SendMessage("OutOfCover");
		Assert.Equal("Out Of Cover", hud.CoverLabel.text);
		// Three moves each way, one step apart, must play the move sound three times.
		foreach (var move in new[] { "MoveLeft", "MoveLeft", "MoveLeft", "MoveRight", "MoveRight", "MoveRight" })
		{
			player.SendMessage(move);
			Host.Step();
		}
		Assert.Equal(3, Played(player.MoveSound));
		NoGaps();
	}
}
