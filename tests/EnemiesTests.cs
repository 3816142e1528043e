/*
 * Each test starts from the robot built in the constructor and sets the difficulty through the
 * GameHardness preference where it matters. It places enemies a given z ahead of the robot, then
 * advances simulated time with Host.Run in seconds or Host.Step in frames. Outcomes are read from
 * player.Health, the HUD labels, counts of spawned objects by name, and the enemies' own fields.
 * The Theory rows fix timings and tolerances for each enemy type, so changing a type's numbers
 * means changing its rows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 21-29: soldiers, drone, zombie, body parts, grenades and rockets, meeting the player's robot and its HUD.
public class EnemiesTests : SceneTest
{
	// A vehicle a drone can be set to hunt: counts the spots it is sent.
	class Truck : MonoBehaviour
	{
		public int spotted;
		/// <summary>
		/// It is private and reached only by message, as when a drone that has the truck as its
		/// target sends SpotZombie.
		/// </summary>
		void SpotZombie() => spotted++;
	}

	/// <summary>
	/// xUnit creates a new instance for every test, so each test gets its own robot and HUD from
	/// Robot().
	/// </summary>
	public EnemiesTests() { Robot(); }

	[Theory]
	[InlineData(3, 15)] [InlineData(4, 15)] [InlineData(9, 15)] [InlineData(10, 15)]
	[InlineData(2, 25)] [InlineData(5, 20)] [InlineData(7, 25)]
	public void RangedSoldierSpotsOnceThenFiresMuzzleAndBulletAfterArming(int type, float z)
	{
		// At hardness 3, every listed type and range is spotted by 2.9 s and shows its warning
		// without having shot, and by 3.3 s it has fired exactly one bullet.
		PlayerPrefs.SetInt("GameHardness", 3);
		var s = Soldier(type, z);
		Host.Run(2.9f);
		Assert.Equal("1", hud.ZombiesLabel.text);
		Assert.True(s.myWarnning.emit);
		Assert.Equal(0, Count("Bullet"));
		Host.Run(0.4f);
		Assert.True(s.GunShotMuzzle.particleCount > 0);
		Assert.Equal(1, Count("Bullet"));
	}

	[Fact]
	public void ZapSoldierStrafesAndHitsAStillPlayer()
	{
		PlayerPrefs.SetInt("GameHardness", 2);
		var s = Soldier(8, 15);
		float min = 0, max = 0;
		// Samples x after each of 200 steps. Because min and max start at 0, the check needs the
		// soldier to pass both -3.7 and 3.7 while staying under 3.9 on the right.
		for (int i = 0; i < 200; i++, Host.Step())
		{
			min = Mathf.Min(min, s.transform.position.x);
			max = Mathf.Max(max, s.transform.position.x);
		}
		Assert.True(min < -3.7f && max > 3.7f && max < 3.9f);
		Assert.True(player.Health < 10);
	}

	// The delayed hit lands unless the player moved further in x than the weapon's tolerance; the
	// axe soldier first chases to within 5.
	[Theory]
	[InlineData(11, 8, 0.45f, 1.5f, true)] [InlineData(12, 4, 0.04f, 1.5f, false)]
	[InlineData(12, 4, 0.04f, 0.9f, true)] [InlineData(1, 2, 3.06f, 0.6f, false)]
	[InlineData(6, 12, 3.06f, 0.4f, true)] [InlineData(6, 12, 3.06f, 0.6f, false)]
	public void DelayedHitDodgedByMovingBeyondTolerance(int type, float z, float attackAt, float dx, bool hit)
	{
		// In the rows, type 12 at z 4 attacks at 0.04 s: a 0.9 move is still hit and a 1.5 move
		// dodges, so its tolerance lies between them. Type 6 lies between 0.4 and 0.6, and type 11
		// still hits after a 1.5 move.
		PlayerPrefs.SetInt("GameHardness", 1);
		Soldier(type, z);
		Host.Run(attackAt);
		// The robot moves just as the attack starts, and the 0.8 s that follow cover the delay
		// before the hit is judged.
		player.transform.position += Vector3.right * dx;
		Host.Run(0.8f);
		Assert.Equal(hit, player.Health < 10);
	}

	[Fact]
	public void Job21_FlameSoldierSpotsAndBurnsTheRobotThenDiesPayingTheHudAndDroppingByTruckKeys()
	{
		PlayerPrefs.SetInt("GameHardness", 1);
		PlayerPrefs.SetInt("Truck02", 1);
		var s = Soldier(6, 12);
		// By 3.9 s the flame soldier has burned three points off the robot, and the HUD shows the
		// same 7.
		Host.Run(3.9f);
		Assert.Equal(7f, player.Health);
		Assert.Equal(("1", "7"), (hud.ZombiesLabel.text, hud.HealthLabel.text));
		// 60 of damage leaves it active; 40 more, 100 in all, kills it.
		s.SendMessage("GotHit", 60);
		Assert.True(s.gameObject.activeSelf);
		Random.seed = 14; // its first roll is 0: the rifle pickup, owned by the Truck02 key
		s.SendMessage("GotHit", 40);
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal(("0", "5", "1"), (hud.ZombiesLabel.text, hud.CoinsLabel.text, hud.KillsLabel.text));
		Assert.Equal(1, Count("Ragdoll"));
		Assert.Equal(1, Count("Pickup3"));
		// After reactivation, Respawn restores its health, so the same 40 that killed it before
		// now leaves it standing.
		s.gameObject.SetActive(true);
		s.SendMessage("Respawn");
		s.SendMessage("GotHit", 40);
		Assert.True(s.gameObject.activeSelf);
		NoGaps();
	}

	[Fact]
	public void SoldierPassedGameOverAndContinue()
	{
		// Type 3 at z -6, behind the robot, is put away on the first step, while type 1 at the
		// same place is not; the camera zoom-out sound plays once in that step.
		var passed = Soldier(3, -6);
		var type1 = Soldier(1, -6);
		var s = Soldier(3, 15);
		Host.Step();
		Assert.False(passed.gameObject.activeSelf);
		Assert.True(type1.gameObject.activeSelf);
		Assert.Equal(1, Played(player.CameraZoomoutSound));
		// After GameOver it fires nothing for 4 s and plays one of its idles; after Continue a
		// bullet appears within 1 s.
		s.SendMessage("GameOver");
		Host.Run(4);
		Assert.Equal(0, Count("Bullet"));
		Assert.Contains(new[] { "idle_01", "idle_02", "idle_03" }, s.MyAnimation.IsPlaying);
		s.SendMessage("Continue");
		Host.Run(1);
		Assert.Equal(1, Count("Bullet"));
	}

	[Fact]
	public void Job22_NavMeshSoldierChasesSpotsAndHurtsTheRobotThenDiesPayingTheHud()
	{
		var go = Make("Soldier", new Vector3(0, 0, 25));
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		go.AddComponent<NavMeshAgent>();
		// Built by hand rather than through Soldier(), since this type needs a NavMeshAgent and
		// its own field values.
		var s = go.AddComponent<SoldierControlZRaidWithNavMesh>();
		s.Bazoca = "Rifle"; s.DamageValue = 3; s.MyHealth = 50; s.EarnCoinValue = 5;
		s.GunShotMuzzle = Child(go).AddComponent<ParticleEmitter>();
		s.myWarnning = Child(go).AddComponent<ParticleEmitter>();
		s.bullet = Asset("Bullet"); s.myRagDoll = Asset("Ragdoll");
		Host.Run(3);
		// Starting 25 ahead, it closes to under 20 within 3 s, takes the Zombie tag and has shot
		// the robot, and the HUD shows the robot's remaining health.
		Assert.True(go.transform.position.z < 20);
		Assert.Equal("Zombie", go.tag);
		Assert.True(player.Health < 10);
		Assert.Equal((player.Health.ToString(), "1"), (hud.HealthLabel.text, hud.ZombiesLabel.text));
		Assert.True(Count("Bullet") > 0);
		// 50 equals its MyHealth, so this single hit kills it and pays its EarnCoinValue of 5.
		s.SendMessage("GotHit", 50);
		Assert.False(go.activeSelf);
		Assert.Equal(("0", "5", "1"), (hud.ZombiesLabel.text, hud.CoinsLabel.text, hud.KillsLabel.text));
		Assert.Equal(1, Count("Ragdoll"));
		NoGaps();
	}

	[Fact]
	public void Job23_DroneSpotsTheRobotFliesAheadFiresBurstsDiesPayingTheHudAndRespawns()
	{
		var d = Drone(8);
		// At 0.9 s the drone has not yet spotted the robot, so the label is still empty; by 2.9 s
		// it shows 1.
		Host.Run(0.9f);
		Assert.Equal("", hud.ZombiesLabel.text);
		Host.Run(2);
		Assert.Equal("1", hud.ZombiesLabel.text);
		Assert.True(d.transform.position.z > 8);
		Assert.InRange(Count("Bullet"), 1, 2);
		// 30 kills it and pays 7 coins and one kill.
		d.SendMessage("GotHit", 30);
		Assert.False(d.gameObject.activeSelf);
		Assert.Equal(("0", "7", "1"), (hud.ZombiesLabel.text, hud.CoinsLabel.text, hud.KillsLabel.text));
		d.gameObject.SetActive(true);
		// Reactivated and respawned, it spots the robot again within 1.1 s, taking the label from
		// 0 back to 1.
		d.SendMessage("Respawn");
		Host.Run(1.1f);
		Assert.Equal("1", hud.ZombiesLabel.text);
		// Left behind, it is removed without a pass; respawned, it must spot the robot again.
		player.transform.position = d.transform.position + Vector3.forward * 6;
		Host.Step();
		Assert.False(d.gameObject.activeSelf);
		player.transform.position = Vector3.zero;
		d.gameObject.SetActive(true);
		d.SendMessage("Respawn");
		Host.Run(1.1f);
		// Being removed while left behind kept the label at 1, so the fresh spot after this
		// respawn makes it 2.
		Assert.Equal("2", hud.ZombiesLabel.text);
		NoGaps();
	}

	[Fact]
	public void DroneLeftBehindDiesGameOverStopsItAndTheTruckCanBeItsTarget()
	{
		var behind = Drone(-6);
		var d = Drone(8);
		var truck = Make("Truck", new Vector3(0, 0, 50)).AddComponent<Truck>();
		var hunter = Drone(58);
		Host.Step();
		// The hunter at z 58 is given the truck at z 50 as its target; within 1.1 s the truck
		// receives exactly one SpotZombie.
		hunter.SetTargetTruck(truck.transform);
		Host.Run(1.1f);
		Assert.False(behind.gameObject.activeSelf);
		Assert.Equal(1, truck.spotted);
		Assert.Equal("1", hud.ZombiesLabel.text);
		// The bullet count and the drone's position are sampled at GameOver and must stay the same
		// over the next 5 s.
		d.SendMessage("GameOver");
		int shots = Count("Bullet");
		var at = d.transform.position;
		Host.Run(5);
		Assert.Equal(shots, Count("Bullet"));
		Assert.Equal(at, d.transform.position);
	}

	[Fact]
	public void Job24_ZombieIdlesFarWalksNearHitsTheRobotEveryTwoSecondsAndDiesAfterFiveHits()
	{
		// PlayerSpawn lies 45 ahead; within a second the zombie ends at that z and idles while the
		// robot is far away.
		Make("PlayerSpawn", new Vector3(0, 0, 45));
		var go = Make("Zombie", new Vector3(0, 0, 5));
		go.AddComponent<NavMeshAgent>().speed = 10;
		go.AddComponent<CharacterController>();
		var z = go.AddComponent<FirstPersonControlZombieRaid>();
		z.ZombieType = 3; z.MyAnim = go.AddComponent<Animation>();
		Host.Run(1);
		Assert.Equal(45, go.transform.position.z);
		Assert.True(z.MyAnim.IsPlaying("idle"));
		// At z 10 the robot is close enough, and over 8 s the zombie takes 3 health from it.
		player.transform.position = new Vector3(0, 0, 10);
		Host.Run(8);
		Assert.Equal(7f, player.Health);
		Assert.Equal("7", hud.HealthLabel.text);
		// Four hits leave it alive with its agent; the fifth plays die and removes the
		// NavMeshAgent and the CharacterController.
		for (int i = 0; i < 4; i++) go.SendMessage("GotHit", 1);
		Host.Step();
		Assert.NotNull(go.GetComponent<NavMeshAgent>());
		go.SendMessage("GotHit", 1);
		Host.Step();
		Assert.True(z.MyAnim.IsPlaying("die"));
		Assert.Null(go.GetComponent<NavMeshAgent>());
		Assert.Null(go.GetComponent<CharacterController>());
		// The object still exists 2.8 s after death and is gone by 3.1 s; Assert.True(go) uses the
		// Object bool conversion, which is false once the object is destroyed.
		Host.Run(2.8f);
		Assert.True(go);
		Host.Run(0.3f);
		Assert.False(go);
		NoGaps();
	}

	[Fact]
	public void Job25_TheRobotShootsASoldiersHeadWhichHandsItsHitPointsToTheSoldier()
	{
		var s = Soldier(3, 10);
		// The head is a child half a unit above the soldier, tagged Zombie and given its own
		// collider, so the robot's shot can strike it.
		var head = Child(s.gameObject);
		head.tag = "Zombie";
		head.transform.localPosition = new Vector3(0, 0.5f, 0);
		head.AddComponent<SphereCollider>();
		var part = head.AddComponent<PartGotHitZRaid>();
		part.MyParent = s.gameObject; part.HitPoints = 35;
		Host.Step();
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		// One frame of shooting leaves the soldier's Health at 35, the part's HitPoints.
		Assert.Equal(35, s.Health);
		player.SendMessage("TriggerShoot", false);
		// Two more hits sent to the head are enough to kill the parent soldier, paying 5 coins and
		// one kill.
		head.SendMessage("GotHit", 1);
		head.SendMessage("GotHit", 1);
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal(("5", "1"), (hud.CoinsLabel.text, hud.KillsLabel.text));
		NoGaps();
	}

	// A projectile prefab carrying the game's component, as its shooter's bullet.
	static T Shell<T>(string tag) where T : Component
	{
		var go = new GameObject(tag) { tag = tag };
		go.AddComponent<SphereCollider>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Rigidbody>();
		var shell = go.AddComponent<T>();
		Host.Prefab(go);
		return shell;
	}

	[Fact]
	public void Job26_GrenadeSoldiersShotHitsTheRobotForTwo()
	{
		PlayerPrefs.SetInt("GameHardness", 3);
		var s = Soldier(5, 8);
		var g = Shell<GrenadeExplosionZRaid>("Grenade");
		g.explosionparticles = Asset("Blast");
		// The grenade replaces the soldier's bullet; within 4.5 s its hit takes 2 health from the
		// robot and leaves one Blast.
		s.bullet = g.gameObject;
		Host.Run(4.5f);
		Assert.Equal(8f, player.Health);
		Assert.Equal("8", hud.HealthLabel.text);
		Assert.Equal(1, Count("Blast"));
		NoGaps();
	}

	[Fact]
	public void EnemyGrenadeThatMissesBlastsAfterASecondForOneInItsRadius()
	{
		var timed = Shell<GrenadeExplosionZRaid>("Grenade");
		timed.explosionparticles = Asset("Blast");
		timed.explosionRadius = 20;
		// Placed 5 to the side and facing away, it never touches the robot, yet its radius of 20
		// still covers the robot when its timer fires, between 0.9 s and 1.1 s.
		Object.Instantiate(timed.gameObject, new Vector3(5, 0, 0), Quaternion.LookRotation(Vector3.right));
		Host.Run(0.9f);
		Assert.Equal(10f, player.Health);
		Host.Run(0.2f);
		Assert.Equal(9f, player.Health);
		Assert.Equal(1, Count("Blast"));
	}

	[Fact]
	public void Job28_RocketSoldiersShotHitsTheRobotForThree()
	{
		PlayerPrefs.SetInt("GameHardness", 3);
		var s = Soldier(7, 25);
		var r = Shell<RocketControlEnemyZRaid>("Rocket");
		r.explosionPrefab = Asset("Blast").transform;
		s.bullet = r.gameObject;
		Host.Run(5);
		Assert.Equal(7f, player.Health);
		Assert.Equal("7", hud.HealthLabel.text);
		Assert.Equal(1, Count("Blast"));
		NoGaps();
	}

	[Fact]
	public void EnemyRocketThatMissesBlastsAfterTwoSecondsForTwoAndIsShotDownOnce()
	{
		var r = Shell<RocketControlEnemyZRaid>("Rocket");
		r.explosionPrefab = Asset("Blast").transform;
		r.explosionRadius = 100;
		Object.Instantiate(r.gameObject, new Vector3(5, 0, 0), Quaternion.LookRotation(Vector3.right));
		// Both rockets face away from the robot. Sending Die twice to the downed one must produce
		// one Blast and no damage.
		var downed = (GameObject)Object.Instantiate(r.gameObject, new Vector3(-5, 0, 0), Quaternion.LookRotation(Vector3.left));
		Host.Step();
		downed.SendMessage("Die");
		downed.SendMessage("Die");
		Host.Run(1);
		Assert.Equal(1, Count("Blast"));
		Assert.Equal(10f, player.Health);
		// The other rocket bursts by 2.1 s, and its radius of 100 reaches the robot 5 away and
		// takes 2 health.
		Host.Run(1.1f);
		Assert.Equal(8f, player.Health);
		Assert.Equal(2, Count("Blast"));
	}

	// Around the struck soldier (layer 17, a body): a drone (16), a mine (10) and a far soldier.
	(SoldierControlZRaid struck, EnemyFlyingDrone side, GameObject mine, SoldierControlZRaid far) Targets(float x, float z)
	{
		var struck = Soldier(3, z, true);
		var far = Soldier(3, z + 20, true);
		var side = Drone(z);
		side.gameObject.AddComponent<SphereCollider>();
		var mine = Make("Mine", new Vector3(x - 2, 0, z));
		mine.AddComponent<SphereCollider>();
		// The struck soldier gets a Rigidbody so the blast's push can be read from its velocity.
		struck.gameObject.AddComponent<Rigidbody>();
		// Positions are set after the helpers have placed everything: struck at x, the drone 2 to
		// its right, the mine 2 to its left, the far soldier 20 beyond.
		struck.transform.position = new Vector3(x, 0, z);
		far.transform.position = new Vector3(x, 0, z + 20);
		side.transform.position = new Vector3(x + 2, 0, z);
		(struck.gameObject.layer, far.gameObject.layer, side.gameObject.layer, mine.layer) = (17, 17, 16, 10);
		return (struck, side, mine, far);
	}
	void AssertOneBlast((SoldierControlZRaid struck, EnemyFlyingDrone side, GameObject mine, SoldierControlZRaid far) t, int damage)
	{
		// The far soldier, 20 away, is out of the blast's reach, while the drone and the mine, 2
		// away on either side, are inside it.
		Assert.Equal((damage, damage, 0), (t.struck.Health, t.side.Health, t.far.Health));
		Assert.False(t.mine);
		Assert.Equal(10f, player.Health);
		Assert.NotEqual(Vector3.zero, t.struck.GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, Count("MineBlast"));
		Assert.Equal(1, Count("Blast"));
		NoGaps();
	}

	[Fact]
	public void Job27_RobotsGrenadeBlastsOnceOnContact()
	{
		var g = Shell<GrenadeExplosionZRaidPlayer>("Grenade");
		g.explosionparticles = Asset("Blast"); g.explosionparticlesLandMine = Asset("MineBlast");
		player.Grenade = g.gameObject;
		player.MuzzleGrenade.transform.position = new Vector3(0, 0, 2);
		// The targets at z 6 lie 4 ahead of the muzzle, which has been moved to z 2.
		var t = Targets(0, 6);
		Host.Step();
		// Weapon 5 throws the grenade, and one frame of trigger before release fires exactly once.
		player.SendMessage("ChangeWeapon", 5);
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		player.SendMessage("TriggerShoot", false);
		Host.Run(1);
		AssertOneBlast(t, 6);
	}

	[Theory]
	[InlineData(0)] [InlineData(4)]
	public void Job29_RobotsRocketBlastsOnceOnContactOrAfterTwoSeconds(float x)
	{
		var r = Shell<RocketControlPlayerZRaid>("Bazoca");
		// Kinematic, so the physics step does not move the rocket by its velocity.
		r.GetComponent<Rigidbody>().isKinematic = true;
		r.explosionPrefab = Asset("Blast").transform; r.explosionparticlesLandMine = Asset("MineBlast");
		player.Bazoca = r.gameObject;
		player.MuzzleGrenade.transform.position = new Vector3(0, 0, 2);
		// With x 0 the rocket meets the struck soldier on its way; with x 4 it passes beside it
		// and bursts on its 2 s timer. Both paths must give the same single blast.
		var t = Targets(x, 42);
		Host.Step();
		player.SendMessage("ChangeWeapon", 7);
		player.SendMessage("TriggerShoot", true);
		Host.Step();
		player.SendMessage("TriggerShoot", false);
		Host.Run(2.5f);
		AssertOneBlast(t, 8);
	}
}
