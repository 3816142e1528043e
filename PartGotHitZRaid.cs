/*
 * Relays a hit to MyParent as a GotHit message carrying this part's fixed HitPoints.
 */
using UnityEngine;

[System.Serializable]
public class PartGotHitZRaid : MonoBehaviour{
	
	public GameObject MyParent;
	
	public int HitPoints;
	
	public void Start () {
		
	}

	public void GotHit () {
		 MyParent.gameObject.SendMessage("GotHit",HitPoints);
	}

	public void Main () {
	}

}
