using System;
using UnityEngine;
[Serializable]
public class BarrelControl : MonoBehaviour
{
	public int HitPoints;

	public GameObject Explosion;

	// Blows up once the damage taken reaches HitPoints.
	public virtual void GotHit(int val){
		HitPoints -= val;
		if(HitPoints <= 0)
		{
			Instantiate(Explosion, transform.position, Explosion.transform.rotation);
			Destroy(gameObject);
		}
	}
}
