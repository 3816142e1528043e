/*
 * Enemy rocket pushed forward by an impulse at launch and a smaller one every frame. A direct hit
 * on layer 8 sends the Player 3 damage, and any other collision explodes it with no damage. If the
 * rocket is still flying after 2 seconds, it blasts and sends 2 for each layer-8 collider within
 * explosionRadius. The hitsomething flag lets only the first of these paths, or Die, spawn the
 * explosion.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RocketControlEnemyZRaid : MonoBehaviour{
	public Transform explosionPrefab;
	private bool hitsomething;
	public float explosionRadius = 1.0f;
	public AudioClip explode;
	
	private GameObject Player;
	
	private float dist;
	
	private float impulseForce = 20;

	public void Start () {
		Player = GameObject.FindWithTag("Player");
		
		GetComponent<Rigidbody>().AddForce(transform.forward * impulseForce ,ForceMode.Impulse);
		
		StartCoroutine( ExplodeinTime () );
		 
		 
		 
	}
	
	public void Update () {
	

		// Scaling by deltaTime adds about 20 units of momentum per second, so the rocket keeps
		// accelerating along its facing.
		GetComponent<Rigidbody>().AddForce(transform.forward  * impulseForce * Time.deltaTime,ForceMode.Impulse);
		
	}

	public void OnCollisionEnter ( Collision collision ){
		if(collision.gameObject.layer == 8){
		
			if(!hitsomething){
				hitsomething = true;
				ContactPoint contact = collision.contacts[0];
				
				
				Quaternion rotation  = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 position = contact.point;
				Instantiate(this.explosionPrefab, position , rotation);
				Player.SendMessage("GotHit",3);
				Destroy(gameObject);
				print("hit player in oncollision");
			}
		}
		else{
			Explode ();
		}
		
	}

	public void Explode (){
			if(!hitsomething){
				hitsomething = true;
				Instantiate(this.explosionPrefab, transform.position , transform.rotation);
				Destroy(gameObject);
			}
	}
	
	public IEnumerator ExplodeinTime (){
			yield return new WaitForSeconds (2);
			if(!hitsomething){
				hitsomething = true;
				GetComponent<AudioSource>().PlayOneShot(explode);
				Vector3 explosionPosition = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius);
				
				foreach (Collider hit in colliders) {
				    if (!hit)
				       continue;
				      if (hit.GetComponent<Collider>().gameObject.layer == 8) {
				       Player.SendMessage("GotHit",2);
				       print("hit player in ExplodeInTime");
						}
				}
				
				
				Instantiate(this.explosionPrefab, transform.position , transform.rotation);
				
				Destroy(gameObject);
			}
	}
	
	/// <summary>
	/// Detonates like Explode, spawning the explosion without sending any damage.
	/// </summary>
	public void Die () {
		if(!hitsomething){
				hitsomething = true;
				Instantiate(this.explosionPrefab, transform.position , transform.rotation);
				Destroy(gameObject);
			}

	}


	public void Main () {
	}

}
