using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Records the messages sent to the player, the game controller and blast targets.
public class MessageLog : MonoBehaviour
{
	public List<string> got = new List<string>();
	void GotHit(int val) => got.Add("GotHit " + val);
	void SpotZombie() => got.Add("SpotZombie");
	void CoinCollect(int val) => got.Add("CoinCollect " + val);
	void Kills() => got.Add("Kills");
	void PassedMe() => got.Add("PassedMe");
	void KilledMarine() => got.Add("KilledMarine");
}

// Jobs 21-29: soldiers, drone, zombie, body parts, grenades and rockets.
public class EnemiesTests : SceneTest
{
	MessageLog player;

	public EnemiesTests() { player = Target("Player", Vector3.zero, 8, 1); player.tag = "Player"; }

	static MessageLog Target(string name, Vector3 pos, int layer, float radius = 0.5f)
	{
		var go = Make(name, pos);
		go.layer = layer;
		go.AddComponent<SphereCollider>().radius = radius;
		return go.AddComponent<MessageLog>();
	}
	static GameObject Asset(string tag) => Host.Prefab(new GameObject(tag) { tag = tag });
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	static GameObject Child(GameObject parent)
	{
		var go = new GameObject();
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = Vector3.zero;
		return go;
	}
	List<string> Got => player.got;
	void NoFailedCalls() => Assert.DoesNotContain(Host.Log, l => l.Contains("Failed to call") || l.Contains("no receiver"));

	SoldierControlZRaid Soldier(int type, float z)
	{
		var go = Make("Soldier", new Vector3(0, 0, z));
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		var s = go.AddComponent<SoldierControlZRaid>();
		s.Bazoca = type; s.MyHealth = 100; s.DamageValue = 10; s.EarnCoinValue = 5; s.IamMarine = true;
		s.GunShotMuzzle = Child(go).AddComponent<ParticleEmitter>();
		s.GunShotMuzzle02 = Child(go).AddComponent<ParticleEmitter>();
		s.myWarnning = Child(go).AddComponent<ParticleEmitter>();
		s.lineRenderer = Child(go).AddComponent<LineRenderer>();
		s.MyFire = Child(go);
		s.FlameFire = Make("Flame", Vector3.zero);
		s.bullet = Asset("Bullet"); s.myRagDoll = Asset("Ragdoll");
		s.Pickups = Enumerable.Range(0, 10).Select(i => Asset("Pickup" + i)).ToArray();
		s.GameController = player.gameObject;
		return s;
	}

	[Theory]
	[InlineData(3, 15)] [InlineData(4, 15)] [InlineData(9, 15)] [InlineData(10, 15)]
	[InlineData(2, 25)] [InlineData(5, 20)] [InlineData(7, 25)]
	public void RangedSoldierSpotsOnceThenFiresMuzzleAndBulletAfterArming(int type, float z)
	{
		PlayerPrefs.SetInt("GameHardness", 3);
		var s = Soldier(type, z);
		Host.Run(2.9f);
		Assert.Equal(new[] { "SpotZombie" }, Got);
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
		for (int i = 0; i < 200; i++, Host.Step())
		{
			min = Mathf.Min(min, s.transform.position.x);
			max = Mathf.Max(max, s.transform.position.x);
		}
		Assert.True(min < -3.7f && max > 3.7f && max < 3.9f);
		Assert.Contains("GotHit 10", Got);
	}

	// The delayed hit lands unless the player moved further in x than the weapon's tolerance; the
	// axe soldier first chases to within 5.
	[Theory]
	[InlineData(11, 8, 0.45f, 1.5f, true)] [InlineData(12, 4, 0.04f, 1.5f, false)]
	[InlineData(12, 4, 0.04f, 0.9f, true)] [InlineData(1, 2, 3.06f, 0.6f, false)]
	[InlineData(6, 12, 3.06f, 0.4f, true)] [InlineData(6, 12, 3.06f, 0.6f, false)]
	public void DelayedHitDodgedByMovingBeyondTolerance(int type, float z, float attackAt, float dx, bool hit)
	{
		PlayerPrefs.SetInt("GameHardness", 1);
		Soldier(type, z);
		Host.Run(attackAt);
		player.transform.position += Vector3.right * dx;
		Host.Run(0.8f);
		Assert.Equal(hit, Got.Contains("GotHit 10"));
	}

	[Fact]
	public void SoldierDiesOnceDamageReachesMyHealthAndDropsByTruckKeys()
	{
		PlayerPrefs.SetInt("Truck02", 1);
		var s = Soldier(3, 40);
		Host.Step();
		s.SendMessage("GotHit", 60);
		Assert.True(s.gameObject.activeSelf);
		Random.seed = 14; // its first roll is 0: the rifle pickup, owned by the Truck02 key
		s.SendMessage("GotHit", 40);
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal(new[] { "CoinCollect 5", "Kills", "KilledMarine" }, Got);
		Assert.Equal(1, Count("Ragdoll"));
		Assert.Equal(1, Count("Pickup3"));
	}

