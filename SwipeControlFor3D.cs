using System;
using UnityEngine;

/// <summary>
/// The swipe control for a 3D object, which has no GUI rect of its own: set up by itself, it swipes the whole screen.
/// </summary>
[Serializable]
public class SwipeControlFor3D : SwipeControl
{
}
