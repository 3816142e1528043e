// PLACEHOLDER (to be replaced by the sticks issue): declarations only so the build compiles.
using UnityEngine;

public enum TouchCoordSys { Screen, InnerBoxPercent }

public class TouchStick
{
	public enum StickDir { Neutral, U, UR, R, DR, D, DL, L, UL }
	public bool Pressed() => false;
	public Vector2 GetVec() => Vector2.zero;
	public float GetTilt() => 0;
	public float GetAngle() => 0;
	public StickDir GetDigitalDir() => StickDir.Neutral;
	public Vector3 GetVec3d() => Vector3.zero;
}

public class TouchZone
{
	public bool UniPressed() => false;
	public bool MultiPressed() => false;
	public bool JustUniReleased() => false;
	public bool JustMultiReleased() => false;
	public float GetMultiTouchDuration() => 0;
	public Vector2 GetMultiPos() => Vector2.zero;
	public Vector2 GetMultiDragDelta(bool percentOfZone = false) => Vector2.zero;
	public Vector2 GetReleasedUniStartPos(TouchCoordSys cs = TouchCoordSys.Screen) => Vector2.zero;
	public Vector2 GetReleasedUniEndPos(TouchCoordSys cs = TouchCoordSys.Screen) => Vector2.zero;
	public Vector2 GetReleasedMultiStartPos(TouchCoordSys cs = TouchCoordSys.Screen) => Vector2.zero;
	public Vector2 GetReleasedMultiEndPos(TouchCoordSys cs = TouchCoordSys.Screen) => Vector2.zero;
	public Vector2 GetReleasedUniDragVel() => Vector2.zero;
	public Vector2 GetReleasedUniDragVec() => Vector2.zero;
	public Vector2 GetReleasedMultiDragVel() => Vector2.zero;
	public Vector2 GetReleasedMultiDragVec() => Vector2.zero;
	public static int GetBoxPortion(int horzSegments, int vertSegments, Vector2 pos) => 0;
}

public class TouchController : MonoBehaviour
{
	public TouchStick GetStick(int id) => null;
	public TouchZone GetZone(int id) => null;
	public void DisableController() { }
}

public class DemoDualStickShooterCharaCS : MonoBehaviour
{
	public void UpdateChara() { }
	public void OnPause() { }
}
