/*
 * Player-fired grenade that reads two upgrade values from PlayerPrefs, flies forward and blows up
 * on its first collision. Explode runs only once because of hitsomething. It pushes nearby
 * non-kinematic rigidbodies away, replaces layer-10 objects with land-mine particles and destroys
 * them, and sends GotHit to layer-17 objects and active layer-16 objects. The range upgrade widens
 * the blast and the impact upgrade sets the damage.
 */
using UnityEngine;

[System.Serializable]
public class GrenadeExplosionZRaidPlayer : MonoBehaviour{
	public AudioClip explode;
	/// <summary>
	/// Base blast radius; Explode adds GrenadeLauncherRange × 5, giving 3 + 0.3 × 5 = 4.5 with the
	/// default range.
	/// </summary>
	private float explosionRadius = 3.0f;

	private bool hitsomething;
	private GameObject Player;
	
	public GameObject explosionparticles;
	public GameObject explosionparticlesLandMine;
	
	private Transform mytr;
	public float impulseForce = 20;
	
	public float Timer;
	
	// --Meter Ammo Controler
	private float GrenadeLauncherImpact;
	private float GrenadeLauncherRange;
	//	END

	public void Start () {
	
	
		// Attach the grenade launcher upgrades	
		if(PlayerPrefs.HasKey("GrenadeLauncherImpact") == true)
			GrenadeLauncherImpact = PlayerPrefs.GetFloat("GrenadeLauncherImpact");
		else GrenadeLauncherImpact = 0.6f;
		// Without saved upgrades, impact defaults to 0.6 and range, below, to 0.3.
		print("GrenadeLauncherImpact " + GrenadeLauncherImpact);
		
		
		if(PlayerPrefs.HasKey("GrenadeLauncherRange") == true)
			GrenadeLauncherRange = PlayerPrefs.GetFloat("GrenadeLauncherRange");
		else GrenadeLauncherRange = 0.3f;
		print("GrenadeLauncherRange " + GrenadeLauncherRange + "  explosionRadius" + explosionRadius);
	
		
		Destroy( gameObject , 8.0f);
		
		// Launch velocity of 15 forward; Update adds a further push until Timer, 2 seconds from
		// now.
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 15);
		 
		mytr = transform;
		
		Timer = Time.time + 2;
	}
	
	public void Update () {
		
		
		// Moves the transform directly by impulseForce units per second, 20 by default, on top of
		// the rigidbody's own motion.
		if(Time.time < Timer)
		mytr.Translate(Vector3.forward * Time.deltaTime * impulseForce);
	}

	public void OnCollisionEnter ( Collision collision ){
		
		// The body hit directly gets a unit impulse away from the grenade before the blast, which
		// pushes it again if it lies within the radius.
		if(collision.gameObject.GetComponent<Rigidbody>() && !collision.gameObject.GetComponent<Rigidbody>().isKinematic)
			{
				Vector3 dir = collision.collider.gameObject.transform.position - mytr.position;
				
					collision.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir.normalized, collision.collider.gameObject.transform.position, ForceMode.Impulse);
			}
		
		Explode ();
	}

	public void Explode (){
	
			if(!hitsomething){
				hitsomething = true;
				
				
				GetComponent<AudioSource>().PlayOneShot(explode);
				Vector3 explosionPosition = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius + GrenadeLauncherRange * 5);
				
				foreach (Collider hit in colliders) {
				    if (!hit)
				       continue;
				      
				    // The direction is normalized, so every pushed body gets an impulse of
				    // magnitude 1 regardless of its distance.
				    if (hit.GetComponent<Collider>().gameObject.GetComponent<Rigidbody>() && !hit.GetComponent<Collider>().gameObject.GetComponent<Rigidbody>().isKinematic)
				    	{
				    		Vector3 dir = hit.GetComponent<Collider>().gameObject.transform.position - mytr.position;
				    		
				    		hit.GetComponent<Collider>().gameObject.GetComponent<Rigidbody>().AddForceAtPosition(dir.normalized, hit.GetComponent<Collider>().gameObject.transform.position, ForceMode.Impulse);
				    	}
				    
				    
				    // Layer-10 objects are destroyed and replaced by land-mine particles at their
				    // position.
				    if (hit.GetComponent<Collider>().gameObject.layer == 10) {
				    	Instantiate(this.explosionparticlesLandMine, hit.GetComponent<Collider>().gameObject.transform.position , explosionparticles.gameObject.transform.rotation);
				    	 Destroy (hit.GetComponent<Collider>().gameObject);
				    	}
				      // Layer 17 always gets the damage message; layer 16 gets it only while its
				      // object is active.
				      if (hit.GetComponent<Collider>().gameObject.layer == 17) {
				      // Damage is impact × 10 sent as the int GotHit takes, 6 with the default 0.6;
				      // DontRequireReceiver stops an error on objects without GotHit.
				      hit.gameObject.SendMessage("GotHit",(int)(GrenadeLauncherImpact * 10),SendMessageOptions.DontRequireReceiver);
				    } else if (hit.GetComponent<Collider>().gameObject.layer == 16)
				       if (hit.GetComponent<Collider>().gameObject.active == true)
				      hit.gameObject.SendMessage("GotHit",(int)(GrenadeLauncherImpact * 10),SendMessageOptions.DontRequireReceiver);
				}
				
				
				Instantiate(this.explosionparticles, transform.position , transform.rotation);
				
				Destroy(gameObject);
			}
	}

	public void Main () {
	}

}
