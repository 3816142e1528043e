// PLACEHOLDER (to be replaced by the swipe issue): declarations only so the build compiles.
using System;
using UnityEngine;

[Serializable]
public class SwipeControl : MonoBehaviour
{
	public bool skipAutoSetup, clickEdgeToSwitch;
	public float maxValue, currentValue, startValue, partWidth, smoothValue;
	public Matrix4x4 matrix = Matrix4x4.identity;
	public void SetMouseRect(Rect r) { }
	public void CalculateEdgeRectsFromMouseRect() { }
	public void Setup() { }
}

[Serializable]
public class SwipeControlFor3D : SwipeControl { }

[Serializable]
public class ImageDisplay : MonoBehaviour
{
	public float matrixAngle;
}
