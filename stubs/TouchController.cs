// Replacement for the touch controller library (outside code, not served by NuGet) and its demo
// character: the members DualStickGameController calls, written from that caller. Sticks and zones
// take the engine's touches (Input, fed by Host.Touch) that begin inside their screen rects.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum TouchCoordSys { Screen, InnerBoxPercent }

[Serializable]
public class TouchStick
{
	public enum StickDir { Neutral, U, UR, R, DR, D, DL, L, UL }

	// Screen pixels, origin bottom left; the stick's centre is the middle, its radius half the shorter side.
	public Rect rect;
	internal int finger = -1;
	Vector2 pos;

	public bool Pressed() => finger >= 0;
	public Vector2 GetVec()
	{
		if (finger < 0) return Vector2.zero;
		Vector2 v = (pos - rect.center) / (Mathf.Min(rect.width, rect.height) / 2);
		return v.magnitude > 1 ? v / v.magnitude : v;
	}
	public float GetTilt() => GetVec().magnitude;
	// 0 points up, growing clockwise.
	public float GetAngle()
	{
		Vector2 v = GetVec();
		return Mathf.Repeat(Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg, 360);
	}
	public StickDir GetDigitalDir() => GetTilt() == 0 ? StickDir.Neutral : (StickDir)(Mathf.FloorToInt((GetAngle() + 22.5f) / 45) % 8 + 1);
	public Vector3 GetVec3d()
	{
		Vector2 v = GetVec();
		return new Vector3(v.x, 0, v.y);
	}

	internal void Begin(Touch t) { finger = t.fingerId; pos = t.position; }
	internal void Poll()
	{
		if (finger < 0) return;
		bool found = TouchController.Find(finger, out Touch t);
		if (found) pos = t.position;
		if (!found || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) finger = -1;
	}
}

[Serializable]
public class TouchZone
{
	// Screen pixels, origin bottom left.
	public Rect rect;
	readonly List<int> fingers = new List<int>();
	// The press: the mean of its fingers, where it started (a second finger starts a multi-touch) and when.
	Vector2 pos, startPos, delta;
	float startTime;
	bool uniReleased, multiReleased;
	Vector2 uniStart, uniEnd, uniVel, multiStart, multiEnd, multiVel;

	public bool UniPressed() => fingers.Count == 1;
	public bool MultiPressed() => fingers.Count == 2;
	public bool JustUniReleased() => uniReleased;
	public bool JustMultiReleased() => multiReleased;
	public float GetMultiTouchDuration() => Time.time - startTime;
	public Vector2 GetMultiPos() => pos;
	public Vector2 GetMultiDragDelta(bool percentOfZone = false) => percentOfZone ? new Vector2(delta.x / rect.width, delta.y / rect.height) : delta;
	public Vector2 GetReleasedUniStartPos(TouchCoordSys cs = TouchCoordSys.Screen) => In(cs, uniStart);
	public Vector2 GetReleasedUniEndPos(TouchCoordSys cs = TouchCoordSys.Screen) => In(cs, uniEnd);
	public Vector2 GetReleasedMultiStartPos(TouchCoordSys cs = TouchCoordSys.Screen) => In(cs, multiStart);
	public Vector2 GetReleasedMultiEndPos(TouchCoordSys cs = TouchCoordSys.Screen) => In(cs, multiEnd);
	// The velocity is the motion of the last frame before release; the vector runs from start to end.
	public Vector2 GetReleasedUniDragVel() => uniVel;
	public Vector2 GetReleasedUniDragVec() => uniEnd - uniStart;
	public Vector2 GetReleasedMultiDragVel() => multiVel;
	public Vector2 GetReleasedMultiDragVec() => multiEnd - multiStart;
	// The cell of a horzSegments x vertSegments grid that a 0...1 position falls in, row by row from the bottom left.
	public static int GetBoxPortion(int horzSegments, int vertSegments, Vector2 pos) =>
		Mathf.Clamp(Mathf.FloorToInt(pos.y * vertSegments), 0, vertSegments - 1) * horzSegments
		+ Mathf.Clamp(Mathf.FloorToInt(pos.x * horzSegments), 0, horzSegments - 1);

