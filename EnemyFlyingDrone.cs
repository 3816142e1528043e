using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy flying drone.
/// </summary>
public class EnemyFlyingDrone : MonoBehaviour
{
    /// <summary>
    /// The fire rate.
    /// </summary>
    public float fireRate = 3.0f;

    /// <summary>
    /// The detecting distance.
    /// </summary>
    public float detectingDistance = 10.0f;

    /// <summary>
    /// The adjust factor.
    /// </summary>
    public float adjustFactor = 0.5f;

    /// <summary>
    /// The distance to player.
    /// </summary>
    public int distToPlayer = 11;

    /// <summary>
    /// The shoot wait time.
    /// </summary>
    public float shootWaitTime = 5.0f;

    /// <summary>
    /// The move now.
    /// </summary>
    private bool MoveNow = true;

    /// <summary>
    /// The gun shot muzzle.
    /// </summary>
    public GameObject GunShotMuzzle;

    /// <summary>
    /// The max height.
    /// </summary>
    public float MaxHeight = 5.9f;

    /// <summary>
    /// The speed.
    /// </summary>
    public float Speed = 1.0f;

    /// <summary>
    /// The bullet.
    /// </summary>
    public GameObject bullet;

    /// <summary>
    /// The dead.
    /// </summary>
    private bool Dead;

    /// <summary>
    /// The player.
    /// </summary>
    public Transform Player;

    /// <summary>
    /// The my transform.
    /// </summary>
    public Transform MyTr;

    /// <summary>
    /// The shot sound.
    /// </summary>
    public AudioClip ShotSound;

    /// <summary>
    /// The bulller position.
    /// </summary>
    private Vector3 bullerPos;

    /// <summary>
    /// The earn coin value.
    /// </summary>
    public int EarnCoinValue;

    /// <summary>
    /// The damage value.
    /// </summary>
    public int DamageValue;

    /// <summary>
    /// My health.
    /// </summary>
    public int MyHealth;

    /// <summary>
    /// The health.
    /// </summary>
    public int Health;

    /// <summary>
    /// The hit info.
    /// </summary>
    private RaycastHit hitInfo;

    /// <summary>
    /// The dist.
    /// </summary>
    private float dist;

    /// <summary>
    /// The next fire.
    /// </summary>
    private float nextFire; //set nextFire to 0.

    /// <summary>
    /// My ragdoll.
    /// </summary>
    public GameObject myRagDoll;

    /// <summary>
    /// relativePos, player position - MyTr position.
    /// </summary>
    private Vector3 relativePos;

    /// <summary>
    /// Player shooting at me.
    /// </summary>
    private bool PlayerShootingAtMe;

    /// <summary>
    /// My audio.
    /// </summary>
    private AudioSource MyAudio;

    /// <summary>
    /// left of player.
    /// </summary>
    private bool LeftOfPlayer;

    /// <summary>
    /// can i act.
    /// </summary>
    private bool CanAct;

    /// <summary>
    /// Move up.
    /// </summary>
    private bool MoveUp;

    /// <summary>
    /// Move down.
    /// </summary>
    private bool MoveDown;

    /// <summary>
    /// Wanted position on X.
    /// </summary>
    private float WantedPosX; //wanted position on X.

    /// <summary>
    /// Wanted position on Z.
    /// </summary>
    private float WantedPosZ; //wanted position on Z.

    //Weapon properties.
    /// <summary>
    /// The gun point. Main POINT.
    /// </summary>
    public Transform GunPoint; //Main POINT.

    /// <summary>
    /// The rand anim.
    /// </summary>
    private int RandAnim;

    /// <summary>
    /// Current animation name.
    /// </summary>
    private string whichAnim; //current animation name.

    /// <summary>
    /// Player shot at me.
    /// </summary>
    private bool PlayerShotAtMe;

    /// <summary>
    /// The taking damage.
    /// </summary>
    private bool takingDamage;

    /// <summary>
    /// The stop now.
    /// </summary>
    private bool StopNow;

    /// <summary>
    /// Distance used in respawning when far away.
    /// </summary>
    private float Dist;

    /// <summary>
    /// My start position.
    /// </summary>
    private Vector3 MyStartPos;

    /// <summary>
    /// The start position dist.
    /// </summary>
    private float StartPosDist;

    /// <summary>
    /// The sat position.
    /// </summary>
    private bool SatPos;

    /// <summary>
    /// My array of colors.
    /// </summary>
    public Texture2D[] MyColors; //my array of colors.

    /// <summary>
    /// My mat.
    /// </summary>
    public Renderer MyMat;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // This needs an object tagged "Player" to exist at Awake. Otherwise GetComponent is called
        // on null and throws.
        Player = GameObject.FindWithTag("Player").GetComponent<Transform>();

