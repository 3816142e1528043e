/*
 * Drives one enemy soldier. Each frame while it is not Dead, it sends its NavMeshAgent toward the
 * Player. Within 30 units it raises a one-time spotted alert, then attacks on a timer whose
 * interval, range and effect depend on the exact Bazoca string. Damage against the player and
 * scoring go out through SendMessage (GotHit, CoinCollect, Kills, PassedMe). GotHit, GameOver, Die
 * and Respawn are this object's own entry points, and they share the Dead flag that gates all
 * chasing and shooting.
 */
using UnityEngine;
using System.Collections;

public class SoldierControlZRaidWithNavMesh : MonoBehaviour
{
	public GameObject myRagDoll;
	public int Health;
	/// <summary>
	/// Once true, Update stops setting the destination and skips every attack branch. GotHit,
	/// GameOver and Die set it; only Respawn clears it.
	/// </summary>
	bool Dead;					
	Transform Tr;
	public Transform Player;
	Vector3 PlayerPosNoY;
	/// <summary>
	/// Seconds until the next shot after the current one. Start rolls it in [1,2), and each shot
	/// rerolls it for its weapon.
	/// </summary>
	float fireRate = 3f;
	float dist;				
	float nextFire;
	public ParticleEmitter GunShotMuzzle;
	/// <summary>
	/// False on the first timer expiry, so that pass only arms nextFire and skips the attack. The
	/// first real shot comes one fireRate later.
	/// </summary>
	bool CanShoot;
	public AudioClip ShotSound;
	public GameObject bullet;
	private Vector3 bullerPos;
	bool gotSpoted;
	public ParticleEmitter myWarnning;
	public AudioClip WarningSound;
	public AudioClip DieSound;
	/// <summary>
	/// Weapon selector matched by exact string. A value that matches no branch leaves shootrange at
	/// 0, so the soldier never attacks.
	/// </summary>
	public string Bazoca;
	public GameObject MyWeapon;
	public GameObject ExtraItem01;
	public GameObject ExtraItem02;
	public GameObject JetPackFire;
	public Animation MyAnimation;

	int animRoll;
	string whichAnim;
	int shootrange;
	Vector3 zapNoise = Vector3.zero;
	public float smoothTime = 0.3f;
	/// <summary>
	/// Only set for the hitscan weapons. A hit needs dist below this as well as below shootrange: a
	/// Sniper at dist 25 still spawns its bullet but sends no GotHit.
	/// </summary>
	float DamageRange;
	public AudioClip RocketSound;
	public AudioClip GrenadeSound;
	public int EarnCoinValue;
	public LineRenderer lineRenderer;
	float stopTime;

	public int DamageValue;
	public ParticleEmitter GunShotMuzzle02;
	float yVelocity;
	float newPosition;
	float movetopos;
	bool TurnLeft;
	bool TurnRight;
	float NewRotation;
	float yVelocity2;
	/// <summary>
	/// Damage threshold. Health counts up from 0 toward it.
	/// </summary>
	public int MyHealth;

	NavMeshAgent MyNavAgent;


	void Awake ()
	{
		// Needs a GameObject tagged Player to exist when this object wakes.
		Player = GameObject.FindWithTag ("Player").GetComponent<Transform> ();
	}