	Vector2 In(TouchCoordSys cs, Vector2 p) => cs == TouchCoordSys.Screen ? p : new Vector2((p.x - rect.x) / rect.width, (p.y - rect.y) / rect.height);

	internal bool Full => fingers.Count == 2;
	internal void Begin(Touch t)
	{
		fingers.Add(t.fingerId);
		pos = fingers.Count == 1 ? t.position : (pos + t.position) / 2;
		startPos = pos; startTime = Time.time; delta = Vector2.zero;
	}
	internal void Release() { fingers.Clear(); uniReleased = multiReleased = false; }
	// Lifting any finger of the press releases it; it counts as a multi-touch if two fingers held it.
	internal void Poll()
	{
		uniReleased = multiReleased = false;
		if (fingers.Count == 0) return;
		Vector2 sum = Vector2.zero;
		bool over = false;
		foreach (int id in fingers)
		{
			bool found = TouchController.Find(id, out Touch t);
			sum += found ? t.position : pos;
			over |= !found || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
		}
		delta = sum / fingers.Count - pos;
		pos += delta;
		if (!over) return;
		if (fingers.Count == 1) { uniReleased = true; uniStart = startPos; uniEnd = pos; uniVel = delta / Time.deltaTime; }
		else { multiReleased = true; multiStart = startPos; multiEnd = pos; multiVel = delta / Time.deltaTime; }
		fingers.Clear();
	}
}

[Serializable]
public class TouchController : MonoBehaviour
{
	// Set up in the Inspector; GetStick and GetZone take their index.
	public TouchStick[] sticks = new TouchStick[0];
	public TouchZone[] zones = new TouchZone[0];

	public TouchStick GetStick(int id) => sticks[id];
	public TouchZone GetZone(int id) => zones[id];

	public void DisableController()
	{
		foreach (TouchStick s in sticks) s.finger = -1;
		foreach (TouchZone z in zones) z.Release();
		enabled = false;
	}

	// Held touches move or end first; then each new touch goes to a free stick under it, else to
	// the last set-up zone under it that has room (a zone set up later lies on top).
	void Update()
	{
		foreach (TouchStick s in sticks) s.Poll();
		foreach (TouchZone z in zones) z.Poll();
		foreach (Touch t in Input.touches)
		{
			if (t.phase != TouchPhase.Began) continue;
			TouchStick stick = Array.Find(sticks, s => !s.Pressed() && s.rect.Contains(t.position));
			if (stick != null) { stick.Begin(t); continue; }
			TouchZone zone = Array.FindLast(zones, z => !z.Full && z.rect.Contains(t.position));
			if (zone != null) zone.Begin(t);
		}
	}

	internal static bool Find(int fingerId, out Touch touch)
	{
		foreach (Touch t in Input.touches)
			if (t.fingerId == fingerId) { touch = t; return true; }
		touch = default;
		return false;
	}
}

// The library's demo character: walks along the walk stick (stick 0) and faces along the fire stick (stick 1).
[Serializable]
public class DemoDualStickShooterCharaCS : MonoBehaviour
{
	public TouchController ctrl;
	public float speed = 5;
	bool paused;

	public void UpdateChara()
	{
		if (paused) return;
		TouchStick walk = ctrl.GetStick(0), fire = ctrl.GetStick(1);
		if (walk.Pressed()) transform.position += walk.GetVec3d() * speed * Time.deltaTime;
		if (fire.GetTilt() > 0) transform.rotation = Quaternion.LookRotation(fire.GetVec3d());
	}

	public void OnPause() { paused = true; }

	// While paused, a Resume button in the middle of the screen ends the pause and switches the controller back on.
	void OnGUI()
	{
		if (paused && GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 25, 100, 50), "Resume"))
		{
			paused = false;
			ctrl.enabled = true;
		}
	}
}
