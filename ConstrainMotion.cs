using System;
using UnityEngine;

// Eliminate motion along each axis. 
// Try disabling all axes on an object that's outside a moving object to see how what it ment by "motion along an axis".
[Serializable]
[AddComponentMenu("Physics/Constrain Motion")]
public class ConstrainMotion : MonoBehaviour
{
	public bool xMotion = true ;
	public bool yMotion = true ;
	public bool zMotion = true ;
	
	public virtual void FixedUpdate(){
		
		
			var tempVel = transform.InverseTransformDirection ( GetComponent<Rigidbody>().velocity );
			
			if ( !xMotion )
				tempVel.x = 0;
			
			if ( !yMotion )
				tempVel.y = 0;
			
			if ( !zMotion )
				tempVel.z = 0;
			
			// Works in the body's local axes. VelocityChange applies the negated velocity
			// instantly, ignoring mass. A Rigidbody is required.
			GetComponent<Rigidbody>().AddRelativeForce ( -tempVel, ForceMode.VelocityChange );
	}

}
