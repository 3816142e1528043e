using System;
using UnityEngine;
[Serializable]
public class CameraFocusControl : MonoBehaviour
{
	// The camera turns to a spotted point and back to where it looked before.
	private Quaternion LookedBefore;

	public virtual void SpotZombie(Vector3 val){
		LookedBefore = transform.localRotation;
		transform.LookAt(val);
	}

	public virtual void FocusOut(){
		transform.localRotation = LookedBefore;
	}
}
