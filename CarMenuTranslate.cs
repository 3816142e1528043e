/*
 * Moves the object forward at speed and spins each listed wheel at a rate of wheelspeed times
 * speed, both per second.
 */
using System;
using UnityEngine;

[Serializable]
public class CarMenuTranslate : MonoBehaviour
{
	public Transform[] mywheels;
	public float speed;
	public float wheelspeed;
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		foreach(Transform mywheel in mywheels)
		{
			mywheel.Rotate(Vector3.right * Time.deltaTime * wheelspeed * speed);
		}
	}
	

}
