/*
 * Serializable per-wheel record that pairs a WheelCollider with its graphic transform, along with
 * steering, drive, handbrake and skid-mark state.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
[Serializable]
public class WheelDataMPEnemy
{
    public float rotation;
    public WheelCollider coll;
    public Transform graphic;
    public float maxSteerAngle;
    public int lastSkidMark;
    public bool powered;
    public bool handbraked;
    public Quaternion originalRotation;
    /// <summary>
    /// lastSkidMark starts at -1 instead of the default 0.
    /// </summary>
    public WheelDataMPEnemy() => lastSkidMark = -1;
}
