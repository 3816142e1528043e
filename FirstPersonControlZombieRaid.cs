/*
 * Drives one zombie enemy. Start picks a random set of animation clip names once. After that, each
 * frame the zombie chases the Player-tagged object with a NavMeshAgent and idles, walks or attacks
 * depending on distance. It dies once the damage added up by GotHit reaches 5. Awake must cache
 * Player before Start sends the agent toward it. GotHit sets Dead and destroys the agent and the
 * CharacterController, so every use of the agent in Update is guarded by Dead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FirstPersonControlZombieRaid : MonoBehaviour{
	public float forwardSpeed = 4;
	public float backwardSpeed = 1;
	public float sidestepSpeed = 1;
	public float jumpSpeed = 8;
	public float inAirMultiplier = 0.25f;
	public Vector2 rotationSpeed = new Vector2(50,25);
	public float tiltPositiveYAxis = 0.6f;
	public float tiltNegativeYAxis = 0.4f;
	public float tiltXAxisMinimum = 0.1f;

	private Transform thisTransform;
	private CharacterController character;
	private Vector3 cameraVelocity;
	private Vector3 velocity;
	private bool canJump = true;
	private Vector3 movement;

	public Transform Player;
	private Vector3 PlayerPosNoY;
	private float dist;

	public Animation MyAnim;
	
	private bool Dead;

	private NavMeshAgent myNavMesh;

	//	Animation Clip Stuff
	private string mYIdel;
	private string mYHitting;
	private string mYGotHit;
	private string mYWalk;
    private string myDeath;
	
	/// <summary>
	/// Running total of damage received through GotHit; the death sequence starts when it reaches
	/// 5.
	/// </summary>
	private int HitCount;
	
	/// <summary>
	/// Selects the clip-name set Start uses; any value other than 1 to 4 leaves the clip names
	/// unset.
	/// </summary>
	public int ZombieType;
	
	public int IdleAnim;
	public int HittingAnim;
	public int GotHitAnim;
	public int DeathAnim;
	public int WalkAnim;
	
	private float attackRate = 2f;
	/// <summary>
	/// Holds the Time.time after which the next damage message to the player may be sent.
	/// </summary>
	private float nextAttack;
	
	
	public void Awake () {
		Player = GameObject.FindWithTag("Player").GetComponent<Transform>();
	}
	
	public void Start () {
    	// Random.Range with ints excludes its upper bound, so this gives 1 to 9. Values 1 to 6
    	// choose the upright clips below and 7 to 9 the crawling branch, which only differs from
    	// the upright one for type 1. Types 2 to 4 then reuse WalkAnim for their own walk roll.
    	WalkAnim =  Random.Range( 1,10);
		if (WalkAnim<7){
		
	    	if (ZombieType == 1){
				mYWalk = "walk";
				IdleAnim =Random.Range(1, 10);
				//	Animation Clips
				
				if(IdleAnim<5){
					mYIdel = "Idel1";
					
				}
				else	mYIdel = "Idle2";
				
				HittingAnim =Random.Range(1, 10);
				if(HittingAnim<5){
					mYHitting = "Attack1";
					
				}
				else	mYHitting = "Attack2";
				
				// Three-way roll: 1 or 2 picks the first reaction, 3 to 6 the second, and 7 to 9
				// the third. The death roll below uses the same split.
				GotHitAnim =Random.Range(1, 10);
				if(GotHitAnim < 3){
					mYGotHit = "hitReaction1";
				}
				else if(GotHitAnim < 7){
					mYGotHit = "hitReaction2";
				}
				else mYGotHit = "hitReaction3";
				
				DeathAnim =Random.Range(1, 10);
				if(DeathAnim < 3){
					myDeath = "death1";
				}
				else if(DeathAnim < 7){
					myDeath = "death2";
				}
				else myDeath = "death3";
				
			}
			
			if (ZombieType == 2){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "walk01";
					
				}
				else	mYWalk = "walk02";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack";
					
				}
				else	mYHitting = "headbutt";
				
				mYGotHit = "scratchidle";
				
				myDeath = "standup";
				
			}
			
			if (ZombieType == 3){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "walk1";
					
				}
				else	mYWalk = "walk2";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack1";
					
				}
				else	mYHitting = "attack2";
				
				mYGotHit = "falldown";
				
				myDeath = "die";
				
			}
			
			
			if (ZombieType == 4){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "shamble";
					
				}
				else	mYWalk = "walk";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack1";
					
				}
				else	mYHitting = "attack2";
				
				GotHitAnim = Random.Range(1, 10);
				
				if(GotHitAnim<5){
					mYGotHit = "hit1";
					
				}
				else	mYGotHit = "hit2";
				
				DeathAnim = Random.Range(1, 10);
				
				if(DeathAnim<5){
					myDeath = "fallToFace";
					
				}
				else	myDeath = "fallBack";
				
			}
			
			
		}
		
		else{
	
		
			if (ZombieType == 1){
				
				mYWalk = "crawl";
				
				//	Animation Clips
			
				mYIdel = "crawlIdle";
				
				mYHitting = "crawlAttack";
				
				
				mYGotHit = "crawlIdle";
				
				myDeath = "crawlDeath";
				
				
			}
			
			if (ZombieType == 2){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "walk01";
					
				}
				else	mYWalk = "walk02";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack";
					
				}
				else	mYHitting = "headbutt";
				
				mYGotHit = "scratchidle";
				
				myDeath = "standup";
				
			}
			
			if (ZombieType == 3){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "walk1";
					
				}
				else	mYWalk = "walk2";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack1";
					
				}
				else	mYHitting = "attack2";
				
				mYGotHit = "falldown";
				
				myDeath = "die";
				
			}
			
			
			if (ZombieType == 4){
				WalkAnim =Random.Range(1, 10);
				
				if(WalkAnim<5){
					mYWalk = "shamble";
					
				}
				else	mYWalk = "walk";
				
				mYIdel = "idle";
				
				HittingAnim =Random.Range(1, 10);
				
				if(HittingAnim<5){
					mYHitting = "attack1";
					
				}
				else	mYHitting = "attack2";
				
				GotHitAnim = Random.Range(1, 10);
				
				if(GotHitAnim<5){
					mYGotHit = "hit1";
					
				}
				else	mYGotHit = "hit2";
				
				DeathAnim = Random.Range(1, 10);
				
				if(DeathAnim<5){
					myDeath = "fallToFace";
					
				}
				else	myDeath = "fallBack";
				
			}
		
		}
		
		
		thisTransform = GetComponent<Transform>();
		// The CharacterController is cached so GotHit can destroy it when the zombie dies.
		character = GetComponent<CharacterController>();
		
		// If an object named PlayerSpawn exists, the zombie is moved to its position before the
		// agent starts pathing.
		GameObject myPlayerSpawn = GameObject.Find("PlayerSpawn");
		if(myPlayerSpawn){
			thisTransform.position = myPlayerSpawn.transform.position;
		}
		
		myNavMesh = thisTransform.GetComponent<NavMeshAgent>();
		// Relies on Awake having already cached Player.
		myNavMesh.SetDestination(Player.position);
	}
	
	/// <summary>
	/// Disabling the component stops Update, so the zombie no longer chases or attacks.
	/// </summary>
	public void OnEndGame (){
		enabled = false;
	}
	
	public void Update () {

    		// Recomputed every frame; it picks one of the three distance bands below.
    		dist = Vector3.Distance(Player.position, transform.position);
		    
		    if (!Dead)
		    	myNavMesh.SetDestination(Player.position);
		    	 
		    if (Player.position.x > transform.position.x) {
		    if (!Dead)
				StartCoroutine(GotHit (5));
		    }
		     
		    // Bands: at 40 or more the zombie idles and the agent stops; between 3.5 and 40 it
		    // walks; at 3.5 or less it attacks. For example, a distance of 10 resumes the agent
		    // and plays the walk clip.
		    if (!Dead && dist >= 40) {
			    	
			   		MyAnim.Play(mYIdel);
			   		myNavMesh.Stop();
			    }
			    else if (dist > 3.5 && !Dead && dist < 40) {
			    	myNavMesh.Resume();
			   		MyAnim.Play(mYWalk);
			   	}
			    else if (!Dead && dist <= 3.5) {
			    	MyAnim.Play(mYHitting);
			    	// attackRate of 2 limits the player to one GotHit message of 1 damage every 2
			    	// seconds while in attack range.
			    	if (Time.time > nextAttack) {
						nextAttack = Time.time + attackRate;
			    		Player.gameObject.SendMessage("GotHit", 1);
					}
			    }
	}
	
	/// <summary>
	/// Adds val to HitCount and runs the death sequence the first time the total reaches 5; the
	/// Dead flag keeps later hits from repeating it. The agent is stopped and then destroyed, and
	/// the death clip plays. The object itself is destroyed after a 3-second wait, during which
	/// that clip keeps playing.
	/// </summary>
	public IEnumerator GotHit ( int val ){
		HitCount += val;
		if (!Dead)
			if (HitCount >= 5){
				Dead = true;
				myNavMesh.Stop();
				
				Destroy(myNavMesh);
				MyAnim.Play(myDeath);
				Destroy (character);
				yield return new WaitForSeconds(3);
				Destroy (gameObject);
			}
	}
	
	public void Main () {
	}

}
