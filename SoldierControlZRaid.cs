/*
 * Runs one enemy soldier. It aims at the object tagged Player, attacks on a randomized cooldown,
 * strafes or runs toward the player, and disappears either when its accumulated damage reaches
 * MyHealth or when the player gets past it along z. The integer Bazoca picks the weapon behaviour:
 * range, cooldown table, animation, when a projectile spawns and how a hit is judged. Update
 * starts each attack. Coroutines then wait a fraction of the current clip length, emit muzzle
 * effects, spawn delayed projectiles, and count a hit when the player's x has barely changed since
 * the attack began. All traffic with the player and GameController goes through SendMessage.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Expects an AudioSource and an Animation component on the same object, and the Animation must
/// hold every clip name used below.
/// </summary>
public class SoldierControlZRaid : MonoBehaviour
{
    /// <summary>
    /// Instantiated at the soldier's pose on death and destroyed ten seconds later.
    /// </summary>
    public GameObject    myRagDoll;
  /// <summary>
  /// Damage taken so far, counting up from zero, not remaining health. Start, Die and Respawn reset
  /// it to 0, and GotHit compares it against MyHealth.
  /// </summary>
  public int          Health;
     /// <summary>
     /// Gates attacking, movement and every delayed hit check. GotHit, Die and GameOver set it,
     /// while Continue and Respawn clear it.
     /// </summary>
     bool            Dead;
 Transform            Tr;
 public Transform     Player;
 Vector3     PlayerPosNoY;
       float         dist;
       /// <summary>
       /// Time.time after which the next attack may begin.
       /// </summary>
       float     nextFire;
       /// <summary>
       /// Cooldown added to nextFire when an attack starts. The cooldown tables roll a new value
       /// right after it is used, so each roll times the following attack. For example, an attack
       /// at t=10 sets nextFire to 13 with the initial 3, then rolls the wait that comes after
       /// that.
       /// </summary>
       float     fireRate = 3f;
public ParticleEmitter     GunShotMuzzle;
        /// <summary>
        /// Stays false until the cooldown first expires in range. On that pass only Bazoca 11 and
        /// 12 actually strike, and every other weapon just arms its timer.
        /// </summary>
        bool     CanShoot;
public  AudioClip     ShotSound;
public GameObject     bullet;
     /// <summary>
     /// Muzzle position captured when an attack starts. Update reuses it for the Bazoca 1 bullet in
     /// the same frame.
     /// </summary>
     Vector3     bullerPos;
        /// <summary>
        /// Makes the SpotZombie message, warning emission and warning sound happen once per life of
        /// this component.
        /// </summary>
        bool     gotSpoted;
public ParticleEmitter     myWarnning;
public  AudioClip     WarningSound;
public  AudioClip     DieSound;
/// <summary>
/// Also handled below are 1, 3, 4, 6, 8, 9, 10, 11 and 12. Any other value leaves shootrange at 0,
/// so the attack branch never passes its dist &lt; shootrange test.
/// </summary>
public         int     Bazoca;//2 sawed of shotgun  7 rocket launcher  5 grenade lauincher
public   GameObject     MyWeapon;

 public GameObject     ExtraItem01; // flame weapon tanks
public GameObject     ExtraItem02;

          public GameObject JetPackFire; //jetback charachter jet engine
public       Animation     MyAnimation;
 int animRoll;
   string     whichAnim;
  /// <summary>
  /// Attack distance rolled in Start. Random.Range with int arguments excludes the maximum, so (32,
  /// 41) gives 32 to 40.
  /// </summary>
  int     shootrange;
  /// <summary>
  /// Tighter limit for weapons 3, 4, 6, 8, 9 and 10. Their animation and damage path runs only when
  /// dist is below it, although the cooldown still runs out to shootrange.
  /// </summary>
  float   DamageRange; 
  public AudioClip RocketSound;
 public AudioClip GrenadeSound;
public  int     EarnCoinValue;


public LineRenderer lineRenderer;
/// <summary>
/// The zap beam stays visible until this time, 0.2 s after each zap.
/// </summary>
float stopTime;
 public int DamageValue;
public ParticleEmitter     GunShotMuzzle02;

              /// <summary>
              /// Random x/z offset of up to ±0.5 that is added to the zap beam's end point for the
              /// duration of one zap.
              /// </summary>
              Vector3 zapNoise = Vector3.zero;
 public float smoothTime = 0.3F;
          /// <summary>
          /// SmoothDamp velocity carried between frames. It also serves as the walk clip speed, so
          /// the strafe animation speed follows the sideways speed.
          /// </summary>
          float xVelocity = 0.0F;

    float newPosition;
    /// <summary>
    /// Target x for strafing. After Start it only ever holds the literals 3.9f or -3.9f, which is
    /// why the exact float comparisons below hold.
    /// </summary>
    float movetopos; // i use this rather then making separate trunks to move left or right
    bool  TurnLeft;
    bool  TurnRight;

     float NewRotation;
     float yVelocity2 = 0.0F;
 /// <summary>
 /// Damage threshold. Death happens when Health reaches or passes this value.
 /// </summary>
 public int MyHealth;
   /// <summary>
   /// Drop prefabs indexed 0 to 9. Every drop uses the rotation of Pickups[0].
   /// </summary>
   public   GameObject[]  Pickups;
   /// <summary>
   /// Time before which Bazoca 1, 11 and 12 will not start running again. Each of their attacks
   /// sets it one second ahead.
   /// </summary>
   float    MiniMarineRestTime;     
   public GameObject MyFire; //when zombies shootes over heated barrel start on fire

              /// <summary>
              /// Unlock flags filled in Start from the presence of the PlayerPrefs keys Truck02 to
              /// Truck08. They decide which weapon pickups may drop.
              /// </summary>
              bool HaveRifle;
              bool HaveShotGun;
              bool HaveSniper;
              bool HaveGrenade;
              bool HaveFlame;
              bool HaveBazoka;
              bool HaveShock;

                AudioSource MyAudio;
                  RaycastHit hit;

        CharacterController charCtrl;
   Vector3 p1; Vector3 p2;
     /// <summary>
     /// True when the forward raycast hits something in MyLayerMask within shootrange, which stops
     /// running toward the player.
     /// </summary>
     bool CantMove; 
  public LayerMask MyLayerMask; 
          /// <summary>
          /// Set when most attacks start and cleared by WaitForDamage, WaitForKick, WaitForAxe,
          /// WaitForhammer and WaitForDamage2. While true, the sideways strafing block is skipped.
          /// </summary>
          bool ShootingNow; 
  /// <summary>
  /// Moved to two units along world z ahead of the player and activated after a flame attack.
  /// </summary>
  public GameObject FlameFire;   //hit player
      /// <summary>
      /// Player x at the moment an attack starts. The hit coroutines compare it with CurPlayerXPos
      /// after their delay, so a sideways move beyond the tolerance counts as a dodge.
      /// </summary>
      float    PrevPlayerXPos;
      float    CurPlayerXPos;
 /// <summary>
 /// Only the first true flag among IamMarine, IamMiniMarine and IamTrooper picks the kill message.
 /// IamMiniMarine and IamTrooper also pick the run speed.
 /// </summary>
 public bool IamMiniMarine;
 public bool IamMarine;
 public bool IamTrooper;
 public GameObject GameController;
 /// <summary>
 /// Saved difficulty 1, 2 or 3. When the key is absent it stays 0, no hardness branch applies,
 /// fireRate keeps its previous value, and the running units do not translate.
 /// </summary>
 int GameHardness;

         void Awake()
         {
         // The cached player transform feeds every distance, aim and hit check in this class.
         Player = GameObject.FindWithTag ("Player").GetComponent<Transform> ();
        charCtrl = GetComponent<CharacterController> ();
       


        // GameHardness is read in Awake so it is set before Start and the first Update use it.
        if (PlayerPrefs.HasKey ("GameHardness")) {
 
                GameHardness= PlayerPrefs.GetInt ("GameHardness");
        }

        
         }

        void Start()
        {
        
                      
		// Cached transform used for all movement and aiming.
		Tr = transform;
 
		 
      
		MyAudio = GetComponent<AudioSource>();
 
                if (PlayerPrefs.HasKey ("CurEffectsVolume")) {

                        // The saved effects volume applies to every sound this soldier plays
                        // through MyAudio.
                        MyAudio.volume = PlayerPrefs.GetFloat ("CurEffectsVolume");
                }
 
               	Health = 0;

            
		MyAnimation = GetComponent<Animation>();
		 
				// Random.Range(0, 10) gives 0 to 9. Values 0 to 3 pick idle_01, 4 to 6 idle_02 and
				// 7 to 9 idle_03, for example a roll of 5 gives idle_02.
				animRoll= Random.Range(0, 10);//for some idle rabdomnes sake
						if(animRoll<=3)
						{
						whichAnim="idle_01";
						}else
						if (animRoll<=6)
						{
						whichAnim="idle_02";
						}else
						if(animRoll>6)
						{
						whichAnim="idle_03";
						}

        // Bazoca 9 and 10 get a slow idle_03 and Bazoca 1 starts running. All other weapons loop
        // the randomly chosen idle.
        if (Bazoca != 9 && Bazoca != 10 && Bazoca != 1) {		
					//if not mini marine play idle
						MyAnimation.wrapMode = WrapMode.Loop;
						MyAnimation[whichAnim].speed =1;
						MyAnimation.CrossFade(whichAnim);
                } else
                        if (Bazoca == 1) {

                                MyAnimation.wrapMode = WrapMode.Loop;
                                MyAnimation["run"].speed = 1;
                                MyAnimation.CrossFade("run");

                        } else
                                {
                                //if mini marine play slow idle
				MyAnimation.wrapMode = WrapMode.Loop;
				MyAnimation["idle_03"].speed =0.2f;
				MyAnimation.CrossFade("idle_03");
			}

            // Only the existence of each key matters here. The stored value is never read.
            if (PlayerPrefs.HasKey("Truck02")) {
                
                HaveRifle = true;

            }

            if (PlayerPrefs.HasKey("Truck03")) {
                HaveShotGun = true;
            }

            if (PlayerPrefs.HasKey("Truck04")) {
                HaveSniper = true;
            }

            if (PlayerPrefs.HasKey("Truck05")) {
                HaveGrenade = true;
            }

            if (PlayerPrefs.HasKey("Truck06")) {
                
                HaveFlame = true;

            }

            if (PlayerPrefs.HasKey("Truck07")) {
                HaveBazoka = true;
            }

            if (PlayerPrefs.HasKey("Truck08")) {
                HaveShock = true;
            }

            // Per-weapon attack range and, where used, DamageRange. For example, a rifle (3) may
            // roll shootrange 30 with DamageRange 20, so between 20 and 30 its cooldown fires a
            // bullet but plays no shot animation.
            if (Bazoca == 2) {
                        shootrange = Random.Range(32, 41);
                } else
                        if (Bazoca == 7) {
                                shootrange = Random.Range(37, 45);
                        } else
                                if (Bazoca == 5) {
                                        shootrange = Random.Range(21, 28);
                                } else
                                        if (Bazoca == 6) {
                                                shootrange = Random.Range(28, 35);
                                                DamageRange = 15f;
                                        } else
                                                if (Bazoca == 8) {
                                                        shootrange = Random.Range(37, 45);
                                                        DamageRange = 18f;
                                                } else
                                                        if (Bazoca == 3) {

                                                                shootrange = Random.Range(28, 37);
                                                                DamageRange = 20f;
                                                        } else
                                                                if (Bazoca == 4) {

                                                                        shootrange = Random.Range(32, 40);
                                                                        DamageRange = 21f;
                                                                } else
                                                                        if (Bazoca == 9) {//pistol1
                                                                     
                                                                                shootrange = Random.Range(17, 25);
                                                                                DamageRange = 23f;
                                                                        } else
                                                                                if (Bazoca == 10) {//pistol2

                                                                                        shootrange = Random.Range(18, 25);
                                                                                        DamageRange = 24f;
                                                                                } else
                                                                                        if (Bazoca == 1) {
                                                                                                shootrange = Random.Range(5, 11);
                                                                                        } else
                                                if ((Bazoca == 11)||(Bazoca == 12)) {
                                                        // Axe and hammer strike only within 5 units. They
                                                        // close that distance by running in the block
                                                        // further down.
                                                        shootrange = 5;
                                                        DamageRange = 40f;
                                                }


		    // An int roll stored in a float. Rolls 0 to 5 (six in ten) start the strafe toward
		    // -3.9, and 6 to 9 toward 3.9.
		    movetopos = Random.Range(0, 10); //  this will make either  move left  or right
				 if (movetopos <= 5) {
						movetopos = -3.9f;
				} else {
						movetopos = 3.9f;
				}
		 
	}

	/// <summary>
	/// Per frame the soldier checks whether the player has passed it, measures distance, faces the
	/// player, and then, only while engaged, handles attacks, strafing, running and the zap beam.
	/// </summary>
	void Update()
	{

        // Bazoca 1 gets ten units of slack before counting as passed, the others five. With the
        // player at z 100 and this soldier at 94, 100 - 5 = 95 > 94, so it dies.
        if (Bazoca != 1) {
            if ((Player.position.z - 5f > Tr.position.z) && !Dead) {
                Die();
            }
        } else {

            if ((Player.position.z - 10f > Tr.position.z) && !Dead) {
                Die();
            }

        }
 
        // Full 3D distance. Aiming below uses a copy of the player position with the height
        // dropped.
        dist = Vector3.Distance (Player.position, Tr.position);
		
        PlayerPosNoY = Player.position;
		PlayerPosNoY.y = 0;


		

	if(Bazoca!=1&& !Dead )
	{
		// Bazoca 1 is excluded here and turns toward the player in its own branches instead.
		Tr.LookAt(PlayerPosNoY); // aim if not min marine
	}

	// Engaged when alive and within 28 units. Bazoca 1, 11 and 12 count as engaged at any distance
	// while alive, so they keep approaching.
	if( (dist<28&&!Dead)||((Bazoca==1&&!Dead))  ||  ((Bazoca==11&&!Dead)) ||  ((Bazoca==12&&!Dead)) )
	{

		if(!gotSpoted)
		{
		gotSpoted=true;
		Player.gameObject.SendMessage("SpotZombie");
		myWarnning.emit=true;
        MyAudio.PlayOneShot(WarningSound);
		}
 



		if (Time.time > nextFire&&dist<shootrange) {
                        // The current fireRate is applied before the tables below replace it, so
                        // each roll sets the wait after the next attack.
                        nextFire = Time.time + fireRate;

                         // Cooldown ranges by difficulty: 2 is medium, 1 slowest and 3 fastest.
                         // For the sniper (4), difficulty 1 gives 4 to 5.5 s, 2 gives 3 to 4.5 s
                         // and 3 gives 2 to 3.5 s.
                         if (GameHardness== 2) {
                                
                                 if (Bazoca == 7) {
                                        fireRate = Random.Range(2f, 4.5f);
                                } else
                                        if (Bazoca == 2) {
                                                fireRate = Random.Range(2f, 4.5f);
                                        } else
                                                if (Bazoca == 5) {
                                                        fireRate = Random.Range(2f, 4f);
                                                } else
                                                        if (Bazoca == 6) {
                                                                fireRate = Random.Range(2.5f, 4f);

                                                        } else
                                                                if (Bazoca == 8) {
                                                                        fireRate = Random.Range(2f, 4.5f);
                                                                } else
                                                                        if (Bazoca == 3) {
                                                                                fireRate = Random.Range(2f, 4f);
                                                                        } else
                                                                                if (Bazoca == 4) {
                                                                                        fireRate = Random.Range(3f, 4.5f);
                                                                                } else
                                                                                        if (Bazoca == 9) {
                                                                                                fireRate = Random.Range(2f, 4.5f);
                                                                                        } else
                                                                                                if (Bazoca == 10) {
                                                                                                        fireRate = Random.Range(2f, 4.5f);
                                                                                                } else
                                                                                                        if ((Bazoca == 11)|| (Bazoca == 12)) {
                                                                                                                fireRate = Random.Range(2f, 4.5f);

                                                                                                        }

                                
                         } else 
                                 if (GameHardness == 1) {//Normal hit

                                         if (Bazoca == 7) {
                                                 fireRate = Random.Range(3f, 4.5f);
                                         } else
                                                 if (Bazoca == 2) {
                                                         fireRate = Random.Range(3f, 4.5f);
                                                 } else
                                                         if (Bazoca == 5) {
                                                                 fireRate = Random.Range(3f, 4f);
                                                         } else
                                                                 if (Bazoca == 6) {
                                                                         fireRate = Random.Range(3.5f, 4.5f);

                                                                 } else
                                                                         if (Bazoca == 8) {
                                                                                 fireRate = Random.Range(3f, 4.5f);
                                                                         } else
                                                                                 if (Bazoca == 3) {
                                                                                         fireRate = Random.Range(3f, 4f);
                                                                                 } else
                                                                                         if (Bazoca == 4) {
                                                                                                 fireRate = Random.Range(4f, 5.5f);
                                                                                         } else
                                                                                                 if (Bazoca == 9) {
                                                                                                         fireRate = Random.Range(3f, 4.5f);
                                                                                                 } else
                                                                                                         if (Bazoca == 10) {
                                                                                                                 fireRate = Random.Range(2f, 4.5f);
                                                                                                         } else
                                                                                                                 if ((Bazoca == 11)|| (Bazoca == 12)) {
                                                                                                                         fireRate = Random.Range(3f, 4.5f);

                                                                                                                 }
                                                                  } else 
                                 if (GameHardness == 3) {
                                         //Hard hit
                                         if (Bazoca == 7) {
                                                 fireRate = Random.Range(1f, 3.5f);
                                         } else
                                                 if (Bazoca == 2) {
                                                         fireRate = Random.Range(1f, 3.5f);
                                                 } else
                                                         if (Bazoca == 5) {
                                                                 fireRate = Random.Range(1f, 3f);
                                                         } else
                                                                 if (Bazoca == 6) {
                                                                         fireRate = Random.Range(1.5f, 3f);

                                                                 } else
                                                                         if (Bazoca == 8) {
                                                                                 fireRate = Random.Range(1f, 3.5f);
                                                                         } else
                                                                                 if (Bazoca == 3) {
                                                                                         fireRate = Random.Range(1f, 3f);
                                                                                 } else
                                                                                         if (Bazoca == 4) {
                                                                                                 fireRate = Random.Range(2f, 3.5f);
                                                                                         } else
                                                                                                 if (Bazoca == 9) {
                                                                                                         fireRate = Random.Range(1f, 3.5f);
                                                                                                 } else
                                                                                                         if (Bazoca == 10) {
                                                                                                                 fireRate = Random.Range(1f, 3.5f);
                                                                                                         } else
                                                                                                                 if ((Bazoca == 11)|| (Bazoca == 12)) {
                                                                                                                         fireRate = Random.Range(1f, 3.5f);

                                                                                                                 }
                                 }
            
		// Skipped on the first expiry for weapons other than 11 and 12, because CanShoot is only
		// set at the end of that pass.
		if(CanShoot||(Bazoca==11)||(Bazoca==12))
		{
                        MyAnimation.wrapMode=WrapMode.Once;
				PrevPlayerXPos=Player.position.x;//for prooving if dodged or not
				// Rocket, shotgun and grenade animate at any distance inside shootrange. The
				// rocket and grenade projectiles come later from WaitForMuzzle, and the shotgun
				// bullet spawns just below.
				if (Bazoca == 7) {
                                        whichAnim = "shot_rocket _launcher";
                                        MyAnimation["shot_rocket _launcher"].speed = 1;
                                        MyAnimation.CrossFade("shot_rocket _launcher");
                                        MyAudio.PlayOneShot(RocketSound);
					StartCoroutine (WaitForMuzzle ());
                                      ShootingNow=true;

				} else
						if (Bazoca == 2) {
                                                        whichAnim = "shot_shotgun";
                                                        MyAnimation["shot_shotgun"].speed = 2;
                                                        MyAnimation.CrossFade("shot_shotgun");
                                                        MyAudio.PlayOneShot(ShotSound);
							StartCoroutine (WaitForMuzzle ());
							StartCoroutine (WaitForDamage ());

                                      ShootingNow=true;
						} else
								if (Bazoca == 5) {
                                                                whichAnim = "shot_grenade_launcher";
                                                                MyAnimation["shot_grenade_launcher"].speed = 3;
                                                                MyAnimation.CrossFade("shot_grenade_launcher");
                                                                MyAudio.PlayOneShot(GrenadeSound);
									StartCoroutine (WaitForMuzzle ());
                                      ShootingNow=true;
								}
 
	
				// The projectile origin is the muzzle effect's transform, aimed along the line to
				// the player's current position.
				bullerPos = GunShotMuzzle.transform.position;
			Vector3 relativePos = Player.position - bullerPos;
				// Immediate bullets spawn only for Bazoca 2, 3, 4, 9 and 10. This happens before,
				// and independently of, the DamageRange checks below.
				if (Bazoca != 6 && Bazoca != 8 && Bazoca != 1 && Bazoca != 5 && Bazoca != 7 && Bazoca != 11 &&  Bazoca != 12) {
						Instantiate (bullet, bullerPos, Quaternion.LookRotation (relativePos));

				}
				
				// The flamethrower deals damage through WaitForDamage, which checks whether the
				// player's x stayed within 0.5.
				if (Bazoca == 6 && dist < DamageRange) { //flame thrower special effect
						MyFire.SetActive (true);	
                                      
                                        whichAnim="shot_flamethrower";
                                        MyAnimation["shot_flamethrower"].speed=1;
                                        MyAnimation.CrossFade("shot_flamethrower");
			
					StartCoroutine(WaitForDamage());
                                            ShootingNow=true;

				}

				if (Bazoca == 8 && dist < DamageRange) { //zap gun
						lineRenderer.enabled = true; //draws line renderer and zaping effect
						// The beam lasts 0.2 s, and the zap block at the end of Update draws it
						// until then.
						stopTime = Time.time + 0.2f;

						zapNoise = new Vector3 (Random.Range (-1f, 1f), 0, Random.Range (-1f, 1f)) * 0.5f;
                                       
                                        whichAnim="shot_Energy_weapon";
                                        MyAnimation["shot_Energy_weapon"].speed=1;
                                        MyAnimation.CrossFade("shot_Energy_weapon");
                                       MyAudio.PlayOneShot(ShotSound);
                                             
					StartCoroutine(WaitForDamage());
                                      ShootingNow=true;
				}

				if (Bazoca == 3 && dist < DamageRange) {//rifle
                                        
                                        whichAnim="shot_rifle";
                                        MyAnimation["shot_rifle"].speed=3;
                                        MyAnimation.CrossFade("shot_rifle");
                                       MyAudio.PlayOneShot(ShotSound);
					StartCoroutine (WaitForMuzzle ());

					StartCoroutine (WaitForDamage ());
                                      ShootingNow=true;
				}
				if (Bazoca == 4 && dist < DamageRange) {//sniper
                                        
                                        whichAnim="shot_sniper";
                                        MyAnimation["shot_sniper"].speed=3;
                                        MyAnimation.CrossFade("shot_sniper");
                                       MyAudio.PlayOneShot(ShotSound);
					StartCoroutine (WaitForMuzzle ());
                                     
				StartCoroutine(WaitForDamage());
                                      ShootingNow=true;
				}
				// The pistols do not set ShootingNow. They strafe in their own block, which
				// ignores it.
				if (Bazoca == 9 && dist < DamageRange&&dist>0) { //pistol1
                                        
                                        whichAnim="action_left_pistol";
                                        MyAnimation["action_left_pistol"].speed=3;
                                        MyAnimation.CrossFade("action_left_pistol");
                                       MyAudio.PlayOneShot(ShotSound);
					StartCoroutine (WaitForMuzzle ());

					StartCoroutine (WaitForDamage ());

				}
				if (Bazoca == 10 && dist < DamageRange&&dist>0) {//pistol2
                                        
                                        whichAnim="action_2x-pistol";
                                        MyAnimation["action_2x-pistol"].speed=3;
                                        MyAnimation.CrossFade("action_2x-pistol");
                                       MyAudio.PlayOneShot(ShotSound);
					StartCoroutine (WaitForMuzzle ());
					// The second muzzle coroutine later starts another WaitForDamage, so the
					// double pistol runs three delayed checks per attack.
					StartCoroutine(WaitForMuzzle2());





					StartCoroutine(WaitForDamage());
					StartCoroutine(WaitForDamage2());

				}

				if (Bazoca == 1 && dist <= shootrange) { //punch or rifle or shotgun
 

					 // Int Random.Range excludes the maximum, so these cooldowns are fixed at 2, 3
					 // and 1 seconds for difficulties 2, 1 and 3.
					 if (GameHardness == 2) {
						fireRate = Random.Range (2, 3);
					} else
						if (GameHardness == 1) {
							fireRate = Random.Range (3, 4);
						} else
								if (GameHardness == 3) {
									fireRate = Random.Range (1, 2);
								}

					//punch
						if (dist < 3) {

								Tr.LookAt (PlayerPosNoY); 
                                        MyAnimation.wrapMode=WrapMode.Once;
                                        whichAnim="action1_kick";
                                                MyAnimation[whichAnim].speed=1;
                                        
                                        MyAnimation.CrossFade(whichAnim);
                                        // Running resumes only after this one-second pause.
                                        MiniMarineRestTime=Time.time+1;
								StartCoroutine(WaitForKick());

						}
                
						else
                                                //shotgun or rifle
						{ Tr.LookAt (PlayerPosNoY);
                                     MyAnimation.wrapMode=WrapMode.Once;
							whichAnim="shoot_stand";
                            // Bazoca 1 is excluded from the generic bullet spawn above, so its
                            // shot is created here.
                            Instantiate (bullet, bullerPos, Quaternion.LookRotation (relativePos));
                                    StartCoroutine (WaitForMuzzle ());
                            MyAudio.PlayOneShot(ShotSound);
                                       MyAnimation[whichAnim].speed=1;
                                      MyAnimation.CrossFade(whichAnim);
                        MiniMarineRestTime=Time.time+1;
						    StartCoroutine (WaitForDamage ());
						
						}
				}

			// The axe hit is judged in WaitForAxe with a generous 2-unit dodge tolerance.
			if (Bazoca == 11 && dist <= shootrange) { //axe
				
			Tr.LookAt (PlayerPosNoY); 
                        MyAnimation.wrapMode=WrapMode.Once;
                        whichAnim="action_axe";
                        MyAudio.PlayOneShot(ShotSound);
                        MyAnimation[whichAnim].speed=1;
						MyAnimation.CrossFade(whichAnim);
						MiniMarineRestTime=Time.time+1;
				StartCoroutine(WaitForAxe());
				}

			// The hammer hit is judged in WaitForhammer after a longer delay, with a 1-unit
			// tolerance.
			if (Bazoca == 12 && dist <= shootrange) { //hammer
					
				Tr.LookAt (PlayerPosNoY); 
                        MyAnimation.wrapMode=WrapMode.Once;
                        whichAnim="action_hammer";
                        MyAudio.PlayOneShot(ShotSound);
                        MyAnimation[whichAnim].speed=1;
						MyAnimation.CrossFade(whichAnim);
						MiniMarineRestTime=Time.time+1;
					StartCoroutine(WaitForhammer());
				}
		}

                        // Set after the first cooldown expiry, so later expiries take the attack
                        // branch.
                        CanShoot=true;

		}

	// Sideways strafing applies to weapons 2 to 8 and only while no attack is pending. The walk
	// clip chosen follows the current target side.
	if(!ShootingNow&&Bazoca!=1&&Bazoca!=9&&Bazoca!=10&&Bazoca!=11&&Bazoca!=12  ) //move to random positions
	{
		if(movetopos==3.9f)
		{
			whichAnim="walk_left45";
				MyAnimation.wrapMode = WrapMode.Loop;
				// Moving toward +3.9 makes xVelocity positive. Moving toward -3.9 makes it
				// negative, which is why the right-walk clip negates it.
				MyAnimation[whichAnim].speed =xVelocity;
				MyAnimation.CrossFade(whichAnim);
				
			
		} else {
			whichAnim="walk_right45";
				MyAnimation.wrapMode = WrapMode.Loop;
				MyAnimation[whichAnim].speed =-xVelocity;
				MyAnimation.CrossFade(whichAnim);
	}
			// Flips the target at ±3.8, before SmoothDamp's slow approach reaches ±3.9, so the
			// soldier bounces between the edges. For example, x 3.81 with target 3.9 switches the
			// target to -3.9.
			if(Tr.position.x>=3.8f && movetopos==3.9f){
				movetopos = -3.9f;

			} else 
					if(Tr.position.x<=-3.8f && movetopos==-3.9f){
							movetopos = 3.9f;
					}
			// smoothTime 0.3 sets how quickly x eases toward ±3.9. xVelocity carries the velocity
			// between frames.
			newPosition = Mathf.SmoothDamp(Tr.position.x, movetopos, ref xVelocity, smoothTime);
            Tr.position = new Vector3(newPosition, Tr.position.y, Tr.position.z);

			// Turns off the flamethrower barrel fire once the soldier is back to strafing.
			if(Bazoca==6){
			MyFire.SetActive(false);
			}
	}

// The pistol marines bounce between the edges without a walk clip and keep moving even during
// attacks.
if ((Bazoca==9||Bazoca==10)){//mini marine slow move left to right

	if(Tr.position.x>=3.8f){
				movetopos = -3.9f;

			} else 
					if(Tr.position.x<=-3.8f){
							movetopos = 3.9f;
					}
			newPosition = Mathf.SmoothDamp(Tr.position.x, movetopos, ref xVelocity, smoothTime);
            Tr.position = new Vector3(newPosition, Tr.position.y, Tr.position.z);

	}

			// Bazoca 1, 11 and 12 close in on the player by running forward along their facing.
			if((Bazoca==1)||(Bazoca==11)||(Bazoca==12) ){ // mini marine rest

				if(!Dead)
				{
						Tr.LookAt(PlayerPosNoY); 
									CantMove=false;
                                       
                                       // Any hit in MyLayerMask within shootrange straight ahead
                                       // blocks running for this frame.
                                       if (Physics.Raycast(Tr.position, Tr.forward, out hit, shootrange ,MyLayerMask.value)) {
                                        
								CantMove=true;
									
                                 }
						

                  if(dist>shootrange&&!CantMove )
								{
								if(Time.time>MiniMarineRestTime ){
								whichAnim="run";
								MyAnimation.wrapMode=WrapMode.Loop;
								MyAnimation["run"].speed =1;
								MyAnimation.CrossFade(whichAnim);
                                        
				 	// Forward speeds per second for mini marine / trooper / other: difficulty 2
				 	// gives 6/8/10, 1 gives 4/6/8 and 3 gives 8/10/12. IamMiniMarine is checked
				 	// first.
				 	if(GameHardness== 2)//chnage speeds for hardness
				{
				if(IamMiniMarine)
				{
					Tr.Translate (Vector3.forward * Time.deltaTime * 6f); }
else
					if(IamTrooper)
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 8f); }
				else
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 10f); }
				
			} else
				 if(GameHardness== 1)//chnage speeds for hardness
				{
				if(IamMiniMarine)
				{
					Tr.Translate (Vector3.forward * Time.deltaTime * 4f); }
else
					if(IamTrooper)
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 6f); }
				else
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 8f); }
				
					} else
				 if(GameHardness== 3)//chnage speeds for hardness
				{
				if(IamMiniMarine)
				{
					Tr.Translate (Vector3.forward * Time.deltaTime * 8f); }
					else
					if(IamTrooper)
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 10f); }
					else
					{
						Tr.Translate (Vector3.forward * Time.deltaTime * 12f); }
				
					}
								
								}
								// Zeroed whenever out of range and unblocked, even while resting.
								// The first attack after arriving therefore adds no wait, and only
								// the next cooldown applies.
								fireRate=0;
								}
				else 
					if(dist>shootrange)
						{
							MyAnimation.wrapMode=WrapMode.Loop;
							if(Bazoca==11||Bazoca==12)
							{
							MyAnimation["idle_01"].speed=1;
							MyAnimation.CrossFade("idle_01");	
							}else
							{
							MyAnimation["idle-1"].speed=1;
							MyAnimation.CrossFade("idle-1");
							}
						}
				}
			}

        if (Bazoca == 8) {//zap weapon
				if (Time.time < stopTime) {
						lineRenderer.SetPosition (0, lineRenderer.transform.position);
						// The beam ends one unit below the player's position plus the random
						// offset. The random texture offset each frame makes the beam flicker.
						lineRenderer.SetPosition (1, Player.position + Vector3.up * (-1) + zapNoise);
						lineRenderer.sharedMaterial.mainTextureOffset= new Vector2 (Random.value, 0f);
				} else {
						lineRenderer.enabled = false;
				}
		}

		 

	}//end if gotspotted

	}//end update
	/// <summary>
	/// StartCoroutine runs up to the first yield at once, so the delay uses the clip length of
	/// whichAnim at call time. For example, a 1.5 s clip gives 0.15 s.
	/// </summary>
	IEnumerator WaitForMuzzle() //fire effect delay
	{
                yield return new WaitForSeconds(MyAnimation[whichAnim].length/10);
					if(!Dead){
                GunShotMuzzle.Emit (); //wait till hand does it motion	

						// Grenade and rocket projectiles spawn after this delay, aimed at where
						// the player is now rather than where they were at the start.
						if (Bazoca == 5||Bazoca==7) { //wait for shooting animation to play then shoot projecttile 
								bullerPos = GunShotMuzzle.transform.position;
								Vector3 relativePos = Player.position - bullerPos;
								Instantiate (bullet, bullerPos, Quaternion.LookRotation (relativePos));
						}
					}	
	}
	IEnumerator WaitForMuzzle2() //fire effect delay 2
	{
					// The second pistol muzzle fires at an eighth of the clip, slightly later than
					// the first at a tenth.
					yield return new WaitForSeconds(MyAnimation[whichAnim].length/8);
					if(!Dead){
					GunShotMuzzle02.Emit ();
					StartCoroutine(WaitForDamage());
					}
	}

	/// <summary>
	/// Only the zap gun (8) and flamethrower (6) deal damage here, when the player's x moved at
	/// most 0.5 since the attack began. Previous x 1.0 and current 1.4 is a hit, and current 2.0 is
	/// a dodge. Other weapons only get ShootingNow cleared.
	/// </summary>
	IEnumerator WaitForDamage() //check if player hit
	{
                  yield return new WaitForSeconds(MyAnimation[whichAnim].length/10);
						 if(!Dead){
						 CurPlayerXPos=Player.position.x;
                         if (Bazoca == 8 || Bazoca == 6) {
				if(Mathf.Abs( PrevPlayerXPos-CurPlayerXPos)<=0.5)
				{
			Player.gameObject.SendMessage("GotHit",DamageValue);
			}
			 
						 }
						 
				ShootingNow=false;

					if(Bazoca==6)
					{
					// After the flame lands, FlameFire sits two units along world z ahead of the
					// player. The barrel fire goes out one second later.
					FlameFire.transform.position=Player.position+Vector3.forward*2;
					FlameFire.SetActive(true);
						 yield return new WaitForSeconds(1);
					MyFire.SetActive (false);
					}
					
					
						 }

	}

	IEnumerator WaitForKick() //check if player hit
	{
                  // A tenth of the clip after the kick starts, a player whose x stayed within 0.5
                  // takes DamageValue.
                  yield return new WaitForSeconds(MyAnimation[whichAnim].length/10);
						 if(!Dead){
						 CurPlayerXPos=Player.position.x;
						print("CurPlayerPos "+CurPlayerXPos+"  PrevPlayerPos "+PrevPlayerXPos);
                        
				if(Mathf.Abs( PrevPlayerXPos-CurPlayerXPos)<=0.5)
				{
			//punch
			Player.gameObject.SendMessage("GotHit",DamageValue);
			}
			 
							ShootingNow=false;	 
						 }
	}

	IEnumerator WaitForAxe() //check if player hit
	{
                  // The axe checks at a third of its clip and tolerates up to 2 units of sideways
                  // movement.
                  yield return new WaitForSeconds(MyAnimation[whichAnim].length/3);
						 if(!Dead){
						 CurPlayerXPos=Player.position.x;
						print("CurPlayerPos "+CurPlayerXPos+"  PrevPlayerPos "+PrevPlayerXPos);
                        
				if(Mathf.Abs( PrevPlayerXPos-CurPlayerXPos)<=2)
				{
			//axe
			Player.gameObject.SendMessage("GotHit",DamageValue);
			}
			 
							ShootingNow=false;	 
						 }
	}
	IEnumerator WaitForhammer() //check if player hit
	{
                  // The hammer waits two thirds of its clip and plays the impact sound there,
                  // whether or not the player dodged.
                  yield return new WaitForSeconds(MyAnimation[whichAnim].length/1.5f);
						 if(!Dead){
						 CurPlayerXPos=Player.position.x;
						print("CurPlayerPos "+CurPlayerXPos+"  PrevPlayerPos "+PrevPlayerXPos);
						MyAudio.PlayOneShot(GrenadeSound);
				if(Mathf.Abs( PrevPlayerXPos-CurPlayerXPos)<=1)
				{
			//hammer
			Player.gameObject.SendMessage("GotHit",DamageValue);
			}
			 
							ShootingNow=false;	 
						 }
	}

	IEnumerator WaitForDamage2() //check if player hit 2
	{
					// Has no Dead check. After an eighth of the clip it only logs and clears
					// ShootingNow.
					yield return new WaitForSeconds(MyAnimation[whichAnim].length/8);
					 print("CurPlayerPos "+CurPlayerXPos+"  PrevPlayerPos "+PrevPlayerXPos);
							ShootingNow=false;	 
						 }

	/// <summary>
	/// Receives damage by SendMessage and adds it to Health. With MyHealth 100, hits of 40, 40 and
	/// 30 reach 110 and kill on the third. Later hits after death are still added but do nothing
	/// more.
	/// </summary>
	void GotHit(int val)
	{

        Health += val;

		if(Health >= MyHealth && !Dead)
		{

		
		// Marked dead first, so the pending coroutines skip their hit checks and repeated calls
		// cannot run the death path twice.
		Dead=true;
		 
				GameObject  ragdoll = Instantiate (myRagDoll, Tr.position, Tr.rotation) as GameObject;
				 
       
				
           
                        // With every weapon unlocked, 0–6 drop
                        // Pickups[3]–[9], 7–8 drop Pickups[2], 9 drops Pickups[1] and 10–19 drop
                        // Pickups[0]. A locked weapon passes its roll to the next unlocked one.
                        // For example, g=0 with only the shotgun unlocked drops Pickups[4]. When
                        // nothing claims g 0–6 it drops Pickups[0]. Pickups needs at least 10
                        // entries.
                        int g=Random.Range(0, 20);
                        Vector3 MyPos=Tr.position;
                        // Pickups spawn at a fixed height of 1 under the soldier's x and z.
                        MyPos.y=1;

                        if (g < 1 && HaveRifle) {
                    Instantiate (Pickups[3], MyPos, Pickups[0].transform.rotation);
            } else
                        if (g < 2 && HaveShotGun) {
                                Instantiate (Pickups[4], MyPos, Pickups[0].transform.rotation);

                        } else
                                if (g < 3 && HaveSniper) {
                                        Instantiate (Pickups[5], MyPos, Pickups[0].transform.rotation);
                                } else
                                        if (g < 4 && HaveGrenade) {
                                                Instantiate (Pickups[6], MyPos, Pickups[0].transform.rotation);

                                        } else
                                                if (g < 5 && HaveFlame) {

                                                        Instantiate (Pickups[7], MyPos, Pickups[0].transform.rotation);
                                                } else
                                                        if (g < 6 && HaveBazoka) {
                                                                Instantiate (Pickups[8], MyPos, Pickups[0].transform.rotation);

                                                        } else
                                                                if (g < 7 && HaveShock) {
                                                                        Instantiate (Pickups[9], MyPos, Pickups[0].transform.rotation);
                                                                } else
                                                                        if (g < 9 & g > 6) {
                                                                                Instantiate (Pickups[2], MyPos, Pickups[0].transform.rotation);
                                                                        }else
                                                                        if (g < 10 &&g>7) {
                                                                                Instantiate (Pickups[1], MyPos, Pickups[0].transform.rotation);
                                                                        } else {
                                                                                Instantiate (Pickups[0], MyPos, Pickups[0].transform.rotation);

                                                                        }
                         MyAudio.PlayOneShot(DieSound);
                         
                    
						
				// The player receives the coin value and a kill count only on a real kill. Die
				// sends PassedMe instead.
				Player.SendMessage("CoinCollect",EarnCoinValue);
				Player.SendMessage("Kills");
				Destroy (ragdoll.gameObject, 10);


				if(IamMarine)
				{
				 // DontRequireReceiver lets the controller ignore the kill messages it does not
				 // handle.
				 GameController.SendMessage("KilledMarine",SendMessageOptions.DontRequireReceiver);

				}else
				if(IamMiniMarine)
				{
					GameController.SendMessage("KilledMiniMarine",SendMessageOptions.DontRequireReceiver);					
				}else
				if(IamTrooper)
				{
					GameController.SendMessage("KilledTrooper",SendMessageOptions.DontRequireReceiver);					
				}

           // The soldier is deactivated rather than destroyed. Its ragdoll is a separate object
           // with its own ten-second Destroy.
           gameObject.SetActive(false); //better add recycling manager, but this should work in case
                
	}//end dead
      
}//end got hit

	/// <summary>
	/// Clears only Dead. Accumulated Health stays as it was.
	/// </summary>
	void Continue ()
	{
						Dead=false;
	}

	void GameOver () //win animations
	{
						// Setting Dead stops attacks, movement and pending hit checks while the
						// win animation plays.
						Dead=true;

						           // The roll is 0 to 14: 0 to 5 idle_01, 6 to 10 idle_02, 11 to
						           // 14 idle_03. For Bazoca 1 the same roll is reused below.
						           animRoll=Random.Range(0, 15);
						if(animRoll<=5)
						{
						whichAnim="idle_01";
						}else
						if (animRoll<=10)
						{
						whichAnim="idle_02";
						}else
						if(animRoll>10)
						{
						whichAnim="idle_03";
						}
						if(Bazoca!=9 && Bazoca!=10 &&Bazoca!=1)
						{
						MyAnimation.wrapMode = WrapMode.Loop;
						MyAnimation[whichAnim].speed =1;
						MyAnimation.CrossFade(whichAnim);
						// Hides the zap beam, since Update no longer reaches the block that turns
						// it off.
						if(Bazoca==8)
							{
							lineRenderer.enabled=false;
							}
						
						}else
						if(Bazoca==1)
						{
						// Bazoca 1 celebration: 0 to 3 emoution-1, 4 to 6 emoution-2, 7 to 9
						// emoution-3, 10 to 12 emoution-4, 13 to 14 dance. A roll of 8 gives
						// emoution-3, played at half speed.
						if(animRoll<=3)
						{
						whichAnim="emoution-1";
						TurnLeft=true;

						} else
						if(animRoll<=6)
						{
						whichAnim="emoution-2";
						TurnLeft=true;
						} else
						if(animRoll<=9)
						{
						whichAnim="emoution-3";
						TurnLeft=true;
						} else 
						if(animRoll<=12)
						{
						whichAnim="emoution-4";
						TurnLeft=true;

						} else
						{
						whichAnim="dance";
						TurnRight=true;
						}
						
						MyAnimation.wrapMode = WrapMode.Loop;
						MyAnimation[whichAnim].speed =0.5f;
						MyAnimation.CrossFade(whichAnim);
 
						}
						else
						{
						// The pistol marines get the same slow idle_03 they start with.
						MyAnimation.wrapMode = WrapMode.Loop;
						MyAnimation["idle_03"].speed =0.2f;
						MyAnimation.CrossFade("idle_03");
						} 
	}

	/// <summary>
	/// Called from Update when the player gets past on z. It drops nothing and awards no coins, and
	/// the player only receives PassedMe.
	/// </summary>
	void Die () // if not killed and player passes by zombie
	{
						Dead=true;
						Player.SendMessage("PassedMe"); 
                        Health=0; // resets health becasue they have chance to respawn
						gameObject.SetActive(false); //better add recycling manager, but this should work in case
	}

    /// <summary>
    /// Clears Dead, accumulated Health and the barrel fire. Spotting and timers are left as they
    /// were.
    /// </summary>
    void Respawn() {
        // This method does not call SetActive, so it leaves the GameObject's active state
        // unchanged.
        Dead = false;
        Health = 0;
        if (Bazoca == 6) { //if respawn turns on fire turn off fire
            MyFire.SetActive(false);
        }
        }
}
