/*
 * Drives a player robot that fires one of eight weapons, takes damage, collects pickups and
 * reports to a game controller object through SendMessage. Start must run first: it fills the ammo
 * counts and HealthCap, and reads the saved upgrade and cooldown values that every firing path
 * uses. While TriggerShoot holds the shooting flag, Update dispatches each frame on Weapon to
 * Shoot, ShootGrenade, ShootFlame, ShootBazoca or the ShootEnergy coroutine. Shoot in turn calls
 * ShootMachineGun or ShootCapsule. Weapons 2 to 5, 7 and 8 share the stopTime cooldown, while the
 * flame and the machine gun refill share nextFlameOrReload. Health, ShieldOn and Dead decide
 * whether GotHit applies damage, and SpotedZombieCount rises on spot messages and falls as enemies
 * pass or are collected.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraControlZombieRaid : MonoBehaviour
{
	/// <summary>
	/// Filled by the ShootMachineGun raycasts and handed out by GetHitInfo, so it holds the last
	/// machine gun hit until the next shot that strikes something.
	/// </summary>
	private RaycastHit hitInfo;

	private Transform cameraTransform;

	public AudioClip ShootingSound;

	public GameObject bullet;

	public GameObject Blood;

	public GameObject Fire;

	public GameObject GameContrl;

	/// <summary>
	/// Start reads elements 0 and 1 as the two muzzle positions, so the array needs at least two
	/// entries; ShootMachineGun emits from every entry.
	/// </summary>
	public ParticleEmitter[] GunShotMuzzle;

	public float speed;

	/// <summary>
	/// Lowered by GotHit and raised by health pickups and ContinuePlaying. Only the health pickup
	/// clamps it to HealthCap.
	/// </summary>
	public float Health;

	/// <summary>
	/// Set by GotHit when Health reaches 0 and cleared by ContinuePlaying. While set, it stops
	/// firing, damage and lane moves.
	/// </summary>
	private bool Dead;

	public AudioClip hitSound;

	public AudioClip DieSound;

	private float fireRate;

	private float nextFire;

	private bool LeftStep;

	/// <summary>
	/// Spotted-enemy counter: SpotZombie adds 1, SpotVehicle adds 16, PassedMe and CoinCollect take
	/// 1 without going below 0, and DisableSpotZombie zeroes it.
	/// </summary>
	private int SpotedZombieCount;

	/// <summary>
	/// Set by SpotVehicle and cleared by DisableSpotZombie. OutOfCover acts only while it is set.
	/// </summary>
	private bool SpotedZombies;

	public float smoothTime;

	private float yVelocity;

	private float newPosition;

	private Transform mytr;

	public Camera MyCamera;

	public AudioClip CameraZoominSound;

	public AudioClip CameraZoomoutSound;

	public Animator MyAnimation;

	/// <summary>
	/// Ducking state toggled by OutOfCover and mirrored into the animator's Ducking bool.
	/// </summary>
	private bool Ducking;

	/// <summary>
	/// The three ray origins are recomputed on every ShootMachineGun call from the current muzzle
	/// and body positions.
	/// </summary>
	private Vector3 muzzle1RayStart;

	private Vector3 bodyRayStart;

	private Vector3 muzzle2RayStart;

	public GameObject Shield;

	public ParticleEmitter Sparks;

	public AudioClip ShootingSoundBazoca;

	public GameObject Bazoca;

	/// <summary>
	/// Selects the branch Update takes: 1 machine gun, 2 to 4 the capsule-sweep guns, 5 grenade, 6
	/// flame, 7 rocket, 8 energy beam, matching the sounds each branch plays.
	/// </summary>
	public int Weapon;

	/// <summary>
	/// ChangeWeapon shows index val - 2 for weapons 2 to 8 and index 7 for weapon 1, so the array
	/// needs at least eight entries.
	/// </summary>
	public GameObject[] Weapons;

	public Animation RobotAnim;

	/// <summary>
	/// Lane state with three values, "Middle", "DashingLeft" and "DashingRight". MoveLeft and
	/// MoveRight move it one step toward their side.
	/// </summary>
	private string robotanimstate;

	private float fireRate2;

	private float nextFlameOrReload;

	/// <summary>
	/// Minimum time between machine gun shots. Shoot spaces nextMachineGunShot by it.
	/// </summary>
	private float machineGunShotInterval;

	/// <summary>
	/// Time before which the machine gun may not fire again. It is spaced by machineGunShotInterval, so at most
	/// one shot goes out every 0.1 s.
	/// </summary>
	private float nextMachineGunShot;

	/// <summary>
	/// Set and cleared by TriggerShoot. Update fires on every frame while it is true, so only the
	/// cooldown fields limit the shot rate.
	/// </summary>
	private bool shooting;

	/// <summary>
	/// Spawn position of the most recent bullet, grenade or rocket.
	/// </summary>
	private Vector3 BullerPos;

	private bool Dashing;

	public GameObject Explode;

	public GameObject Explode2;

	/// <summary>
	/// While true, GotHit skips damage. Update clears it once Time.time passes ShieldTimer.
	/// </summary>
	private bool ShieldOn;

	public AudioClip PickupSound;

	public AudioClip MoveSound;

	/// <summary>
	/// Cached in Start from the first two GunShotMuzzle entries, and used as bullet spawn point and
	/// ray origins.
	/// </summary>
	private Transform MuzPos01;

	private Transform MuzPos02;

	public AudioClip riflegunsnd;

	public AudioClip shotgunsnd;

	public AudioClip snipersnd;

	public AudioClip grenadesnd;

	public AudioClip energyweaponsnd;

	public AudioClip flamegunsnd;

	public GameObject Grenade;

	/// <summary>
	/// Its center, height and radius shape the capsule that ShootCapsule sweeps forward.
	/// </summary>
	private CharacterController charCtrl;

	/// <summary>
	/// Scratch state for ShootCapsule: the capsule's end points and the hits of its last sweep.
	/// </summary>
	private RaycastHit[] hits;

	private Vector3 p1;

	private Vector3 p2;

	/// <summary>
	/// Set by each weapon branch just before firing and passed with GotHit by ShootCapsule and
	/// ShootEnergy. ShootMachineGun sends a fixed 1 instead.
	/// </summary>
	private int WeaponDamage;

	private float WeaponRadius;

	public ParticleEmitter MuzzleGrenade;

	public ParticleEmitter MuzzleRifle;

	public ParticleEmitter MuzzleRocket;

	public ParticleEmitter MuzzleShotGun;

	public ParticleEmitter MuzzleSniper;

	public GameObject Flame;

	private bool FlameOn;

	/// <summary>
	/// Sweep distance for ShootCapsule. ShootEnergy uses it as the largest x offset from the player
	/// at which a target is zapped.
	/// </summary>
	private float WeaponRange;

	public LineRenderer lineRenderer;

	/// <summary>
	/// Random sideways offset of up to 0.5 on x and z, added to the beam's end point each time it
	/// is redrawn.
	/// </summary>
	private Vector3 zapNoise;

	/// <summary>
	/// Shared cooldown end time for weapons 2 to 5, 7 and 8, so switching between them does not
	/// skip a running cooldown.
	/// </summary>
	private float stopTime;

	/// <summary>
	/// Kills picks an index with Random.Range(0, 11), which for ints gives 0 to 10, so eleven clips
	/// are needed.
	/// </summary>
	public AudioClip[] DieSounds;

	private int WhichDieSound;

	/// <summary>
	/// Cooldown seconds after each shot, loaded by GetGunRates. MachineGunRate is the wait between
	/// magazine refills rather than between shots.
	/// </summary>
	private float MachineGunRate;

	private float RifleRate;

	private float ShotGunRate;

	private float SniperRate;

	private float GrenadeRate;

	private float FlameRate;

	private float RocketRate;

	private float EnergyRate;

	public ParticleSystem MyBlood;

	/// <summary>
	/// Time at which a shield started by a pickup or ContinuePlaying runs out.
	/// </summary>
	private float ShieldTimer;

	/// <summary>
	/// Set by StickPressed. While true, the firing methods leave RobotAnim alone.
	/// </summary>
	private bool StickPessed;

	/// <summary>
	/// Machine gun magazine. Start and each refill in Shoot set it to 20, and each shot takes one.
	/// </summary>
	private int MachineGunBullets;

	public GameObject Reloading;

	public GameObject OutOfAmmoLabel;

	/// <summary>
	/// Maximum health: 10 plus head and armor bonuses from Start, raised further by part pickups
	/// during play.
	/// </summary>
	private int HealthCap;

	/// <summary>
	/// Per-weapon ammo counts. Start and the matching ammo pickup set each one to the same starting
	/// amount.
	/// </summary>
	private int ShotGunBullets;

	private int RifleBullets;

	private int SniperBullets;

	private int GrenadeBullets;

	private int FlameBullets;

	private int BazokaBullets;

	private int ShockBullets;

	/// <summary>
	/// Layer filter for the machine gun raycasts and the capsule sweep.
	/// </summary>
	public LayerMask MyLayerMask;

	private AudioSource MyAudio;

	public AudioClip FoundBulletsSound;

	public AudioClip FoundBJetPackSound;

	public AudioClip EnemySpotedSound;

	public AudioClip EnergyLowSound;

	public AudioClip GameOverSound;

	public AudioClip LetsMoveSound;

	public AudioClip GotHealthSound;

	public AudioClip GotShieldSound;

	/// <summary>
	/// Makes the low-energy clip play once per drop to 4 health or below, re-armed when a later
	/// GotHit finds health above 4.
	/// </summary>
	private bool EnergyLowSoundPlayed;

	/// <summary>
	/// Earliest time the enemy-spotted clip may play again, set 5 s ahead each time it plays.
	/// </summary>
	private float SpottingTimer;

	/// <summary>
	/// Upgrade levels loaded by GetGunUpgrades. An Impact level feeds WeaponDamage as base + level
	/// * 2, and a Range level feeds range as base + level * 5.
	/// </summary>
	private float MachineGunImpact;

	private float MachineGunRange;

	private float MachineGunReload;

	private float MachineGunFireRate;

	private float RifleImpact;

	private float RifleRange;

	private float RifleReload;

	private float RifleFireRate;

	private float ShotGunImpact;

	private float ShotGunRange;

	private float ShotGunReload;

	private float ShotGunFireRate;

	private float SniperImpact;

	private float SniperRange;

	private float SniperReload;

	private float SniperFireRate;

	private float GrenadeLauncherImpact;

	private float GrenadeLauncherRange;

	private float GrenadeLauncherReload;

	private float GrenadeLauncherFireRate;

	private float FlameThrowerImpact;

	private float FlameThrowerRange;

	private float FlameThrowerReload;

	private float FlameThrowerFireRate;

	private float RocketLauncherImpact;

	private float RocketLauncherRange;

	private float RocketLauncherReload;

	private float RocketLauncherFireRate;

	private float EnergyWeaponImpact;

	private float EnergyWeaponRange;

	private float EnergyWeaponReload;

	private float EnergyWeaponFireRate;

	/// <summary>
	/// Sets starting values. machineGunShotInterval at 0.1 is what spaces machine gun shots.
	/// </summary>
	public CameraControlZombieRaid()
	{
		fireRate = 0.25f;
		smoothTime = 0.3f;
		fireRate2 = 1.8f;
		machineGunShotInterval = 0.1f;
		zapNoise = Vector3.zero;
	}

	/// <summary>
	/// Caches the player and camera transforms. MyCamera must be assigned in the inspector before
	/// this runs, because its transform is read here.
	/// </summary>
	public virtual void Awake()
	{
		mytr = transform;
		cameraTransform = MyCamera.gameObject.transform;
		// Only these three screen widths get the wider 80 degree field of view; every other width
		// keeps the camera's own setting.
		if (Screen.width == 2732 || Screen.width == 2048 || Screen.width == 1024)
		{
			MyCamera.fieldOfView = 80f;
		}
	}

	/// <summary>
	/// Fills ammo, health and lane state, then loads saved upgrades and rates before any firing
	/// path can read them.
	/// </summary>
	public virtual void Start()
	{
		bool flag = true;
		MyAudio = GetComponent<AudioSource>();
		ShotGunBullets = 40;
		RifleBullets = 35;
		SniperBullets = 20;
		GrenadeBullets = 7;
		FlameBullets = 8;
		BazokaBullets = 5;
		ShockBullets = 5;
		Dead = false;
		LeftStep = true;
		Shield.SetActive(false);
		HealthCap = 10;
		// Head and armor bonuses come from saved keys that the part pickups in OnTriggerEnter
		// write. Within each group only the highest key found counts. Example: Head02 plus Armor03
		// gives 10 + 2 + 6 = 18.
		if (PlayerPrefs.HasKey("Head03") == flag)
		{
			HealthCap += 4;
		}
		else if (PlayerPrefs.HasKey("Head02") == flag)
		{
			HealthCap += 2;
		}
		if (PlayerPrefs.HasKey("Armor03") == flag)
		{
			HealthCap += 6;
		}
		else if (PlayerPrefs.HasKey("Armor02") == flag)
		{
			HealthCap += 4;
		}
		else if (PlayerPrefs.HasKey("Armor01") == flag)
		{
			HealthCap += 2;
		}
		// Health starts full at the cap that was just computed.
		Health = HealthCap;
		Weapon = 1;
		Dashing = false;
		robotanimstate = "Middle";
		ShieldOn = false;
		// Reads elements 0 and 1, so an inspector array with fewer entries throws here.
		MuzPos01 = GunShotMuzzle[0].gameObject.transform;
		MuzPos02 = GunShotMuzzle[1].gameObject.transform;
		charCtrl = GetComponent<CharacterController>();
		MachineGunBullets = 20;
		// Upgrades and rates must be loaded before the first Update shot, since damage, range and
		// cooldowns are derived from them.
		GetGunUpgrades();
		GetGunRates();
		MyAudio.PlayOneShot(LetsMoveSound);
		if (PlayerPrefs.HasKey("CurEffectsVolume") == flag)
		{
			MyAudio.volume = PlayerPrefs.GetFloat("CurEffectsVolume");
		}
	}

	public virtual void StickPressed()
	{
		StickPessed = true;
	}

	public virtual void StickNotPressed()
	{
		StickPessed = false;
	}

	/// <summary>
	/// A true value is ignored while Dead, but a false value always clears shooting and hides the
	/// reload label, even after death.
	/// </summary>
	public virtual void TriggerShoot(bool val)
	{
		if (!Dead && val != false)
		{
			shooting = true;
		}
		else if (!val)
		{
			shooting = false;
			Reloading.SetActive(false);
		}
	}

	/// <summary>
	/// Fires one rocket when the shared cooldown has passed and ammo remains, then reports the new
	/// count to GameContrl.
	/// </summary>
	public virtual void ShootBazoca()
	{
		if (!(Time.time <= stopTime) && BazokaBullets > 0)
		{
			BazokaBullets--;
			// GameContrl receives the count left after this shot, for the ammo display.
			GameContrl.SendMessage("SetBullets", BazokaBullets);
			Reloading.SetActive(false);
			OutOfAmmoLabel.SetActive(false);
			stopTime = Time.time + RocketRate;
			MyAudio.PlayOneShot(ShootingSoundBazoca);
			// The rocket spawns at the grenade muzzle and takes the player's rotation; only the
			// rocket muzzle effect is emitted.
			BullerPos = MuzzleGrenade.transform.position;
			UnityEngine.Object.Instantiate(Bazoca, BullerPos, mytr.rotation);
			MuzzleRocket.Emit();
			// With speed 0 the crossfaded clip does not advance, so the shooting pose is held
			// instead of played through.
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		else if (!(Time.time > stopTime))
		{
			// Reached whenever the cooldown is still running, whatever the ammo count, so an empty
			// weapon shows Reloading until its cooldown ends.
			Reloading.SetActive(true);
		}
		else
		{
			// Cooldown over but no ammo left.
			OutOfAmmoLabel.SetActive(true);
		}
	}

	/// <summary>
	/// Same flow as ShootBazoca, using GrenadeRate and the grenade count. It shares stopTime with
	/// the other non-machine-gun weapons.
	/// </summary>
	public virtual void ShootGrenade()
	{
		if (!(Time.time <= stopTime) && GrenadeBullets > 0)
		{
			GrenadeBullets--;
			GameContrl.SendMessage("SetBullets", GrenadeBullets);
			Reloading.SetActive(false);
			OutOfAmmoLabel.SetActive(false);
			stopTime = Time.time + GrenadeRate;
			MyAudio.PlayOneShot(grenadesnd);
			BullerPos = MuzzleGrenade.transform.position;
			UnityEngine.Object.Instantiate(Grenade, BullerPos, mytr.rotation);
			MuzzleGrenade.Emit();
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		else if (!(Time.time > stopTime))
		{
			Reloading.SetActive(true);
		}
		else
		{
			OutOfAmmoLabel.SetActive(true);
		}
	}

	public virtual void ShootFlame()
	{
		// Flame uses nextFlameOrReload, not stopTime. Its cooldown runs separately from the other special
		// weapons but shares nextFlameOrReload with the machine gun reload.
		if (!(Time.time <= nextFlameOrReload) && FlameBullets > 0)
		{
			FlameBullets--;
			GameContrl.SendMessage("SetBullets", FlameBullets);
			Reloading.SetActive(false);
			OutOfAmmoLabel.SetActive(false);
			nextFlameOrReload = Time.time + FlameRate;
			MyAudio.PlayOneShot(flamegunsnd);
			// FlameOn makes Update sweep ShootCapsule every frame until about one second before
			// nextFlameOrReload. With FlameRate 1.4, the flame burns for about 0.4 s of each 1.4 s cycle.
			FlameOn = true;
			Flame.SetActive(true);
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		else if (!(Time.time > nextFlameOrReload))
		{
			Reloading.SetActive(true);
		}
		else
		{
			OutOfAmmoLabel.SetActive(true);
		}
	}

	/// <summary>
	/// Coroutine that Update starts on every trigger frame with Weapon 8. Only a call that finds
	/// stopTime passed and ammo left runs the sweep; the other calls just set a label.
	/// </summary>
	public virtual System.Collections.IEnumerator ShootEnergy()
	{
		if (!(Time.time <= stopTime) && ShockBullets > 0)
		{
			// stopTime is set before the first yield, so coroutines started on the next frames
			// fall through to the Reloading label.
			stopTime = Time.time + EnergyRate;
			ShockBullets--;
			GameContrl.SendMessage("SetBullets", ShockBullets);
			OutOfAmmoLabel.SetActive(false);
			Reloading.SetActive(false);
			GameObject[] gos = null;
			// Targets are found by tag in the whole scene, once for zombies and once for drones.
			gos = GameObject.FindGameObjectsWithTag("Zombie");
			MyAudio.PlayOneShot(energyweaponsnd);
			lineRenderer.enabled = true;
			if (gos.Length > 0)
			{
				int i = 0;

				while (i < gos.Length)
				{
					// Only the x difference is tested, so any target at a lower x than WeaponRange
					// past the player qualifies, including ones behind. Example: default range
					// 24.5 skips a zombie 30 units ahead on x.
					if (!(gos[i].transform.position.x - mytr.position.x > WeaponRange))
					{
						// Each zap redraws the single line from the beam origin to a point 1 unit
						// above the target, plus random noise.
						zapNoise = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f)) * 0.5f;
						lineRenderer.SetPosition(0, lineRenderer.transform.position);
						lineRenderer.SetPosition(1, gos[i].transform.position + Vector3.up * 1f + zapNoise);
						// Changes the shared material, so every renderer using it sees the
						// scrolled texture.
						lineRenderer.sharedMaterial.mainTextureOffset = new Vector2(UnityEngine.Random.value, 0f);
						// WeaponDamage was set by Update just before the coroutine started;
						// default upgrades give (int)(9 + 0.9 * 2) = 10.
						gos[i].SendMessage("GotHit", WeaponDamage);
						UnityEngine.Object.Instantiate(Blood, gos[i].transform.position, Blood.transform.rotation);
						// Each target hit adds a 0.3 s pause, so four zombies in range stretch the
						// sweep to at least 1.2 s before the drones.
						yield return new WaitForSeconds(0.3f);
					}
					i++;
				}
			}
			else
			{
				// With no zombies at all, the beam is drawn 10 units along world forward as a
				// visible miss.
				zapNoise = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f)) * 0.5f;
				lineRenderer.SetPosition(0, lineRenderer.transform.position);
				lineRenderer.SetPosition(1, lineRenderer.transform.position + Vector3.forward * 10f + zapNoise);
				lineRenderer.sharedMaterial.mainTextureOffset = new Vector2(UnityEngine.Random.value, 0f);
			}
			// Drones are zapped after all zombies, with the same range test and 0.3 s pauses, but
			// there is no miss beam when none exist.
			gos = GameObject.FindGameObjectsWithTag("Drone");
			if (gos.Length > 0)
			{
				int j = 0;

				while (j < gos.Length)
				{
					if (!(gos[j].transform.position.x - mytr.position.x > WeaponRange))
					{
						zapNoise = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f)) * 0.5f;
						lineRenderer.SetPosition(0, lineRenderer.transform.position);
						lineRenderer.SetPosition(1, gos[j].transform.position + Vector3.up * 1f + zapNoise);
						lineRenderer.sharedMaterial.mainTextureOffset = new Vector2(UnityEngine.Random.value, 0f);
						gos[j].SendMessage("GotHit", WeaponDamage);
						UnityEngine.Object.Instantiate(Blood, gos[j].transform.position, Blood.transform.rotation);
						yield return new WaitForSeconds(0.3f);
					}
					j++;
				}
			}
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
			// Keeps the last beam visible for 0.2 s before hiding the line.
			yield return new WaitForSeconds(0.2f);
			lineRenderer.enabled = false;
		}
		else if (!(Time.time > stopTime))
		{
			Reloading.SetActive(true);
		}
		else
		{
			OutOfAmmoLabel.SetActive(true);
		}
	}

	/// <summary>
	/// Fires one shot of weapon 1 to 4 if its timers and ammo allow. Weapon 1 gates on
	/// nextMachineGunShot; weapons 2 to 4 share stopTime.
	/// </summary>
	public virtual void Shoot()
	{
		if (Weapon == 1)
		{
			OutOfAmmoLabel.SetActive(false);
			// The magazine holds 20. When it empties, the next trigger frame after nextFlameOrReload
			// refills it instantly and starts a MachineGunRate wait before the refill can happen
			// again.
			if (MachineGunBullets > 0)
			{
				Reloading.SetActive(false);
				if (!(Time.time <= nextMachineGunShot))
				{
					nextMachineGunShot = Time.time + machineGunShotInterval;
					MachineGunBullets--;
					if (!StickPessed)
					{
						RobotAnim.wrapMode = WrapMode.Loop;
						RobotAnim["walk_shot_machine_gun"].speed = 0f;
						RobotAnim.CrossFade("walk_shot_machine_gun");
					}
					// With the default impact of 0.1, (int)(2 + 0.2) gives 2, replacing the value
					// Update set. ShootMachineGun itself still sends 1 with GotHit.
					WeaponDamage = (int)(2f + MachineGunImpact * 2f);
					ShootMachineGun();
				}
			}
			else if (!(Time.time <= nextFlameOrReload))
			{
				nextFlameOrReload = Time.time + MachineGunRate;
				MachineGunBullets = 20;
				if (!StickPessed)
				{
					RobotAnim.wrapMode = WrapMode.Loop;
					RobotAnim["walk_shot_machine_gun"].speed = 0f;
					RobotAnim.CrossFade("walk_shot_machine_gun");
				}
			}
			else
			{
				Reloading.SetActive(true);
			}
		}
		// The cooldown is tested before ammo, so an empty gun in cooldown shows Reloading and only
		// shows out of ammo once stopTime passes.
		if (Weapon == 2 || Weapon == 3 || Weapon == 4)
		{
			if (!(Time.time <= stopTime))
			{
				Reloading.SetActive(false);
				OutOfAmmoLabel.SetActive(false);
				if (Weapon == 2)
				{
					if (RifleBullets > 0)
					{
						RifleBullets--;
						GameContrl.SendMessage("SetBullets", RifleBullets);
						stopTime = Time.time + RifleRate;
						// Default rifle impact 0.3 gives (int)(2 + 0.6) = 2 damage.
						WeaponDamage = (int)(2f + RifleImpact * 2f);
						WeaponRadius = 0.8f;
						MyAudio.PlayOneShot(riflegunsnd);
						MuzzleRifle.Emit();
						// Default rifle range 0.3 gives 25 + 1.5 = 26.5 units of sweep.
						WeaponRange = 25f + RifleRange * 5f;
						ShootCapsule();
					}
					else
					{
						OutOfAmmoLabel.SetActive(true);
					}
				}
				else if (Weapon == 3)
				{
					if (ShotGunBullets > 0)
					{
						ShotGunBullets--;
						GameContrl.SendMessage("SetBullets", ShotGunBullets);
						stopTime = Time.time + ShotGunRate;
						// Default shotgun upgrades give (int)(3 + 0.8) = 3 damage and 27 + 2 = 29
						// units of range.
						WeaponDamage = (int)(3f + ShotGunImpact * 2f);
						WeaponRadius = 1.8f;
						MyAudio.PlayOneShot(shotgunsnd);
						MuzzleShotGun.Emit();
						WeaponRange = 27f + ShotGunRange * 5f;
						ShootCapsule();
					}
					else
					{
						OutOfAmmoLabel.SetActive(true);
					}
				}
				else if (Weapon == 4)
				{
					if (SniperBullets > 0)
					{
						SniperBullets--;
						GameContrl.SendMessage("SetBullets", SniperBullets);
						stopTime = Time.time + SniperRate;
						// Default sniper upgrades give (int)(4 + 1) = 5 damage and 30 + 3 = 33
						// units of range.
						WeaponDamage = (int)(4f + SniperImpact * 2f);
						WeaponRadius = 1.8f;
						MyAudio.PlayOneShot(snipersnd);
						MuzzleSniper.Emit();
						WeaponRange = 30f + SniperRange * 5f;
						ShootCapsule();
					}
					else
					{
						OutOfAmmoLabel.SetActive(true);
					}
				}
			}
			else
			{
				Reloading.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Sweeps the player's capsule forward and hits every collider along the way, not just the
	/// first. It serves weapons 2 to 4 per shot, and the flame on every frame while FlameOn holds.
	/// </summary>
	public virtual void ShootCapsule()
	{
		// The three branches are identical, and Weapon 6 gets no animation change here, so the
		// flame's per-frame sweeps leave RobotAnim as ShootFlame set it.
		if (Weapon == 2)
		{
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		else if (Weapon == 3)
		{
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		else if (Weapon == 4)
		{
			if (!StickPessed)
			{
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim["walk_shot_machine_gun"].speed = 0f;
				RobotAnim.CrossFade("walk_shot_machine_gun");
			}
		}
		// p1 is the bottom of the character controller's capsule and p2 its top, so the sweep has
		// the controller's own size.
		p1 = mytr.position + charCtrl.center + Vector3.up * (-charCtrl.height * 0.5f);
		p2 = p1 + Vector3.up * charCtrl.height;
		// CapsuleCastAll returns all hits within WeaponRange, so one shot can damage several
		// enemies in a row.
		hits = Physics.CapsuleCastAll(p1, p2, charCtrl.radius, mytr.forward, WeaponRange, MyLayerMask);
		int i = 0;
		while (i < hits.Length)
		{
			RaycastHit hit = hits[i];
			// Kinematic bodies are skipped. Other bodies get a unit impulse pointing away from the
			// player, applied at their own position.
			if (hit.collider.gameObject.GetComponent<Rigidbody>() && !hit.collider.gameObject.GetComponent<Rigidbody>().isKinematic)
			{
				Vector3 dir = hit.collider.gameObject.transform.position - mytr.position;
				hit.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir.normalized, hit.collider.gameObject.transform.position, ForceMode.Impulse);
			}
			// Tag decides the reaction: zombies take damage and bleed, barrels and drones take
			// damage and spark, boxes only spark.
			if (hit.collider.gameObject.tag == "Zombie" && hit.collider.gameObject.active == true)
			{
				hit.collider.gameObject.SendMessage("GotHit", WeaponDamage);
				UnityEngine.Object.Instantiate(Blood, hit.point, Blood.transform.rotation);
				// The flame also moves the single Fire object to each zombie hit, so only the last
				// one hit in a sweep keeps the fire.
				if (Weapon == 6)
				{
					Fire.transform.position = hit.point;
					Fire.SetActive(true);
				}
				// The zoom-out clip plays on every zombie hit while the spotted count is zero. At
				// 60 frames per second, that can happen on each flame frame.
				if (SpotedZombieCount <= 0)
				{
					ResetMe();
				}
			}
			else if (hit.collider.gameObject.tag == "Barrel" && hit.collider.gameObject.active == true)
			{
				hit.collider.gameObject.SendMessage("GotHit", WeaponDamage);
				Sparks.gameObject.transform.position = hit.point;
				Sparks.Emit();
			}
			else if (hit.collider.gameObject.tag == "Drone" && hit.collider.gameObject.active == true)
			{
				hit.collider.gameObject.SendMessage("GotHit", WeaponDamage);
				Sparks.gameObject.transform.position = hit.point;
				Sparks.Emit();
			}
			else if (hit.collider.gameObject.tag == "Box" && hit.collider.gameObject.active == true)
			{
				Sparks.gameObject.transform.position = hit.point;
				Sparks.Emit();
			}
			i++;
		}
	}

	/// <summary>
	/// Runs every frame while alive. It first expires the shield, then ticks the flame, then fires
	/// the selected weapon if the trigger is held.
	/// </summary>
	public virtual void Update()
	{
		if (!Dead)
		{
			// Once ShieldTimer has passed, the visual is hidden, damage is no longer blocked and
			// GameContrl is told.
			if (ShieldOn && !(Time.time <= ShieldTimer))
			{
				Shield.SetActive(false);
				ShieldOn = false;
				GameContrl.SendMessage("RemoveShield");
			}
			// The flame sweep runs before the cut-off test, so the frame that ends the flame still
			// deals one last sweep.
			if (FlameOn)
			{
				ShootCapsule();
			}
			// Ends the flame one second before nextFlameOrReload, so any FlameRate of 1 s or less gives no
			// flame frames.
			if (FlameOn && !(Time.time + 1 <= nextFlameOrReload))
			{
				FlameOn = false;
				Flame.SetActive(false);
			}
			if (shooting && !Dead)
			{
				if (Weapon == 1 || Weapon == 2 || Weapon == 3 || Weapon == 4)
				{
					if (Weapon == 1)
					{
						// Shoot reassigns WeaponDamage on every shot it fires, so this value only
						// stands on frames where no machine gun shot goes out.
						WeaponDamage = (int)(1f + MachineGunImpact);
					}
					Shoot();
				}
				else if (Weapon == 5)
				{
					ShootGrenade();
				}
				else if (Weapon == 6)
				{
					ShootFlame();
					// Set after ShootFlame because the sweeps that use them run on later frames
					// from the FlameOn check. Defaults give (int)(7 + 1.4) = 8 damage over 15 + 2
					// = 17 units.
					WeaponDamage = (int)(7f + FlameThrowerImpact * 2f);
					WeaponRadius = 2.5f;
					WeaponRange = 15f + FlameThrowerRange * 5f;
				}
				else if (Weapon == 7)
				{
					ShootBazoca();
				}
				else if (Weapon == 8)
				{
					WeaponDamage = (int)(9f + EnergyWeaponImpact * 2f);
					WeaponRange = 20f + EnergyWeaponRange * 5f;
					// A new coroutine starts on every trigger frame, and the stopTime check inside
					// keeps all but one from sweeping.
					StartCoroutine(ShootEnergy());
				}
			}
		}
	}

	/// <summary>
	/// Spawns a bullet at the first muzzle, then casts up to three forward rays for the actual hit,
	/// each reaching 20 + MachineGunRange * 5 (21.25 with the default 0.25).
	/// </summary>
	public virtual void ShootMachineGun()
	{
		BullerPos = MuzPos01.position;
		MyAudio.PlayOneShot(ShootingSound);
		UnityEngine.Object.Instantiate(bullet, BullerPos, mytr.rotation);
		for (int i = 0; i < GunShotMuzzle.Length; i++)
		{
			GunShotMuzzle[i].Emit();
		}
		muzzle1RayStart = MuzPos01.position;
		muzzle2RayStart = MuzPos02.position;
		// The body ray starts at the player offset by -1 on y, +1 on z and +0.2 on x in world
		// axes, not along the player's facing.
		bodyRayStart = mytr.position;
		bodyRayStart.y = bodyRayStart.y - 1f;
		bodyRayStart.z = bodyRayStart.z + 1f;
		bodyRayStart.x = bodyRayStart.x + 0.2f;
		// The || stops at the first ray that hits, so hitInfo comes from muzzle 1 first, then the
		// body ray, then muzzle 2.
		if (Physics.Raycast(muzzle1RayStart, mytr.forward, out hitInfo, 20f + MachineGunRange * 5f, MyLayerMask) || Physics.Raycast(bodyRayStart, mytr.forward, out hitInfo, 20f + MachineGunRange * 5f, MyLayerMask) || Physics.Raycast(muzzle2RayStart, mytr.forward, out hitInfo, 20f + MachineGunRange * 5f, MyLayerMask))
		{
			// Unlike ShootCapsule, this impulse does not check isKinematic.
			if (hitInfo.collider.gameObject.GetComponent<Rigidbody>())
			{
				Vector3 dir = hitInfo.collider.gameObject.transform.position - mytr.position;
				hitInfo.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir.normalized, hitInfo.collider.gameObject.transform.position, ForceMode.Impulse);
			}
			if (hitInfo.collider.gameObject.tag == "Zombie" && hitInfo.collider.gameObject.active == true)
			{
				// The machine gun always deals 1 damage per hit, whatever WeaponDamage holds.
				hitInfo.collider.gameObject.SendMessage("GotHit", 1);
				UnityEngine.Object.Instantiate(Blood, hitInfo.point, Blood.transform.rotation);
				if (SpotedZombieCount <= 0)
				{
					ResetMe();
				}
			}
			else if (hitInfo.collider.gameObject.tag == "Barrel" && hitInfo.collider.gameObject.active == true)
			{
				hitInfo.collider.gameObject.SendMessage("GotHit", 1);
				Sparks.gameObject.transform.position = hitInfo.point;
				Sparks.Emit();
			}
			else if (hitInfo.collider.gameObject.tag == "Drone" && hitInfo.collider.gameObject.active == true)
			{
				hitInfo.collider.gameObject.SendMessage("GotHit", 1);
				Sparks.gameObject.transform.position = hitInfo.point;
				Sparks.Emit();
			}
			else if (hitInfo.collider.gameObject.tag == "Box" && hitInfo.collider.gameObject.active == true)
			{
				Sparks.gameObject.transform.position = hitInfo.point;
				Sparks.Emit();
			}
		}
	}

	/// <summary>
	/// Tells GameContrl about the kill and plays one of the eleven die clips at random.
	/// </summary>
	public virtual void Kills()
	{
		GameContrl.SendMessage("SmashedSuspect");
		WhichDieSound = UnityEngine.Random.Range(0, 11);
		MyAudio.PlayOneShot(DieSounds[WhichDieSound]);
	}

	public virtual void KillsHeli()
	{
		GameContrl.SendMessage("SmashedSuspect");
	}

	/// <summary>
	/// Called when an enemy passes. The global count drops by 1, and the local count drops without
	/// going below 0; at 0 the zoom-out clip plays.
	/// </summary>
	public virtual void PassedMe()
	{
		GameContrl.SendMessage("ZombieCount", -1);
		if (SpotedZombieCount >= 1)
		{
			SpotedZombieCount--;
		}
		if (SpotedZombieCount <= 0)
		{
			ResetMe();
		}
	}

	/// <summary>
	/// Forwards the coin value, then does the same count bookkeeping as PassedMe.
	/// </summary>
	public virtual void CoinCollect(int val)
	{
		GameContrl.SendMessage("CoinCollect", val);
		GameContrl.SendMessage("ZombieCount", -1);
		if (SpotedZombieCount >= 1)
		{
			SpotedZombieCount--;
		}
		if (SpotedZombieCount <= 0)
		{
			ResetMe();
		}
	}

	/// <summary>
	/// Only plays the zoom-out clip, and does not change any counters.
	/// </summary>
	public virtual void ResetMe()
	{
		MyAudio.PlayOneShot(CameraZoomoutSound);
	}

	/// <summary>
	/// Returns the hit stored by the last ShootMachineGun ray that struck something.
	/// </summary>
	public virtual RaycastHit GetHitInfo()
	{
		return hitInfo;
	}

	/// <summary>
	/// Applies damage unless shielded or already dead. The low-health and death checks below run
	/// even when the damage was skipped.
	/// </summary>
	public virtual void GotHit(int val)
	{
		// GameContrl receives the positive damage amount, not the new health.
		if (!ShieldOn && !Dead)
		{
			MyAudio.PlayOneShot(hitSound);
			Health -= val;
			GameContrl.SendMessage("ChangeHealth", val);
			MyBlood.gameObject.SetActive(true);
			MyBlood.Play();
		}
		// The clip plays once when health first reaches 4 or less. Healing re-arms it only at the
		// next GotHit call, where the check below sees health above 4.
		if (!(Health > 4f) && !EnergyLowSoundPlayed)
		{
			MyAudio.PlayOneShot(EnergyLowSound);
			EnergyLowSoundPlayed = true;
		}
		if (!(Health <= 4f) && EnergyLowSoundPlayed)
		{
			EnergyLowSoundPlayed = false;
		}
		GameObject[] drones;
		GameObject[] zombies;
		// Dead is set inside this block, so a second hit at or below 0 health cannot run the death
		// sequence again.
		if (!(Health > 0f) && !Dead)
		{
			MyAudio.PlayOneShot(DieSound);
			Dead = true;
			UnityEngine.Object.Instantiate(Explode, mytr.position, Explode.transform.rotation);
			MyAnimation.SetBool("Dead", true);
			RobotAnim.wrapMode = WrapMode.Loop;
			Flame.SetActive(false);
			RobotAnim["death_01"].speed = 2f;
			RobotAnim.Play("death_01");
			MyCamera.GetComponent<AudioSource>().Stop();
			drones = null;
			// Every drone and zombie in the scene gets GameOver, and objects without that method
			// are skipped silently.
			drones = GameObject.FindGameObjectsWithTag("Drone");
			if (drones.Length > 0)
			{
				int i = 0;

				while (i < drones.Length)
				{
					drones[i].gameObject.SendMessage("GameOver", SendMessageOptions.DontRequireReceiver);
					i++;
				}
			}
			zombies = null;
			zombies = GameObject.FindGameObjectsWithTag("Zombie");
			if (zombies.Length > 0)
			{
				int j = 0;

				while (j < zombies.Length)
				{
					zombies[j].gameObject.SendMessage("GameOver", SendMessageOptions.DontRequireReceiver);
					j++;
				}
			}
			// The continue panel decides what comes next, either ContinuePlaying or
			// CancelContinue.
			GameContrl.SendMessage("ShowContinuePanel");
		}
	}

	/// <summary>
	/// Revives the player at full HealthCap, restarts the camera's audio and resumes every enemy.
	/// </summary>
	public virtual void ContinuePlaying()
	{
		Dead = false;
		Health = HealthCap;
		MyCamera.GetComponent<AudioSource>().Play();
		GameObject[] zombies = null;
		zombies = GameObject.FindGameObjectsWithTag("Zombie");
		GameObject[] drones;
		if (zombies.Length > 0)
		{
			int i = 0;

			while (i < zombies.Length)
			{
				// Zombies get Continue with the default SendMessage option, which needs a
				// receiver. Drones below are sent it with DontRequireReceiver.
				zombies[i].gameObject.SendMessage("Continue");
				i++;
			}
		}
		drones = null;
		drones = GameObject.FindGameObjectsWithTag("Drone");
		if (drones.Length > 0)
		{
			int j = 0;

			while (j < drones.Length)
			{
				drones[j].gameObject.SendMessage("Continue", SendMessageOptions.DontRequireReceiver);
				j++;
			}
		}
		// Five seconds without damage after reviving. The Shield object is not shown, but Update
		// still hides it and sends RemoveShield when the time runs out.
		ShieldOn = true;
		ShieldTimer = Time.time + 5f;
	}

	public virtual void CancelContinue()
	{
		MyAudio.PlayOneShot(GameOverSound);
	}

	/// <summary>
	/// Switches the active weapon model and pushes that weapon's ammo count to GameContrl. It only
	/// ever hides the out-of-ammo label, never shows it.
	/// </summary>
	public virtual void ChangeWeapon(int val)
	{
		Weapon = val;
		if (val == 1)
		{
			for (int i = 0; i < Weapons.Length; i++)
			{
				Weapons[i].SetActive(false);
			}
			// Weapon 1 uses the model at index 7, and the display is sent 100 rather than the
			// magazine count.
			Weapons[7].SetActive(true);
			GameContrl.SendMessage("SetBullets", 100);
			OutOfAmmoLabel.SetActive(false);
		}
		else
		{
			for (int j = 0; j < Weapons.Length; j++)
			{
				// Weapons 2 to 8 map to model indexes 0 to 6. Example: val 5 shows Weapons[3] and
				// hides the rest.
				if (val - 2 == j)
				{
					Weapons[j].SetActive(true);
				}
				else
				{
					Weapons[j].SetActive(false);
				}
			}
			if (val == 2)
			{
				GameContrl.SendMessage("SetBullets", RifleBullets);
				if (RifleBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 3)
			{
				GameContrl.SendMessage("SetBullets", ShotGunBullets);
				if (ShotGunBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 4)
			{
				GameContrl.SendMessage("SetBullets", SniperBullets);
				if (SniperBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 5)
			{
				GameContrl.SendMessage("SetBullets", GrenadeBullets);
				if (GrenadeBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 6)
			{
				GameContrl.SendMessage("SetBullets", FlameBullets);
				if (FlameBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 7)
			{
				GameContrl.SendMessage("SetBullets", BazokaBullets);
				if (BazokaBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
			else if (val == 8)
			{
				GameContrl.SendMessage("SetBullets", ShockBullets);
				if (ShockBullets > 0)
				{
					OutOfAmmoLabel.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Reacts to whatever enters the trigger by the entering object's layer. Most branches destroy
	/// that object and then apply its effect.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().gameObject.layer == 10)
		{
			// Destroy takes effect at the end of the frame, so reading the object's position on
			// the next line still works.
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			UnityEngine.Object.Instantiate(Explode2, other.GetComponent<Collider>().gameObject.transform.position, Explode2.transform.rotation);
			GotHit(2);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 12)
		{
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			GameContrl.SendMessage("CoinCollect", 1);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 11)
		{
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			// The integer half of HealthCap is added. Example: cap 15 adds 7, and the result is
			// clamped to the cap.
			Health += HealthCap / 2;
			if (!(Health <= HealthCap))
			{
				Health = HealthCap;
			}
			// GameContrl is sent the full half even when the clamp above cut the real gain.
			GameContrl.SendMessage("IncreaseHealth", HealthCap / 2);
			MyAudio.PlayOneShot(GotHealthSound);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 13)
		{
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			Shield.SetActive(true);
			ShieldOn = true;
			MyAudio.PlayOneShot(GotShieldSound);
			// A ten second shield that also shows the Shield object.
			ShieldTimer = Time.time + 10f;
			GameContrl.SendMessage("GotShield");
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 15)
		{
			// This object is sent Open and is not destroyed, so it can trigger again.
			other.GetComponent<Collider>().gameObject.SendMessage("Open");
			GameContrl.SendMessage("StartGateTimerNow");
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 14)
		{
			// This layer damages without destroying the other object, so each new entry costs 2
			// health.
			GotHit(2);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 18)
		{
			// Saving the key makes Start add this bonus in later runs. HealthCap rises now, but
			// Health does not, so the new room is only filled by healing.
			PlayerPrefs.SetInt("Head02", 0);
			GameContrl.SendMessage("FoundHead02");
			// Start counts only the best head key, so picking up Head02 and then Head03 gives +6
			// in this run but +4 after a restart.
			HealthCap += 2;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 19)
		{
			PlayerPrefs.SetInt("Head03", 0);
			GameContrl.SendMessage("FoundHead03");
			HealthCap += 4;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 20)
		{
			PlayerPrefs.SetInt("Armor01", 0);
			GameContrl.SendMessage("FoundArmor01");
			HealthCap += 2;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 21)
		{
			PlayerPrefs.SetInt("Armor02", 0);
			GameContrl.SendMessage("FoundArmor02");
			HealthCap += 4;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 22)
		{
			PlayerPrefs.SetInt("Armor03", 0);
			GameContrl.SendMessage("FoundArmor03");
			HealthCap += 6;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 24)
		{
			// Ammo pickups reset the count to its starting amount rather than adding to it, and
			// update the display only if that weapon is selected.
			RifleBullets = 35;
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			MyAudio.PlayOneShot(FoundBulletsSound);
			if (Weapon == 2)
			{
				GameContrl.SendMessage("SetBullets", RifleBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 23)
		{
			ShotGunBullets = 40;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 3)
			{
				GameContrl.SendMessage("SetBullets", ShotGunBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 25)
		{
			SniperBullets = 20;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 4)
			{
				GameContrl.SendMessage("SetBullets", SniperBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 26)
		{
			GrenadeBullets = 7;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 5)
			{
				GameContrl.SendMessage("SetBullets", GrenadeBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 27)
		{
			FlameBullets = 8;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 6)
			{
				GameContrl.SendMessage("SetBullets", FlameBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 28)
		{
			BazokaBullets = 5;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 7)
			{
				GameContrl.SendMessage("SetBullets", BazokaBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 29)
		{
			ShockBullets = 5;
			MyAudio.PlayOneShot(FoundBulletsSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			if (Weapon == 8)
			{
				GameContrl.SendMessage("SetBullets", ShockBullets);
			}
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 30)
		{
			MyAudio.PlayOneShot(FoundBJetPackSound);
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			GameContrl.SendMessage("FoundJetPack");
			// A five second damage block with no Shield visual, which Update ends the same way as
			// other shields.
			ShieldOn = true;
			ShieldTimer = Time.time + 5f;
		}
		else if (other.GetComponent<Collider>().gameObject.layer == 31)
		{
			UnityEngine.Object.Destroy(other.GetComponent<Collider>().gameObject);
			UnityEngine.Object.Instantiate(Explode2, other.GetComponent<Collider>().gameObject.transform.position, Explode2.transform.rotation);
			GotHit(1);
		}
	}

	/// <summary>
	/// Counts one more spotted zombie and plays the alert only when the audio source is idle and 5
	/// s have passed since the last alert.
	/// </summary>
	public virtual void SpotZombie()
	{
		SpotedZombieCount++;
		GameContrl.SendMessage("ZombieCount", 1);
		MyAnimation.SetInteger("ZombieCount", SpotedZombieCount);
		MonoBehaviour.print("Spotted Zombie Cur Count is " + SpotedZombieCount);
		if (!MyAudio.isPlaying && !(Time.time <= SpottingTimer))
		{
			MyAudio.PlayOneShot(EnemySpotedSound);
			SpottingTimer = Time.time + 5f;
		}
	}

	/// <summary>
	/// Coroutine that adds 16 to the spotted count, zooms the camera onto val, ducks the player and
	/// then sends FocusOut to the camera after one second.
	/// </summary>
	public virtual System.Collections.IEnumerator SpotVehicle(Vector3 val)
	{
		SpotedZombieCount += 16;
		GameContrl.SendMessage("ZombieCount", 16);
		MyAudio.PlayOneShot(CameraZoominSound);
		MyAnimation.SetBool("SpotedZombies", true);
		SpotedZombies = true;
		MyCamera.gameObject.SendMessage("SpotZombie", val);
		MonoBehaviour.print("Spotted Vehicle Cur Count is " + SpotedZombieCount);
		MyAnimation.SetBool("Ducking", true);
		Ducking = true;
		GameContrl.SendMessage("Cover", true);
		// Only the Shield visual is shown; ShieldOn stays unchanged, so GotHit still applies
		// damage and Update does not hide it.
		Shield.SetActive(true);
		MyAnimation.SetInteger("ZombieCount", SpotedZombieCount);
		yield return new WaitForSeconds(1f);
		// The camera object receives FocusOut one second after SpotZombie.
		MyCamera.gameObject.SendMessage("FocusOut");
	}

	/// <summary>
	/// Clears the spotted state locally without telling GameContrl or the animator.
	/// </summary>
	public virtual void DisableSpotZombie()
	{
		SpotedZombieCount = 0;
		SpotedZombies = false;
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	/// <summary>
	/// Moves one lane step left: from the right lane back to the middle, or from the middle to the
	/// left lane; from the left lane nothing happens. It changes state and plays the jump clip
	/// without moving the transform.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveLeft()
	{
		if (!Dead)
		{
			RobotAnim["jump"].speed = 2f;
			RobotAnim.wrapMode = WrapMode.Loop;
			// From the right lane the state returns to Middle; from the middle it becomes
			// DashingLeft.
			if (robotanimstate == "DashingRight")
			{
				MyAudio.PlayOneShot(MoveSound);
				Dashing = true;
				RobotAnim.Play("jump");
				robotanimstate = "Middle";
				// Dashing stays true until 1.2 s before the end of the jump clip's length.
				yield return new WaitForSeconds(RobotAnim["jump"].length - 1.2f);
				Dashing = false;
			}
			else if (robotanimstate == "Middle")
			{
				MyAudio.PlayOneShot(MoveSound);
				Dashing = true;
				RobotAnim.wrapMode = WrapMode.Loop;
				RobotAnim.Play("jump");
				robotanimstate = "DashingLeft";
				yield return new WaitForSeconds(RobotAnim["jump"].length - 1.2f);
				Dashing = false;
			}
		}
	}

	/// <summary>
	/// Mirror of MoveLeft: left lane to middle, or middle to right lane, and nothing from the right
	/// lane.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveRight()
	{
		if (!Dead)
		{
			RobotAnim["jump"].speed = 2f;
			RobotAnim.wrapMode = WrapMode.Loop;
			if (robotanimstate == "DashingLeft")
			{
				MyAudio.PlayOneShot(MoveSound);
				Dashing = true;
				RobotAnim.Play("jump");
				robotanimstate = "Middle";
				yield return new WaitForSeconds(RobotAnim["jump"].length - 1.2f);
				Dashing = false;
			}
			else if (robotanimstate == "Middle")
			{
				MyAudio.PlayOneShot(MoveSound);
				Dashing = true;
				RobotAnim.Play("jump");
				robotanimstate = "DashingRight";
				yield return new WaitForSeconds(RobotAnim["jump"].length - 1.2f);
				Dashing = false;
			}
		}
	}

	/// <summary>
	/// Toggles ducking only while vehicle-spotted enemies remain, and tells GameContrl which cover
	/// label to show.
	/// </summary>
	public virtual void OutOfCover()
	{
		if (Ducking && SpotedZombies && SpotedZombieCount > 0)
		{
			MyAnimation.SetBool("Ducking", false);
			Ducking = false;
			GameContrl.SendMessage("CoverLableChange", true);
		}
		else if (SpotedZombies && SpotedZombieCount > 0)
		{
			MyAnimation.SetBool("Ducking", true);
			Ducking = true;
			GameContrl.SendMessage("CoverLableChange", false);
		}
	}

	/// <summary>
	/// Loads each weapon's cooldown from saved settings, falling back to a built-in default when a
	/// key is absent, and logs each value.
	/// </summary>
	public virtual void GetGunRates()
	{
		MachineGunRate = !PlayerPrefs.HasKey("MachineGunRate") ? 2.5f : PlayerPrefs.GetFloat("MachineGunRate");
		MonoBehaviour.print("MachineGunRate " + MachineGunRate);
		RifleRate = !PlayerPrefs.HasKey("RifleRate") ? 2.2f : PlayerPrefs.GetFloat("RifleRate");
		MonoBehaviour.print("RifleRate " + RifleRate);
		ShotGunRate = !PlayerPrefs.HasKey("ShotGunRate") ? 2f : PlayerPrefs.GetFloat("ShotGunRate");
		MonoBehaviour.print("ShotGunRate " + ShotGunRate);
		SniperRate = !PlayerPrefs.HasKey("SniperRate") ? 1.8f : PlayerPrefs.GetFloat("SniperRate");
		MonoBehaviour.print("SniperRate " + SniperRate);
		GrenadeRate = !PlayerPrefs.HasKey("GrenadeRate") ? 2f : PlayerPrefs.GetFloat("GrenadeRate");
		MonoBehaviour.print("GrenadeRate " + GrenadeRate);
		FlameRate = !PlayerPrefs.HasKey("FlameRate") ? 1.4f : PlayerPrefs.GetFloat("FlameRate");
		MonoBehaviour.print("FlameRate " + FlameRate);
		RocketRate = !PlayerPrefs.HasKey("RocketRate") ? 2f : PlayerPrefs.GetFloat("RocketRate");
		MonoBehaviour.print("RocketRate " + RocketRate);
		EnergyRate = !PlayerPrefs.HasKey("EnergyRate") ? 2.5f : PlayerPrefs.GetFloat("EnergyRate");
		MonoBehaviour.print("EnergyRate " + EnergyRate);
	}

	/// <summary>
	/// Loads each weapon's upgrade levels from saved settings, with a per-key default when absent.
	/// Impact and Range levels feed the damage and range formulas in the firing code.
	/// </summary>
	public virtual void GetGunUpgrades()
	{
		MachineGunImpact = !PlayerPrefs.HasKey("MachineGunImpact") ? 0.1f : PlayerPrefs.GetFloat("MachineGunImpact");
		MachineGunRange = !PlayerPrefs.HasKey("MachineGunRange") ? 0.25f : PlayerPrefs.GetFloat("MachineGunRange");
		MachineGunReload = !PlayerPrefs.HasKey("MachineGunReload") ? 0.5f : PlayerPrefs.GetFloat("MachineGunReload");
		MachineGunFireRate = !PlayerPrefs.HasKey("MachineGunFireRate") ? 0.7f : PlayerPrefs.GetFloat("MachineGunFireRate");
		RifleImpact = !PlayerPrefs.HasKey("RifleImpact") ? 0.3f : PlayerPrefs.GetFloat("RifleImpact");
		RifleRange = !PlayerPrefs.HasKey("RifleRange") ? 0.3f : PlayerPrefs.GetFloat("RifleRange");
		RifleReload = !PlayerPrefs.HasKey("RifleReload") ? 0.4f : PlayerPrefs.GetFloat("RifleReload");
		RifleFireRate = !PlayerPrefs.HasKey("RifleFireRate") ? 0.4f : PlayerPrefs.GetFloat("RifleFireRate");
		ShotGunImpact = !PlayerPrefs.HasKey("ShotGunImpact") ? 0.4f : PlayerPrefs.GetFloat("ShotGunImpact");
		ShotGunRange = !PlayerPrefs.HasKey("ShotGunRange") ? 0.4f : PlayerPrefs.GetFloat("ShotGunRange");
		ShotGunReload = !PlayerPrefs.HasKey("ShotGunReload") ? 0.5f : PlayerPrefs.GetFloat("ShotGunReload");
		ShotGunFireRate = !PlayerPrefs.HasKey("ShotGunFireRate") ? 0.5f : PlayerPrefs.GetFloat("ShotGunFireRate");
		SniperImpact = !PlayerPrefs.HasKey("SniperImpact") ? 0.5f : PlayerPrefs.GetFloat("SniperImpact");
		SniperRange = !PlayerPrefs.HasKey("SniperRange") ? 0.6f : PlayerPrefs.GetFloat("SniperRange");
		SniperReload = !PlayerPrefs.HasKey("SniperReload") ? 0.3f : PlayerPrefs.GetFloat("SniperReload");
		SniperFireRate = !PlayerPrefs.HasKey("SniperFireRate") ? 0.2f : PlayerPrefs.GetFloat("SniperFireRate");
		GrenadeLauncherImpact = !PlayerPrefs.HasKey("GrenadeLauncherImpact") ? 0.6f : PlayerPrefs.GetFloat("GrenadeLauncherImpact");
		GrenadeLauncherRange = !PlayerPrefs.HasKey("GrenadeLauncherRange") ? 0.3f : PlayerPrefs.GetFloat("GrenadeLauncherRange");
		GrenadeLauncherReload = !PlayerPrefs.HasKey("GrenadeLauncherReload") ? 0.6f : PlayerPrefs.GetFloat("GrenadeLauncherReload");
		GrenadeLauncherFireRate = !PlayerPrefs.HasKey("GrenadeLauncherFireRate") ? 0.1f : PlayerPrefs.GetFloat("GrenadeLauncherFireRate");
		FlameThrowerImpact = !PlayerPrefs.HasKey("FlameThrowerImpact") ? 0.7f : PlayerPrefs.GetFloat("FlameThrowerImpact");
		FlameThrowerRange = !PlayerPrefs.HasKey("FlameThrowerRange") ? 0.4f : PlayerPrefs.GetFloat("FlameThrowerRange");
		FlameThrowerReload = !PlayerPrefs.HasKey("FlameThrowerReload") ? 0.5f : PlayerPrefs.GetFloat("FlameThrowerReload");
		FlameThrowerFireRate = !PlayerPrefs.HasKey("FlameThrowerFireRate") ? 0.2f : PlayerPrefs.GetFloat("FlameThrowerFireRate");
		RocketLauncherImpact = !PlayerPrefs.HasKey("RocketLauncherImpact") ? 0.8f : PlayerPrefs.GetFloat("RocketLauncherImpact");
		RocketLauncherRange = !PlayerPrefs.HasKey("RocketLauncherRange") ? 0.8f : PlayerPrefs.GetFloat("RocketLauncherRange");
		RocketLauncherReload = !PlayerPrefs.HasKey("RocketLauncherReload") ? 0.6f : PlayerPrefs.GetFloat("RocketLauncherReload");
		RocketLauncherFireRate = !PlayerPrefs.HasKey("RocketLauncherFireRate") ? 0.3f : PlayerPrefs.GetFloat("RocketLauncherFireRate");
		EnergyWeaponImpact = !PlayerPrefs.HasKey("EnergyWeaponImpact") ? 0.9f : PlayerPrefs.GetFloat("EnergyWeaponImpact");
		EnergyWeaponRange = !PlayerPrefs.HasKey("EnergyWeaponRange") ? 0.9f : PlayerPrefs.GetFloat("EnergyWeaponRange");
		EnergyWeaponReload = !PlayerPrefs.HasKey("EnergyWeaponReload") ? 0.6f : PlayerPrefs.GetFloat("EnergyWeaponReload");
		EnergyWeaponFireRate = !PlayerPrefs.HasKey("EnergyWeaponFireRate") ? 0.5f : PlayerPrefs.GetFloat("EnergyWeaponFireRate");
	}
}
