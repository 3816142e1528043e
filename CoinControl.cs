/*
 * Keeps a pickup spinning and checks once per second whether the player has moved more than 10
 * units past it in z, destroying it if so.
 */
using System;
using UnityEngine;
[Serializable]
public class CoinControl : MonoBehaviour
{
	private Transform MyTr;
	public Transform Player;
	public bool DontRotate;
	
	public float X = 0;
	
	public float Y = 0;
	
	public float Z = 0;
    private float checkRate = 1f;
    private float nextCheck;

	public bool IsCoin;
	
	public virtual void Start(){
		MyTr = gameObject.GetComponent<Transform>();
		// Looks up the object tagged "Player" once in Start; Update relies on it being there.
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		if(IsCoin)
		{
			Vector3 tempPos = MyTr.position;
			tempPos.y = 1;
			MyTr.position = tempPos;
		}
		// Detaching from the parent keeps the world position but stops the parent's motion from
		// carrying the object.
		if(MyTr.parent != null)
		MyTr.parent = null;
	}

	public virtual void Update(){
		
		
	
		if(Time.time > nextCheck) {
		nextCheck = Time.time + checkRate;
		
		// With the player at z 50, an object at z 39 is removed because 40 > 39.
		if(Player.position.z-10 > MyTr.position.z)
		{
			Destroy(this.gameObject);
		}
		}
		
		if(DontRotate == false)
		MyTr.Rotate(X*Time.deltaTime*100,Y*Time.deltaTime*100,Z*Time.deltaTime*100);
    }
}