	[Fact]
	public void SoldierPassedGameOverAndContinue()
	{
		var passed = Soldier(3, -6);
		var type1 = Soldier(1, -6);
		var s = Soldier(3, 15);
		Host.Step();
		Assert.False(passed.gameObject.activeSelf);
		Assert.True(type1.gameObject.activeSelf);
		Assert.Equal(1, Got.Count(m => m == "PassedMe"));
		s.SendMessage("GameOver");
		Host.Run(4);
		Assert.Equal(0, Count("Bullet"));
		Assert.Contains(new[] { "idle_01", "idle_02", "idle_03" }, s.MyAnimation.IsPlaying);
		s.SendMessage("Continue");
		Host.Run(1);
		Assert.Equal(1, Count("Bullet"));
	}

	[Fact]
	public void NavMeshSoldierChasesSpotsFiresHurtsAndDiesPayingCoins()
	{
		var go = Make("Soldier", new Vector3(0, 0, 25));
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		go.AddComponent<NavMeshAgent>();
		var s = go.AddComponent<SoldierControlZRaidWithNavMesh>();
		s.Bazoca = "Rifle"; s.DamageValue = 10; s.MyHealth = 50; s.EarnCoinValue = 5;
		s.GunShotMuzzle = Child(go).AddComponent<ParticleEmitter>();
		s.myWarnning = Child(go).AddComponent<ParticleEmitter>();
		s.bullet = Asset("Bullet"); s.myRagDoll = Asset("Ragdoll");
		Host.Run(3);
		Assert.True(go.transform.position.z < 20);
		Assert.Equal("Zombie", go.tag);
		Assert.Equal("SpotZombie", Got[0]);
		Assert.Contains("GotHit 10", Got);
		Assert.True(Count("Bullet") > 0);
		s.SendMessage("GotHit", 50);
		Assert.False(go.activeSelf);
		Assert.Equal(new[] { "CoinCollect 5", "Kills" }, Got.Skip(Got.Count - 2));
		Assert.Equal(1, Count("Ragdoll"));
	}

	EnemyFlyingDrone Drone(float z)
	{
		var go = Make("Drone", new Vector3(0, 1.7f, z));
		go.AddComponent<AudioSource>();
		var d = go.AddComponent<EnemyFlyingDrone>();
		d.MyTr = go.transform; d.GunPoint = Child(go).transform;
		d.MyMat = go.AddComponent<Renderer>(); d.MyColors = new[] { new Texture2D(1, 1) };
		d.GunShotMuzzle = Asset("Muzzle"); d.bullet = Asset("Bullet"); d.myRagDoll = Asset("Ragdoll");
		d.DamageValue = 1; d.MyHealth = 30; d.EarnCoinValue = 7;
		return d;
	}

	[Fact]
	public void DroneDetectsFliesAheadFiresBurstsDiesAndRespawns()
	{
		var d = Drone(8);
		Host.Run(0.9f);
		Assert.Empty(Got);
		Host.Run(2);
		Assert.Equal(new[] { "SpotZombie" }, Got);
		Assert.True(d.transform.position.z > 8);
		Assert.InRange(Count("Bullet"), 1, 2);
		d.SendMessage("GotHit", 30);
		Assert.False(d.gameObject.activeSelf);
		Assert.Equal(new[] { "SpotZombie", "CoinCollect 7", "Kills" }, Got);
		d.gameObject.SetActive(true);
		d.SendMessage("Respawn");
		Host.Run(1.1f);
		Assert.Equal(2, Got.Count(m => m == "SpotZombie"));
	}

	[Fact]
	public void DroneLeftBehindDiesGameOverStopsItAndTheTruckCanBeItsTarget()
	{
		var behind = Drone(-6);
		var d = Drone(8);
		var truck = Target("Truck", new Vector3(0, 0, 50), 0, 1);
		var hunter = Drone(58);
		Host.Step();
		hunter.SetTargetTruck(truck.transform);
		Host.Run(1.1f);
		Assert.False(behind.gameObject.activeSelf);
		Assert.Equal(new[] { "SpotZombie" }, truck.got);
		Assert.Equal(new[] { "SpotZombie" }, Got);
		d.SendMessage("GameOver");
		int shots = Count("Bullet");
		var at = d.transform.position;
		Host.Run(5);
		Assert.Equal(shots, Count("Bullet"));
		Assert.Equal(at, d.transform.position);
	}

	[Fact]
	public void ZombieIdlesFarWalksNearAttacksEveryTwoSecondsAndDiesAfterFiveHits()
	{
		Make("PlayerSpawn", new Vector3(0, 0, 45));
		var go = Make("Zombie", new Vector3(0, 0, 5));
		go.AddComponent<NavMeshAgent>().speed = 10;
		go.AddComponent<CharacterController>();
		var z = go.AddComponent<FirstPersonControlZombieRaid>();
		z.ZombieType = 3; z.MyAnim = go.AddComponent<Animation>();
		Host.Run(1);
		Assert.Equal(45, go.transform.position.z);
		Assert.True(z.MyAnim.IsPlaying("idle"));
		player.transform.position = new Vector3(0, 0, 10);
		Host.Run(8);
		Assert.Equal(new[] { "GotHit 1", "GotHit 1", "GotHit 1" }, Got);
		for (int i = 0; i < 4; i++) go.SendMessage("GotHit", 1);
		Host.Step();
		Assert.NotNull(go.GetComponent<NavMeshAgent>());
		go.SendMessage("GotHit", 1);
		Host.Step();
		Assert.True(z.MyAnim.IsPlaying("die"));
		Assert.Null(go.GetComponent<NavMeshAgent>());
		Assert.Null(go.GetComponent<CharacterController>());
		Host.Run(2.8f);
		Assert.True(go);
		Host.Run(0.3f);
		Assert.False(go);
		NoFailedCalls();
	}