	void Start ()
	{
		Tr = transform;
		MyNavAgent = Tr.GetComponent<NavMeshAgent> ();
		Health = 0;
		fireRate = Random.Range (1f, 2f);
		MyAnimation = GetComponent<Animation> ();
		// Random.Range with ints excludes the max, so animRoll is 0..9: idle_01 4/10, idle_02 3/10,
		// idle_03 3/10.
		animRoll = Random.Range (0, 10);
		if (animRoll <= 3) {
			whichAnim = "idle_01";
		} else if (animRoll <= 6) {
			whichAnim = "idle_02";
		} else {

			whichAnim = "idle_03";
		}
		// Jetpack types start in the slow Flying loop, MiniMarine starts running, and all others
		// loop the rolled idle.
		if (Bazoca != "JetPackPistol" && Bazoca != "JetPack2Pistols" && Bazoca != "MiniMarine") {
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation [whichAnim].speed = 1;
			MyAnimation.Play (whichAnim);
		} else if (Bazoca == "MiniMarine") {
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation ["run"].speed = 1;
			MyAnimation.Play ("run");
		} else {
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation ["Flying"].speed = 0.2f;
			MyAnimation.Play ("Flying");
		}
		// Attack radius per weapon. Spotting happens at 30 regardless, so a ShotGun soldier alerts
		// at 30 but fires only inside 20.
		if (Bazoca == "ShotGun") {
			shootrange = 20;
		} else if (Bazoca == "Bazoca") {
			shootrange = 22;
		} else if (Bazoca == "Grenade") {
			shootrange = 25;
		} else if (Bazoca == "Flame") {
			shootrange = 30;
			DamageRange = 15f;
		} else if (Bazoca == "Energy") {
			shootrange = 32;
			DamageRange = 18f;
		} else if (Bazoca == "Rifle") {
			shootrange = 32;
			DamageRange = 20f;
		} else if (Bazoca == "Sniper") {
			shootrange = 32;
			DamageRange = 21f;
		} else if (Bazoca == "JetPackPistol") {
			shootrange = 32;
			DamageRange = 23f;
		} else if (Bazoca == "JetPack2Pistols") {
			shootrange = 32;
			DamageRange = 24f;
		} else if (Bazoca == "MiniMarine") {
			shootrange = 5;
		}
		// The int roll is 0..9, so -3.9 comes up 6 times in 10 and 3.9 comes up 4 times in 10.
		movetopos = Random.Range (0, 10);
		if (movetopos <= 5) {
			movetopos = -3.9f;
		} else {

			movetopos = 3.9f;
		}
	}

