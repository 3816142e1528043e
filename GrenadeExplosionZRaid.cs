/*
 * Enemy grenade that flies forward at 10 units per second and damages the Player through GotHit
 * messages. A direct hit on layer 8 sends 2 and spawns particles at the contact point. The timed
 * blast in ExplodeinTime sends 1 for each layer-8 collider within explosionRadius. Hitting
 * anything else only schedules Explode one second later, which spawns particles without damage.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GrenadeExplosionZRaid : MonoBehaviour{
	public AudioClip explode;
	public float explosionRadius = 1.0f;

	private bool hitsomething;
	private GameObject Player;
	
	public GameObject explosionparticles;
	
	public void Start () {
		Player = GameObject.FindWithTag("Player");
		// ExplodeinTime blasts after 1 second unless a direct hit came first; hitsomething makes
		// sure only one explosion ever happens.
		Destroy( gameObject , 8.0f);
		
		StartCoroutine( ExplodeinTime () );
		
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 10);
		 
	}

	public void OnCollisionEnter ( Collision collision ){
		if(collision.gameObject.layer == 8){
		
			if(!hitsomething){
				hitsomething = true;
				ContactPoint contact = collision.contacts[0];
				
				
				// Turns the particles so their up axis follows the surface normal at the first
				// contact.
				Quaternion rotation  = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 position = contact.point;
				
				Instantiate(this.explosionparticles, position , rotation);
				Player.SendMessage("GotHit",2 );
				
				Destroy(gameObject);
			}
		}
		else{
			if(!hitsomething){
				StartCoroutine( Explode () );
			}
		}
		
	}

	public IEnumerator Explode (){
			yield return new WaitForSeconds (1);
			if(!hitsomething){
				hitsomething = true;
				Instantiate(this.explosionparticles, transform.position , transform.rotation);
				Destroy(gameObject);
			}
	}
	
	public IEnumerator ExplodeinTime (){
			yield return new WaitForSeconds (1);
			if(!hitsomething){
				GetComponent<AudioSource>().PlayOneShot(explode);
				Vector3 explosionPosition = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius);
				
				foreach (Collider hit in colliders) {
				    if (!hit)
				       continue;
				      // Each matching collider sends its own message, so a Player with two layer-8
				      // colliders in range takes 2.
				      if (hit.GetComponent<Collider>().gameObject.layer == 8) 
				       Player.SendMessage("GotHit",1);
				}
				
				
				Instantiate(this.explosionparticles, transform.position , transform.rotation);
				
				Destroy(gameObject);
			}
	}

	public void Main () {
	}

}
