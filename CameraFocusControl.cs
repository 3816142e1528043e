using System;
using UnityEngine;
[Serializable]
public class CameraFocusControl : MonoBehaviour
{
	// The camera turns to a spotted point and back to where it looked before the first of the spots still open.
	private Quaternion LookedBefore;

	private int OpenSpots;

	public virtual void SpotZombie(Vector3 val){
		if (OpenSpots++ == 0)
			LookedBefore = transform.localRotation;
		transform.LookAt(val);
	}

	public virtual void FocusOut(){
		if (OpenSpots > 0 && --OpenSpots > 0)
			return;
		transform.localRotation = LookedBefore;
	}
}
