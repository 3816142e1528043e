/*
 * A base class for the xUnit scene tests that resets the static Host before and after every test.
 * It also builds the objects those tests need. Make, Part, Asset and Child create plain objects,
 * components, registered prefabs and children that sit at their parent's position. Robot assembles
 * the player's robot and its HUD, and Soldier and Drone assemble enemies. Soldier reads the player
 * field, so a test whose soldier should report to the robot's HUD must call Robot first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// xUnit builds a fresh instance for each test and disposes it afterwards, so resetting in both
	/// places keeps a failing test's objects out of the next test.
	/// </summary>
	protected SceneTest() { Host.Reset(); }
	public void Dispose() { Host.Reset(); }

	protected static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		return go;
	}
	protected static T Part<T>(string name, Vector3 position) where T : Component => Make(name, position).AddComponent<T>();
	/// <summary>
	/// The prefab's tag equals its name, so Count with that tag counts what has been spawned from
	/// it.
	/// </summary>
	protected static GameObject Asset(string tag) => Host.Prefab(new GameObject(tag) { tag = tag });
	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	protected static GameObject Child(GameObject parent)
	{
		var go = new GameObject();
		go.transform.SetParent(parent.transform);
		// A zero local position places the child exactly on its parent.
		go.transform.localPosition = Vector3.zero;
		return go;
	}
	/// <summary>
	/// Fails if any Host log line reports a message that found no receiver or a call that failed.
	/// </summary>
	protected static void NoGaps() => Assert.DoesNotContain(Host.Log, l => l.Contains("no receiver") || l.Contains("Failed to call"));

	// The player's robot as a level holds it (tag Player, layer 8), with its HUD.
	protected CameraControlZombieRaid player;
	protected GameController hud;

	/// <summary>
	/// The reflection pass fills only public fields that are still null, and the explicit
	/// assignments after it then replace any of those it filled.
	/// </summary>
	protected void Robot()
	{
		var go = Make("Player", Vector3.zero, "Player");
		go.layer = 8;
		go.AddComponent<AudioSource>();
		go.AddComponent<CharacterController>();
		player = go.AddComponent<CameraControlZombieRaid>();
		string[] prefabs = { "bullet", "Blood", "Explode", "Explode2", "Grenade", "Bazoca" };
		// Null clip fields get a short silent clip and emitter fields get an emitter just ahead of
		// the robot. Prefab-named GameObject fields get a registered prefab tagged with its own
		// name, and all other GameObject fields get a plain scene object.
		foreach (var f in typeof(CameraControlZombieRaid).GetFields().Where(f => f.GetValue(player) == null))
			if (f.FieldType == typeof(AudioClip)) f.SetValue(player, AudioClip.Create(f.Name, 441, 1, 44100, false));
			else if (f.FieldType == typeof(ParticleEmitter)) f.SetValue(player, Part<ParticleEmitter>(f.Name, new Vector3(0, 0.5f, 0.5f)));
			else if (f.FieldType == typeof(GameObject))
				f.SetValue(player, prefabs.Contains(f.Name) ? Host.Prefab(Make(f.Name, Vector3.zero, f.Name)) : Make(f.Name, Vector3.zero));
		player.GunShotMuzzle = new[] { Part<ParticleEmitter>("Muzzle1", new Vector3(0.3f, 0.5f, 0.5f)), Part<ParticleEmitter>("Muzzle2", new Vector3(-0.3f, 0.5f, 0.5f)) };
		var cam = Make("Camera", new Vector3(0, 2, -3));
		cam.AddComponent<AudioSource>();
		cam.AddComponent<CameraFocusControl>();
		player.MyCamera = cam.AddComponent<Camera>();
		player.MyAnimation = go.AddComponent<Animator>();
		player.RobotAnim = go.AddComponent<Animation>();
		player.MyBlood = Part<ParticleSystem>("MyBlood", Vector3.zero);
		player.lineRenderer = Part<LineRenderer>("Zap", Vector3.zero);
		player.Weapons = Enumerable.Range(0, 8).Select(i => Make("Weapon" + i, Vector3.zero)).ToArray();
		player.DieSounds = Enumerable.Range(0, 11).Select(i => AudioClip.Create("Die" + i, 441, 1, 44100, false)).ToArray();
		// ~0 has every bit set, so the mask covers every layer.
		player.MyLayerMask = ~0;
		player.GameContrl = Make("GameController", Vector3.zero);
		hud = player.GameContrl.AddComponent<GameController>();
		hud.Player = player;
		// Each public label field of the HUD gets its own label, and each GameObject field gets an
		// object that starts inactive.
		foreach (var f in typeof(GameController).GetFields())
			if (f.FieldType == typeof(UILabel)) f.SetValue(hud, Part<UILabel>(f.Name, Vector3.zero));
			else if (f.FieldType == typeof(GameObject)) { var o = Make(f.Name, Vector3.zero); o.SetActive(false); f.SetValue(hud, o); }
	}
	/// <summary>
	/// Counts how many entries in the robot's AudioSource played list are this clip.
	/// </summary>
	protected int Played(AudioClip clip) => player.GetComponent<AudioSource>().played.Count(c => c == clip);

	// The game's soldier of a weapon type, reporting to the robot's HUD; with a collider it can be shot.
	protected SoldierControlZRaid Soldier(int type, float z, bool collider = false)
	{
		var go = Make("Soldier", new Vector3(0, 0, z));
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		if (collider) go.AddComponent<SphereCollider>();
		var s = go.AddComponent<SoldierControlZRaid>();
		s.Bazoca = type; s.MyHealth = 100; s.DamageValue = 3; s.EarnCoinValue = 5; s.IamMarine = true;
		s.GunShotMuzzle = Child(go).AddComponent<ParticleEmitter>();
		s.GunShotMuzzle02 = Child(go).AddComponent<ParticleEmitter>();
		s.myWarnning = Child(go).AddComponent<ParticleEmitter>();
		s.lineRenderer = Child(go).AddComponent<LineRenderer>();
		s.MyFire = Child(go);
		s.FlameFire = Make("Flame", Vector3.zero);
		s.bullet = Asset("Bullet"); s.myRagDoll = Asset("Ragdoll");
		s.Pickups = Enumerable.Range(0, 10).Select(i => Asset("Pickup" + i)).ToArray();
		// If Robot has run, the soldier reports to the robot's GameController object; otherwise it
		// falls back to whatever is tagged Player.
		s.GameController = player ? player.GameContrl : GameObject.FindWithTag("Player");
		return s;
	}

	protected static EnemyFlyingDrone Drone(float z)
	{
		// Sits at height 1.7 on the z axis, and its health and rewards differ from a soldier's.
		var go = Make("Drone", new Vector3(0, 1.7f, z));
		go.AddComponent<AudioSource>();
		var d = go.AddComponent<EnemyFlyingDrone>();
		d.MyTr = go.transform; d.GunPoint = Child(go).transform;
		d.MyMat = go.AddComponent<Renderer>(); d.MyColors = new[] { new Texture2D(1, 1) };
		d.GunShotMuzzle = Asset("Muzzle"); d.bullet = Asset("Bullet"); d.myRagDoll = Asset("Ragdoll");
		d.DamageValue = 1; d.MyHealth = 30; d.EarnCoinValue = 7;
		return d;
	}
}