	[Fact]
	public void BodyPartHandsItsHitPointsToTheParent()
	{
		var s = Soldier(3, 40);
		var head = Child(s.gameObject).AddComponent<PartGotHitZRaid>();
		head.MyParent = s.gameObject; head.HitPoints = 35;
		Host.Step();
		head.SendMessage("GotHit", 10);
		Assert.Equal(35, s.Health);
	}

	T Shot<T>(Vector3 pos, Vector3 dir) where T : Component
	{
		var go = Make(typeof(T).Name, pos);
		go.transform.rotation = Quaternion.LookRotation(dir);
		go.AddComponent<SphereCollider>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Rigidbody>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void EnemyGrenadeDirectHitDealsTwoElseOneTimedBlastDealsOneInRadius()
	{
		var direct = Shot<GrenadeExplosionZRaid>(new Vector3(0, 0, 3), Vector3.back);
		var timed = Shot<GrenadeExplosionZRaid>(new Vector3(5, 0, 0), Vector3.right);
		direct.explosionparticles = timed.explosionparticles = Asset("Blast");
		timed.explosionRadius = 20;
		Host.Run(0.5f);
		Assert.Equal(new[] { "GotHit 2" }, Got);
		Assert.False(direct);
		Host.Run(1);
		Assert.Equal(new[] { "GotHit 2", "GotHit 1" }, Got);
		Assert.Equal(2, Count("Blast"));
	}

	[Fact]
	public void EnemyRocketDirectHitDealsThreeTimedBlastTwoAndIsShotDownOnce()
	{
		var direct = Shot<RocketControlEnemyZRaid>(new Vector3(0, 0, 4), Vector3.back);
		var timed = Shot<RocketControlEnemyZRaid>(new Vector3(5, 0, 0), Vector3.right);
		var downed = Shot<RocketControlEnemyZRaid>(new Vector3(-5, 0, 0), Vector3.left);
		direct.explosionPrefab = timed.explosionPrefab = downed.explosionPrefab = Asset("Blast").transform;
		timed.explosionRadius = 100;
		Host.Step();
		downed.SendMessage("Die");
		downed.SendMessage("Die");
		Host.Run(1);
		Assert.Equal(new[] { "GotHit 3" }, Got);
		Assert.Equal(2, Count("Blast"));
		Host.Run(1.1f);
		Assert.Equal(new[] { "GotHit 3", "GotHit 2" }, Got);
		Assert.Equal(3, Count("Blast"));
	}

	// The struck body (17), a layer-16 target, a mine, a layer-8 object, a far target.
	static MessageLog[] Targets(float x, float z)
	{
		var t = new[] { Target("Struck", new Vector3(x, 0, z), 17), Target("Side", new Vector3(x + 2, 0, z), 16),
			Target("Mine", new Vector3(x - 2, 0, z), 10), Target("Other", new Vector3(x, 2, z), 8), Target("Far", new Vector3(x, 0, z + 20), 17) };
		t[0].gameObject.AddComponent<Rigidbody>();
		return t;
	}
	void AssertOneBlast(MessageLog[] t, string hit)
	{
		Assert.Equal(new[] { hit }, t[0].got);
		Assert.Equal(new[] { hit }, t[1].got);
		Assert.False(t[2]);
		Assert.Empty(t[3].got);
		Assert.Empty(t[4].got);
		Assert.NotEqual(Vector3.zero, t[0].GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, Count("MineBlast"));
		Assert.Equal(1, Count("Blast"));
		NoFailedCalls();
	}

	[Fact]
	public void PlayerGrenadeExplodesOnceOnContact()
	{
		var g = Shot<GrenadeExplosionZRaidPlayer>(new Vector3(0, 0, 2), Vector3.forward);
		g.explosionparticles = Asset("Blast"); g.explosionparticlesLandMine = Asset("MineBlast");
		var t = Targets(0, 6);
		Host.Run(1);
		AssertOneBlast(t, "GotHit 6");
	}

	[Theory]
	[InlineData(0)] [InlineData(4)]
	public void PlayerRocketBlastsOnceOnContactOrAfterTwoSeconds(float x)
	{
		var r = Shot<RocketControlPlayerZRaid>(new Vector3(0, 0, 2), Vector3.forward);
		r.GetComponent<Rigidbody>().isKinematic = true;
		r.explosionPrefab = Asset("Blast").transform; r.explosionparticlesLandMine = Asset("MineBlast");
		var t = Targets(x, 42);
		Host.Run(2.5f);
		AssertOneBlast(t, "GotHit 8");
	}
}
