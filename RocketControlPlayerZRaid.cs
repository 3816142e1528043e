/*
 * A rocket that flies forward each frame and explodes on its first collision or after two seconds,
 * whichever comes first. Start reads upgrade levels from PlayerPrefs, finds the Player-tagged
 * object, and starts the timer coroutine. The blast pushes non-kinematic rigidbodies inside a
 * sphere, sends GotHit with the damage to objects on layers 16 and 17, and swaps layer-10 objects
 * for particle effects. It then spawns the explosion prefab and destroys the rocket. The
 * hitsomething flag lets only one of the collision and timer paths run the blast.
 */
using System;
using System.Collections;

[System.Serializable]
public class RocketControlPlayerZRaid : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform explosionPrefab;
	/// <summary>
	/// Set by whichever of the collision or the timer fires first, so the other path does nothing.
	/// </summary>
	private bool hitsomething;
	private float explosionRadius = 7.0f;
	public UnityEngine.AudioClip explode;
	private UnityEngine.GameObject Player;
	public float impulseForce = 20;
	public UnityEngine.GameObject explosionparticlesLandMine;
	private UnityEngine.Transform MyTr;
	private float RocketLauncherImpact;
	private float RocketLauncherRange;
	public void Start()
	{
		// Upgrade levels default to 0.8 when never saved. Damage is Impact * 10 sent as an int (8 by
		// default), and the blast reaches 7 + Range * 5 (11 by default).
		if (UnityEngine.PlayerPrefs.HasKey("RocketLauncherImpact") == true) RocketLauncherImpact = UnityEngine.PlayerPrefs.GetFloat("RocketLauncherImpact"); else RocketLauncherImpact = 0.8f;
		UnityEngine.MonoBehaviour.print("RocketLauncherImpact " + RocketLauncherImpact);
		if (UnityEngine.PlayerPrefs.HasKey("RocketLauncherRange") == true) RocketLauncherRange = UnityEngine.PlayerPrefs.GetFloat("RocketLauncherRange"); else RocketLauncherRange = 0.8f;
		UnityEngine.MonoBehaviour.print("RocketLauncherRange " + RocketLauncherRange + "  explosionRadius " + explosionRadius);
		Player = UnityEngine.GameObject.FindWithTag("Player");
		MyTr = gameObject.transform;
		StartCoroutine(ExplodeinTime());
	}
	public void Update()
	{
		// Translate works in local space by default, so the rocket moves along its own forward
		// axis at impulseForce units per second.
		MyTr.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * impulseForce);
	}
	public void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (!hitsomething)
		{
			// The flag is set before anything else, so further collision callbacks are ignored.
			hitsomething = true;

			// These are the int overloads of Random.Range, whose upper bound is excluded: x falls
			// in -5..4, y in 1..2 and z in 1..4.
			if (collision.gameObject.GetComponent<UnityEngine.Rigidbody>() != null && collision.gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic == false)
				collision.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(1, 3), UnityEngine.Random.Range(1, 5));
			Explode();
		}
	}
	public void Explode()
	{
		// Setting the flag here also covers calls to Explode that do not come through
		// OnCollisionEnter.
		hitsomething = true;
		GetComponent<UnityEngine.AudioSource>().PlayOneShot(explode);
		UnityEngine.Vector3 explosionPosition = gameObject.transform.position;
		UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, explosionRadius + RocketLauncherRange * 5);
		foreach (UnityEngine.Collider hit in colliders)
		{

			// Unity's bool test on a Collider is false for a destroyed object, so such entries are
			// skipped.
			if (!hit)
				continue;
			// add force

			if (hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>() != null && hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic == false)
			{
				UnityEngine.Vector3 direction = hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position - MyTr.position;

				// The direction is normalized, so every body gets the same unit impulse away from
				// the rocket, whatever its distance. The impulse is applied at the body's
				// transform position.
				hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(direction.normalized, hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position, UnityEngine.ForceMode.Impulse);

			}
			// The cast truncates, so an Impact of 0.85 gives 8 damage. On this path layer 17 is
			// hit whether or not the object is active, while layer 16 requires an active object.
			if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 17)
				hit.gameObject.SendMessage("GotHit", (int)(RocketLauncherImpact * 10), UnityEngine.SendMessageOptions.DontRequireReceiver);

			if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 10)
			{
				// Particles spawn at the layer-10 object's position with the prefab's own
				// rotation, and then the object is destroyed.
				UnityEngine.Object.Instantiate(explosionparticlesLandMine, hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position, explosionparticlesLandMine.gameObject.transform.rotation);
				UnityEngine.Object.Destroy(hit.GetComponent<UnityEngine.Collider>().gameObject);
			}
			if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 16 && hit.GetComponent<UnityEngine.Collider>().gameObject.active == true)
				hit.gameObject.SendMessage("GotHit", (int)(RocketLauncherImpact * 10), UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		// The explosion spawns at the position saved before the loop. Destroying the rocket also
		// stops its pending coroutine.
		UnityEngine.Object.Instantiate(explosionPrefab, explosionPosition, gameObject.transform.rotation);
		UnityEngine.Object.Destroy(gameObject);
	}
	public IEnumerator ExplodeinTime()
	{
		yield return new UnityEngine.WaitForSeconds(2);
		// The timer blast runs only if no collision exploded the rocket during the two seconds.
		if (!hitsomething)
		{
			hitsomething = true;
			GetComponent<UnityEngine.AudioSource>().PlayOneShot(explode);
			UnityEngine.Vector3 explosionPosition = gameObject.transform.position;
			UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, explosionRadius + RocketLauncherRange * 5);
			foreach (UnityEngine.Collider hit in colliders)
			{

				if (!hit)
					continue;
				// add force

				if (hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>() != null && hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic == false)
				{
					UnityEngine.Vector3 direction = hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position - MyTr.position;

					hit.GetComponent<UnityEngine.Collider>().gameObject.GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(direction.normalized, hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position, UnityEngine.ForceMode.Impulse);

				}
				if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 10)
				{
					UnityEngine.Object.Instantiate(explosionparticlesLandMine, hit.GetComponent<UnityEngine.Collider>().gameObject.transform.position, explosionparticlesLandMine.gameObject.transform.rotation);
					UnityEngine.Object.Destroy(hit.GetComponent<UnityEngine.Collider>().gameObject);
				}
				if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 16 && hit.GetComponent<UnityEngine.Collider>().gameObject.active == true)
					hit.gameObject.SendMessage("GotHit", (int)(RocketLauncherImpact * 10), UnityEngine.SendMessageOptions.DontRequireReceiver);
				// On this path layer 17 also requires an active object before GotHit is sent.
				if (hit.GetComponent<UnityEngine.Collider>().gameObject.layer == 17 && hit.GetComponent<UnityEngine.Collider>().gameObject.active == true)
					hit.gameObject.SendMessage("GotHit", (int)(RocketLauncherImpact * 10), UnityEngine.SendMessageOptions.DontRequireReceiver);


			}
			// The explosion uses the rocket's current position, which equals the saved one since
			// nothing moves it within this frame.
			UnityEngine.Object.Instantiate(explosionPrefab, gameObject.transform.position, gameObject.transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
