/*
 * Each frame sets this object's Y rotation to the control's smoothValue times 90 degrees, keeping
 * X and Z.
 */
using System;

[System.Serializable]
public class Example3D2 : UnityEngine.MonoBehaviour
{
	public SwipeControlFor3D swipeCtrl;
	public void Update()
	{
		float yRot = swipeCtrl.smoothValue * 90;
		UnityEngine.Vector3 currentRot = transform.eulerAngles;
		currentRot.y = yRot;
		transform.eulerAngles = currentRot;
	}
}