        // Integer Random.Range excludes the upper bound, so the index is always valid. MyColors
        // must not be empty.
        MyMat.material.mainTexture = MyColors[Random.Range(0, MyColors.Length)];
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        MyAudio = GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("CurEffectsVolume")) //Option Sliders
        {
            // The saved effects volume overrides the AudioSource's own volume.
            MyAudio.volume = PlayerPrefs.GetFloat("CurEffectsVolume");
        }

        Health = 0;

        // The z target is held at the current position until CheckForPlayer sets one ahead of the
        // player.
        WantedPosZ = MyTr.position.z;

        MyStartPos = MyTr.position;

        // The first check runs after 1 s and then once per second until the player comes into
        // range.
        InvokeRepeating("CheckForPlayer", 1.0f, 1.0f);
    }

    /// <summary>
    /// Checks for player.
    /// </summary>
    void CheckForPlayer()
    {
        dist = Vector3.Distance(Player.position, MyTr.position);
        if (dist < detectingDistance && CanAct == false)
        {
            CanAct = true;

            Player.gameObject.SendMessage("SpotZombie");

            // Integer Random.Range gives 6 to 9, so the drone heads to a z that many units ahead
            // of the player. A player at z = 50 gives a target between 56 and 59.
            WantedPosZ = Player.position.z + Random.Range(6, 10); //wanted position on Z.

            // Detection stops once the player is spotted. Respawn and ResetMe restart it with
            // InvokeRepeating.
            CancelInvoke("CheckForPlayer"); //we do this to stop checking for player.

            MyAudio.Play();
        }

    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        if (!Dead)
        {
            // A drone more than 5 units behind the player on z is removed. With the player at z =
            // 20, a drone at z = 14 is taken out, since 15 > 14.
            if (Player.position.z - 5.0f > MyTr.position.z)
            {
                Die();
            }

            if (CanAct) //if can attack player.
            {
                GunPoint.LookAt(Player.position + new Vector3(0, adjustFactor, 0));

                if (PlayerShootingAtMe) //if player shooting at me pick a new position.
                {
                    SatPos = false;

                    PlayerShootingAtMe = false;
                }

                if (!SatPos)
                {
                    // Float Random.Range includes both ends, so the new x target lies anywhere
                    // from -3 to 3.
                    WantedPosX = Random.Range(-3.0f, 3.0f); //wanted position X
                    SatPos = true;
                }

                //move left or right
                MyTr.position = new Vector3(Mathf.Lerp(MyTr.position.x, WantedPosX, Time.deltaTime * Speed), 1.7f, Mathf.Lerp(MyTr.position.z, WantedPosZ, Time.deltaTime * Speed)); //sets a new position to move to. We move on X and move on Z towards WantedPosZ (moving forward).

                //rotate towards player
                // The body aims adjustFactor below the target, while GunPoint aims
                // adjustFactor above it. With adjustFactor 2, that is 2 units below and 2 units
                // above the target's pivot.
                Vector3 relativePos = Player.position + Vector3.up * -adjustFactor - MyTr.position;
                Quaternion targetRotation = Quaternion.LookRotation(relativePos); // the target looking at player.
                // The turn rate is capped at 80 degrees per second.
                MyTr.rotation = Quaternion.RotateTowards(MyTr.rotation, targetRotation, Time.deltaTime * 80);

                dist = Vector3.Distance(Player.position, MyTr.position);
                // && binds tighter than ||, so both halves need the same range, not-dead and
                // CanAct checks. Firing therefore depends on the player being within
                // detectingDistance.
                if (dist < detectingDistance && Dead == false && CanAct == true || PlayerShootingAtMe == true && dist < detectingDistance && Dead == false && CanAct == true)
                {
                    if (Time.time > nextFire)
                    {
                        // The next shot time is set before the burst coroutine starts, so a burst
                        // that is still yielding cannot start a second one. With fireRate 3 and a
                        // burst at t = 10, the next burst can come after t = 13.
                        nextFire = Time.time + fireRate;
                        StartCoroutine(Shoot(DamageValue));
                    }
                }
                else
                {
                    // Out of range, a new random x is picked on the next Update.
                    SatPos = false; //set a new position to go to.
                }
            }
        }
    }

    /// <summary>
    /// Shoot.
    /// </summary>
    /// <returns>The shoot.</returns>
    /// <param name="val">Value.</param>
    IEnumerator Shoot(int val)
    {
        if (!Dead)
        {
            // The ray only checks 30 units. Anything beyond that counts as a miss.
            if (Physics.Raycast(GunPoint.position, GunPoint.forward, out hitInfo, 30)) //if i hit something with ray.
            {
                print("hitInfo.collider.gameObject.tag " + hitInfo.collider.gameObject.tag); // whatever tag you are looking for

                // The debug ray lasts one frame and only shows in the Scene view.
                Debug.DrawRay(GunPoint.position, GunPoint.TransformDirection(Vector3.forward) * 40, Color.red);

                if (hitInfo.collider.gameObject.tag == "Player") //if we hit player.
                {
                    print("i see with raycast player");

                    // Integer Random.Range excludes its maximum, so the bound is 1 or 2. It is
                    // drawn again on every pass of the loop.
                    for (int i = 0; i < Random.Range(1, 3); i++)
                    {
                        relativePos = Player.position - MyTr.position;

                        Instantiate(GunShotMuzzle, GunPoint.position, GunShotMuzzle.transform.rotation);

                        Instantiate(bullet, GunPoint.position, GunPoint.rotation);

                        MyAudio.PlayOneShot(ShotSound);

                        // The 0.2 s yield spaces out the shots within one burst.
                        yield return new WaitForSeconds(0.2f); //wait 0.2f.
                    }
                }
                else //if not seeing Player with ray.
                {
                    if (MyTr.position.x > Player.position.x) //giving Difrrent chances of checking left and right to seek towards Player. x axis only.
                    {
                        LeftOfPlayer = false;
                    }
                    else
                    {
                        LeftOfPlayer = true;
                    }

                    // Without line of sight to the player, a new x is forced so the drone shifts
                    // sideways before its next shot.
                    SatPos = false;
                }
            }
            else //if i hit nothing.
            {
                if (MyTr.position.x > Player.position.x)
                {
                    LeftOfPlayer = false;
                }
                else
                {
                    LeftOfPlayer = true;
                }

                SatPos = false;
            }
        }
    }

    /// <summary>
    /// Gots the hit.
    /// </summary>
    /// <param name="val">Value.</param>
    void GotHit(int val)
    {
        PlayerShotAtMe = true; // the player is shooting at me.

        if (Dead == false)
        {
            // Health counts damage taken, starting from 0, not health remaining. With MyHealth 100
            // and hits of 40, it goes 40, 80, 120, and the drone dies on the third hit.
            Health += val;
        }

        PlayerShootingAtMe = true;

        // The Dead check means a second hit in the same frame cannot spawn another ragdoll or
        // award coins twice.
        if (Health >= MyHealth && Dead == false)
        {
            Dead = true;

            GameObject ragGO = Instantiate(myRagDoll, MyTr.position, myRagDoll.transform.rotation) as GameObject;

            Health = 0;

            // DontRequireReceiver keeps Unity from logging an error when the target has no handler
            // for this message.
            Player.SendMessage("CoinCollect", EarnCoinValue, SendMessageOptions.DontRequireReceiver);

            Player.SendMessage("Kills", SendMessageOptions.DontRequireReceiver);

            // The ragdoll is removed 10 s after it spawns. It is a separate object, so
            // deactivating this one below does not cancel that removal.
            Destroy(ragGO.gameObject, 10.0f);

            CanAct = false;

            // Deactivating the GameObject stops Update and any running coroutines on it.
            this.gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(TakeDamage());
        }
    }

    /// <summary>
    /// Takes the damage.
    /// </summary>
    IEnumerator TakeDamage()
    {
        // takingDamage prevents overlapping 1 s damage windows.
        if (!Dead && !takingDamage)
        {
            takingDamage = true;

            yield return new WaitForSeconds(1.0f);

            takingDamage = false;
        }
    }

    /// <summary>
    /// Resets me.
    /// </summary>
    IEnumerator ResetMe()
    {
        yield return new WaitForSeconds(5.0f);
        if (!StopNow)
        {
            Dist = Vector3.Distance(Player.position, MyTr.position);
            StartPosDist = Vector3.Distance(Player.position, MyStartPos);

            // The drone only resets when both it and its start point are more than 70 units from
            // the player, so it never reappears in view.
            if (Dist > 70.0f && StartPosDist > 70.0f)
            {
                Dead = false;

                MyTr.position = MyStartPos;

                InvokeRepeating("CheckForPlayer", 1.0f, 1.0f);
            }
            else
            {
                if (!StopNow)
                {
                    // The retry repeats every 5 s until the reset condition holds or GameOver sets
                    // StopNow.
                    StartCoroutine(ResetMe());
                }
            }
        }
    }

    /// <summary>
    /// Game the over.
    /// </summary>
    void GameOver()
    {
        Dead = true;
        MyAudio.Stop();
        // StopNow halts any pending ResetMe retries. Setting Dead stops Update and Shoot.
        StopNow = true;
    }

    /// <summary>
    /// Die this instance.
    /// </summary>
    void Die() //called from other scripts.
    {
        Dead = true;
        CanAct = false;

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Continue this instance.
    /// </summary>
    void Continue() //for friendly zombies.
    {
        Dead = false;
    }

    /// <summary>
    /// Respawn this instance.
    /// </summary>
    void Respawn()
    {
        WantedPosZ = MyTr.position.z;
        Dead = false;
        Health = 0;
        MyMat.material.mainTexture = MyColors[Random.Range(0, MyColors.Length)];

        InvokeRepeating("CheckForPlayer", 1.0f, 1.0f);
    }

    /// <summary>
    /// Sets the target player.
    /// </summary>
    /// <param name="Val">Value.</param>
    public void SetTargetPlayer(Transform Val)
    {
        Player = Val;

        // A negative value flips the aim offsets, so the gun aims 1 below the target and the body
        // faces 1 above it.
        adjustFactor = -1.0f; //player.
    }

    /// <summary>
    /// Sets the target truck.
    /// </summary>
    /// <param name="Val">Value.</param>
    public void SetTargetTruck(Transform Val)
    {
        Player = Val;

        // The gun aims 2 above the truck's pivot and the body faces 2 below it.
        adjustFactor = 2.0f; //truck.
    }
}
