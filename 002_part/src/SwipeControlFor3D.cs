using System;
using UnityEngine;

/// <summary>
/// The swipe control for a 3D object, which has no GUI rect of its own: the whole screen is swiped.
/// </summary>
[Serializable]
public class SwipeControlFor3D : SwipeControl
{
	public override void Setup()
	{
		SetMouseRect(new Rect(0, 0, Screen.width, Screen.height));
		base.Setup();
	}
}
