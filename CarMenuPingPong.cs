/*
 * Bobs the object up and down each frame by lerping its height toward a target that flips whenever
 * the height passes the top or bottom threshold.
 */
using System;
using UnityEngine;

[Serializable]
public class CarMenuPingPong : MonoBehaviour
{
	public float minimum = 3.0f;
	public float maximum = 3.0f;
	public float speed = 1.0f;
	private float target;
	private Transform myTransform;
	private bool goingdown;
	
	
	public virtual void Start(){
		myTransform = transform;
		target = maximum;
	}

	public virtual void Update(){

		var tempVec = myTransform.position;
		// speed is a per-frame Lerp factor, not scaled by time; at 1 the object jumps straight to
		// the target, and with the defaults of 3 the height alternates between 3.4 and 3.0 frame
		// by frame.
		tempVec.y = Mathf.Lerp(myTransform.position.y, target+0.2f, speed);
		myTransform.position = tempVec;
		
		if(transform.position.y >= maximum+0.1f)
		{
			target = minimum-0.2f;
			
		}
		else if(transform.position.y <= minimum+0.1f)
		{
			target = maximum+0.2f;
		}
		
	}
	
}