	void Update ()
	{
		if (!Dead) {
			MyNavAgent.SetDestination (Player.position);
		}
		// This local shadows the field of the same name.
		float dist = Vector3.Distance (Player.position, Tr.position);
		PlayerPosNoY = Player.position;
		PlayerPosNoY.y = 0;
		if (dist < 30 && !Dead) {
			// Runs only once per soldier, because gotSpoted is never reset. It alerts the player,
			// starts the warning particles, retags the object "Zombie" and plays the warning
			// sound.
			if (!gotSpoted) {
				gotSpoted = true;
				Player.gameObject.SendMessage ("SpotZombie");
				myWarnning.emit = true;
				Tr.gameObject.tag = "Zombie";
				GetComponent<AudioSource> ().PlayOneShot (WarningSound);
			}
			if (Time.time > nextFire && dist < shootrange) {
				// The wait just scheduled uses the fireRate rolled at the previous shot; the roll
				// below sets the wait after the next shot.
				nextFire = Time.time + fireRate;
				if (Bazoca == "Bazoca") {
					// An int and a float argument pick the float overload, so the result lies in
					// [2,3.5).
					fireRate = Random.Range (2, 3.5f);
				} else if (Bazoca == "ShotGun") {
					fireRate = Random.Range (1f, 2f);
				} else if (Bazoca == "Grenade") {
					fireRate = Random.Range (2f, 3f);
				} else if (Bazoca == "Flame") {
					fireRate = Random.Range (1f, 2f);
				} else if (Bazoca == "Energy") {
					fireRate = Random.Range (2, 3.5f);
				} else if (Bazoca == "Rifle") {
					fireRate = Random.Range (2f, 3f);
				} else if (Bazoca == "Sniper") {
					fireRate = Random.Range (3, 3.5f);
				} else if (Bazoca == "JetPackPistol") {
					fireRate = Random.Range (1, 2f);
				} else if (Bazoca == "JetPack2Pistols") {
					fireRate = Random.Range (1, 1.5f);
				} else if (Bazoca == "MiniMarine") {
					fireRate = Random.Range (2, 3f);
				}
				if (CanShoot == true) {
					MyAnimation.wrapMode = WrapMode.Once;
					if (Bazoca == "Bazoca") {
						MyAnimation ["shot_rocket _launcher"].speed = 1;
						MyAnimation.Play ("shot_rocket _launcher");
						GetComponent<AudioSource> ().PlayOneShot (RocketSound);
						GunShotMuzzle.Emit ();
					} else if (Bazoca == "ShotGun") {
						MyAnimation ["shot_shotgun"].speed = 2;
						MyAnimation.Play ("shot_shotgun");
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						GunShotMuzzle.Emit ();
					} else if (Bazoca == "Grenade") {
						MyAnimation ["shot_grenade_launcher"].speed = 3;
						MyAnimation.Play ("shot_grenade_launcher");
						GetComponent<AudioSource> ().PlayOneShot (GrenadeSound);
						GunShotMuzzle.Emit ();
					}
					// The spawn point is 1.5 above the feet. For rockets and grenades it is then
					// pulled 1.5 along world -Z, not along the soldier's facing.
					bullerPos = Tr.position;
					bullerPos += Vector3.up * 1.5f;
					Vector3 direction = Player.position - Tr.position;
					if (Bazoca == "Bazoca" || Bazoca == "Grenade") {
						bullerPos -= Vector3.forward * 1.5f;
					}
					// Lowers the aim so the projectile's rotation tilts downward.
					direction.y -= 2;
					// Flame, Energy and MiniMarine deal damage only through the direct GotHit
					// branches below.
					if (Bazoca != "Flame" && Bazoca != "Energy" && Bazoca != "MiniMarine") {
						Instantiate (bullet, bullerPos, Quaternion.LookRotation (direction));
					}
					if (Bazoca == "ShotGun") {
						// The shotgun damages directly on every shot within its 20-unit range, in
						// addition to spawning its projectile.
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "Flame" && dist < DamageRange) {
						MyAnimation ["shot_flamethrower"].speed = 1;
						MyAnimation.Play ("shot_flamethrower");
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "Energy" && dist < DamageRange) {
						lineRenderer.enabled = true;
						// The beam stays visible for 0.2 s; the Energy block at the end of Update
						// draws it and then hides it.
						stopTime = Time.time + 0.2f;
						// Random endpoint offset of up to 0.5 on x and z, so consecutive zaps land
						// at different spots.
						zapNoise = new Vector3 (Random.Range (-1.0f, 1.0f), 0, Random.Range (-1.0f, 1.0f)) * 0.5f;

						MyAnimation ["shot_Energy_weapon"].speed = 1;
						MyAnimation.Play ("shot_Energy_weapon");
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "Rifle" && dist < DamageRange) {
						MyAnimation ["shot_rifle"].speed = 3;
						MyAnimation.Play ("shot_rifle");
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						GunShotMuzzle.Emit ();
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "Sniper" && dist < DamageRange) {
						MyAnimation ["shot_sniper"].speed = 3;
						MyAnimation.Play ("shot_sniper");
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						GunShotMuzzle.Emit ();
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "JetPackPistol" && dist < DamageRange && dist > 0) {
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						GunShotMuzzle.Emit ();
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "JetPack2Pistols" && dist < DamageRange && dist > 0) {
						GetComponent<AudioSource> ().PlayOneShot (ShotSound);
						GunShotMuzzle.Emit ();
						GunShotMuzzle02.Emit ();
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
					if (Bazoca == "MiniMarine" && dist <= shootrange) {
						animRoll = Random.Range (0, 10);
						Player.gameObject.SendMessage ("GotHit", DamageValue);
					}
				}

				CanShoot = true;
			}
			if (Bazoca == "JetPackPistol" || Bazoca == "JetPack2Pistols") {
				MyAnimation.wrapMode = WrapMode.Loop;
				MyAnimation ["Flying"].speed = 0.2f;
				MyAnimation.Play ("Flying");
				// Targets of ±3.9 against thresholds of ±3.8 flip movetopos only after x passes
				// the edge, not back and forth every frame.
				if (Tr.position.x >= 3.8f) {
					movetopos = -3.9f;
				} else if (Tr.position.x <= -3.8f) {
					movetopos = 3.9f;
				}
			}
			if (Bazoca == "MiniMarine" && !Dead) {
				// With shootrange 5, this reduces to dist > 5. The MiniMarine runs while farther
				// away and kicks when closer.
				if (dist > shootrange && dist > 5) {
					MyAnimation.wrapMode = WrapMode.Loop;
					MyAnimation ["run"].speed = 1f;
					MyAnimation.Play ("run");
				} else if (dist > 0) {
					MyAnimation.wrapMode = WrapMode.Once;
					whichAnim = "action1_kick";
					MyAnimation [whichAnim].speed = 1;
					MyAnimation.Play (whichAnim);
				} else {
					MyAnimation.Stop ();
				}
			}
			if (Bazoca == "Energy") {
				if (Time.time < stopTime) {
					lineRenderer.SetPosition (0, lineRenderer.transform.position);
					lineRenderer.SetPosition (1, Player.position + zapNoise);
					// A random texture offset each frame makes the beam flicker.
					lineRenderer.sharedMaterial.mainTextureOffset = new Vector2 (Random.value, 0);
				} else {
					lineRenderer.enabled = false;
				}
			}
		}
		
	}

	IEnumerator WaitForSecond ()
	{
		yield return new WaitForSeconds (1);
	}

	void GotHit (int val)
	{

		// Damage accumulates. With MyHealth 100, hits of 40, 40 and 30 kill on the third (110 ≥
		// 100).
		Health += val;
		// The Dead check stops a second hit from paying coins or spawning a ragdoll twice.
		if (Health >= MyHealth && !Dead) {
			Dead = true;
			GameObject Body = Instantiate (myRagDoll, Tr.position, Tr.rotation) as GameObject;
			Health = 0;
			GetComponent<AudioSource> ().PlayOneShot (DieSound);
			Player.SendMessage ("CoinCollect", EarnCoinValue);
			Player.SendMessage ("Kills");
			// The ragdoll is removed after 10 s, and deactivating the soldier halts its Update.
			Destroy (Body.gameObject, 10f);
			this.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Setting Dead stops chasing and shooting. animRoll is 0..14: idle_01 6/15, idle_02 5/15, idle_03
	/// 4/15.
	/// </summary>
	void GameOver ()
	{
		Dead = true;
		animRoll = Random.Range (0, 15);
		if (animRoll <= 5) {
			whichAnim = "idle_01";
		} else if (animRoll <= 10) {
			whichAnim = "idle_02";
		} else {
			whichAnim = "idle_03";
		}
		if (Bazoca != "JetPackPistol" && Bazoca != "JetPack2Pistols" && Bazoca != "MiniMarine") {
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation [whichAnim].speed = 1;
			MyAnimation.Play (whichAnim);
		} else if (Bazoca == "MiniMarine") {
			// With animRoll 0..14: 0–3 emoution-1, 4–6 emoution-2, 7–9 emoution-3, 10–12
			// emoution-4, 13–14 dance. This overwrites the idle choice made above.
			if (animRoll <= 3) {
				whichAnim = "emoution-1";
				TurnLeft = true;
			} else if (animRoll <= 6) {
				whichAnim = "emoution-2";
				TurnLeft = true;
			} else if (animRoll <= 9) {
				whichAnim = "emoution-3";
				TurnLeft = true;
			} else if (animRoll <= 12) {
				whichAnim = "emoution-4";
				TurnLeft = true;
			} else {
				whichAnim = "dance";
				TurnRight = true;
			}
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation [whichAnim].speed = 0.5f;
			MyAnimation.Play (whichAnim);
		} else {
			MyAnimation.wrapMode = WrapMode.Loop;
			MyAnimation ["Flying"].speed = 0.2f;
			MyAnimation.Play ("Flying");

		}
	}

	/// <summary>
	/// Leaves without a ragdoll or coins and reports PassedMe instead of a kill.
	/// </summary>
	void Die ()
	{
		Dead = true;
		Player.SendMessage ("PassedMe");
		Health = 0;
		print ("Sent PassedMe to Player");
		this.gameObject.SetActive (false);

	}

	/// <summary>
	/// Only clears Dead. Health, gotSpoted and CanShoot keep their values, and the object is not
	/// reactivated here.
	/// </summary>
	void Respawn ()
	{
		Dead = false;

	}
}
