using UnityEngine;

/// <summary>
/// The component is listed in the editor's Add Component menu under this path.
/// </summary>
[AddComponentMenu("ControlFreak-Demos-CS/DemoDualStickShooterGameCS")]
public class DualStickGameController : MonoBehaviour {

	/// <summary>
	/// These are the ids passed to ctrl.GetStick. They have to match the stick order configured on
	/// the TouchController.
	/// </summary>
	public const int STICK_WALK = 0;
	public const int STICK_FIRE = 1;

	/// <summary>
	/// These are the ids passed to ctrl.GetZone, in the same order as the zones configured on the
	/// TouchController.
	/// </summary>
	public const int ZONE_SCREEN = 0;
	public const int ZONE_SHOWWEAPONS = 1;
	/// <summary>
	/// The weapon zone ids run consecutively from 2 to 8, so weapon n has id ZONE_WEAPON01 + n - 1.
	/// For example, weapon 5 is 2 + 4 = 6.
	/// </summary>
	public const int ZONE_WEAPON01 = 2;
	public const int ZONE_WEAPON02 = 3;
	public const int ZONE_WEAPON03 = 4;
	public const int ZONE_WEAPON04 = 5;
	public const int ZONE_WEAPON05 = 6;
	public const int ZONE_WEAPON06 = 7;
	public const int ZONE_WEAPON07 = 8;

	public TouchController ctrl;

	public DemoDualStickShooterCharaCS player;

	public Camera cam;

	Vector3 camOfs;

	void Start () {
		if (cam != null && player != null) {
			// The offset is captured from the scene layout at Start, so the framing set up in the
			// editor is kept from then on. With the camera at (0, 10, -8) and the player at the
			// origin, camOfs becomes (0, 10, -8).
			camOfs = cam.transform.position - player.transform.position;
		} else {
			// This fallback puts the camera 5 units above and 5 behind the player. It is used
			// whenever either reference is missing at Start.
			camOfs = new Vector3(0.0f, 5.0f, -5.0f);
		}
	}

	void Update () {

		// With no controller or no player assigned, this whole method does nothing. The player is
		// not updated and the camera does not follow either.
		if (ctrl != null && player != null) {

			//Sticks================================================
			TouchStick walkStick = ctrl.GetStick(STICK_WALK);
			// Both sticks are fetched every frame, even when neither is touched.
			TouchStick fireStick = ctrl.GetStick(STICK_FIRE);

			//Zones=================================================
			TouchZone zoneScreen = ctrl.GetZone(ZONE_SCREEN);
			TouchZone zoneShowWeapons = ctrl.GetZone(ZONE_SHOWWEAPONS);

			TouchZone zoneWeapon01 = ctrl.GetZone(ZONE_WEAPON01);
			TouchZone zoneWeapon02 = ctrl.GetZone(ZONE_WEAPON02);
			TouchZone zoneWeapon03 = ctrl.GetZone(ZONE_WEAPON03);
			TouchZone zoneWeapon04 = ctrl.GetZone(ZONE_WEAPON04);
			TouchZone zoneWeapon05 = ctrl.GetZone(ZONE_WEAPON05);
			TouchZone zoneWeapon06 = ctrl.GetZone(ZONE_WEAPON06);
			// All nine zones are looked up every frame before any of them is tested.
			TouchZone zoneWeapon07 = ctrl.GetZone(ZONE_WEAPON07);

			//=========================================================================
			//Clean tutorial-style what and how can you read out from sticks/zones:
			//=========================================================================
			if (zoneShowWeapons.JustUniReleased()) {
				// The controller is disabled before the player is told to pause. Once disabled,
				// the stick and zone reads below stop receiving touches until something re-enables
				// it.
				ctrl.DisableController();
				// Pausing happens on release of the show-weapons zone, not on press. The rest of
				// the input readout is skipped for that frame.
				player.OnPause();
			} else {

				//Sticks================================================
				if (walkStick.Pressed()) {
					//Example: Get the degrees of axiss-aligned (non-rotated) finge position within stick
					//with local Y axis being pointed up:
					Vector2 fingerPos = walkStick.GetVec();

					//Example: Get the degrees of axis-aligned finger offset (positive Y points upwards)
					//relatively to middle:
					float tiltPercent = walkStick.GetTilt();

					//Example: If stick is configured to have user-controlled (outer) ring than GetAngle() will
					//return angle around middle in degrees (0, 45, 90 and so on): 
					float angle = walkStick.GetAngle();

					//Example: If stick is configured to be 4- or 3- or 8-way digital then you can read out
					//current one of four directions here:
					TouchStick.StickDir dir = walkStick.GetDigitalDir();

					//Read its local 3d position
					Vector3 walkVec3d = walkStick.GetVec3d();

				}

				// The fire stick gets the same set of readouts as the walk stick.
				if (fireStick.Pressed()) {
					Vector2 fingerPos = fireStick.GetVec();
					float tiltPercent = fireStick.GetTilt();
					float angle = fireStick.GetAngle();
					TouchStick.StickDir dir = fireStick.GetDigitalDir();
					Vector3 fireVec3d = fireStick.GetVec3d();
				}

				//Zones===========================================
				if (zoneScreen.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneScreen.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneScreen.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneScreen.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneScreen.GetMultiDragDelta(true);

				}

				if (zoneScreen.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneScreen.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneScreen.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneScreen.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneScreen.GetMultiDragDelta(true);

				}

				if (zoneScreen.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneScreen.GetReleasedMultiStartPos();
					// The start and end positions stay readable after the touch has lifted, so
					// they hold values in the frame where JustMultiReleased is true.
					Vector2 endPos = zoneScreen.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneScreen.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					// The release positions are taken in InnerBoxPercent coordinates, so the
					// portion is measured against the zone's inner box rather than the whole
					// screen.
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneScreen.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneScreen.GetReleasedMultiDragVel();
					// The velocity is speed at release, while the vector is the total drag from
					// start to end of the released touch.
					Vector2 mdragVec = zoneScreen.GetReleasedMultiDragVec();

				}

				if (zoneScreen.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneScreen.GetReleasedUniStartPos();
					Vector2 endPos = zoneScreen.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneScreen.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					// This is the same box-portion lookup as for multi-touch, but fed from the
					// single-touch release positions.
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneScreen.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneScreen.GetReleasedUniDragVel();
					// These are the single-touch release drag values, read the same way as the
					// multi-touch ones above.
					Vector2 mdragVec = zoneScreen.GetReleasedUniDragVec();

				}

				if (zoneShowWeapons.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneShowWeapons.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneShowWeapons.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneShowWeapons.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneShowWeapons.GetMultiDragDelta(true);

				}

				if (zoneShowWeapons.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneShowWeapons.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneShowWeapons.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneShowWeapons.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneShowWeapons.GetMultiDragDelta(true);

				}

				if (zoneShowWeapons.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneShowWeapons.GetReleasedMultiStartPos();
					Vector2 endPos = zoneShowWeapons.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneShowWeapons.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneShowWeapons.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneShowWeapons.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneShowWeapons.GetReleasedMultiDragVec();

				}

				if (zoneShowWeapons.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneShowWeapons.GetReleasedUniStartPos();
					Vector2 endPos = zoneShowWeapons.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneShowWeapons.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneShowWeapons.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneShowWeapons.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneShowWeapons.GetReleasedUniDragVec();

				}

				// Weapon zones 01 to 07 repeat the same four independent readouts in the same
				// order as the screen and show-weapons zones.
				if (zoneWeapon01.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon01.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon01.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon01.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon01.GetMultiDragDelta(true);

				}

				if (zoneWeapon01.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon01.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon01.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon01.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon01.GetMultiDragDelta(true);

				}

				if (zoneWeapon01.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon01.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon01.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon01.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon01.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon01.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon01.GetReleasedMultiDragVec();

				}

				if (zoneWeapon01.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon01.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon01.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon01.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon01.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon01.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon01.GetReleasedUniDragVec();

				}

				if (zoneWeapon02.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon02.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon02.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon02.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon02.GetMultiDragDelta(true);

				}

				if (zoneWeapon02.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon02.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon02.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon02.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon02.GetMultiDragDelta(true);

				}

				if (zoneWeapon02.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon02.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon02.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon02.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon02.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon02.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon02.GetReleasedMultiDragVec();

				}

				if (zoneWeapon02.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon02.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon02.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon02.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon02.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon02.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon02.GetReleasedUniDragVec();
				}
				
				if (zoneWeapon03.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon03.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon03.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon03.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon03.GetMultiDragDelta(true);

				}

				if (zoneWeapon03.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon03.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon03.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon03.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon03.GetMultiDragDelta(true);

				}

				if (zoneWeapon03.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon03.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon03.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon03.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon03.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon03.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon03.GetReleasedMultiDragVec();

				}

				if (zoneWeapon03.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon03.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon03.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon03.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon03.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon03.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon03.GetReleasedUniDragVec();

				}

				if (zoneWeapon04.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon04.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon04.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon04.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon04.GetMultiDragDelta(true);

				}

				if (zoneWeapon04.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon04.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon04.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon04.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon04.GetMultiDragDelta(true);

				}

				if (zoneWeapon04.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon04.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon04.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon04.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon04.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon04.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon04.GetReleasedMultiDragVec();

				}

				if (zoneWeapon04.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon04.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon04.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon04.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon04.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon04.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon04.GetReleasedUniDragVec();

				}

				if (zoneWeapon05.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon05.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon05.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon05.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon05.GetMultiDragDelta(true);

				}

				if (zoneWeapon05.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon05.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon05.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon05.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon05.GetMultiDragDelta(true);

				}

				if (zoneWeapon05.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon05.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon05.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon05.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon05.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon05.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon05.GetReleasedMultiDragVec();

				}

				if (zoneWeapon05.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon05.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon05.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon05.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon05.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon05.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon05.GetReleasedUniDragVec();

				}

				if (zoneWeapon06.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon06.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon06.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon06.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon06.GetMultiDragDelta(true);

				}

				if (zoneWeapon06.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon06.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon06.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon06.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon06.GetMultiDragDelta(true);

				}

				if (zoneWeapon06.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon06.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon06.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon06.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon06.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon06.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon06.GetReleasedMultiDragVec();

				}

				if (zoneWeapon06.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon06.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon06.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon06.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon06.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon06.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon06.GetReleasedUniDragVec();

				}

				if (zoneWeapon07.MultiPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon07.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon07.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon07.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon07.GetMultiDragDelta(true);

				}

				if (zoneWeapon07.UniPressed()) {
					//Example: How long is multitouch
					float dur = zoneWeapon07.GetMultiTouchDuration();

					//get current position of multitouch or last position of released multitouch
					Vector2 fingerPos = zoneWeapon07.GetMultiPos();

					//Example: Read out the multidrag relative motion of multitouch
					Vector2 mdragDelta = zoneWeapon07.GetMultiDragDelta();

					//Example: Read out the multidrag relative motion of multitouch in percent of finger movement
					//relatively of size of your controller zone 
					//(it is same thing as GetMultiDragDelta() when using CTRL-FREAK's default zone sizes and positions)
					Vector2 mdragDeltaPercent = zoneWeapon07.GetMultiDragDelta(true);

				}

				if (zoneWeapon07.JustMultiReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon07.GetReleasedMultiStartPos();
					Vector2 endPos = zoneWeapon07.GetReleasedMultiEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon07.GetReleasedMultiStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon07.GetReleasedMultiEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon07.GetReleasedMultiDragVel();
					Vector2 mdragVec = zoneWeapon07.GetReleasedMultiDragVec();
				}

				if (zoneWeapon07.JustUniReleased()) { 
					//Example: Read out multitouch positions:
					Vector2 startPos = zoneWeapon07.GetReleasedUniStartPos();
					Vector2 endPos = zoneWeapon07.GetReleasedUniEndPos();

					//Example: Determine surface segment that user touched at release beginning and end (as integer on a 3x3 grid)
					int startPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon07.GetReleasedUniStartPos(TouchCoordSys.InnerBoxPercent));
					int endPortion = TouchZone.GetBoxPortion(2, 2, zoneWeapon07.GetReleasedUniEndPos(TouchCoordSys.InnerBoxPercent));

					//Example: Read out multidrag velocities (when it concerns multitouch drags):
					Vector2 mdragVel = zoneWeapon07.GetReleasedUniDragVel();
					Vector2 mdragVec = zoneWeapon07.GetReleasedUniDragVec();
				}
			}

			//Do your stuff========================
			player.UpdateChara();

			// The camera is placed after UpdateChara so it uses the position the player reached
			// this frame. Moving it before that call would leave the view one frame behind the
			// character.
			if (cam != null) {
				// Only the position is offset; the camera's rotation is never touched, so it
				// slides with the player and keeps its original viewing angle. With camOfs (0, 10,
				// -8) and the player at (3, 0, 4), the camera goes to (3, 10, -4).
				cam.transform.position = player.transform.position + camOfs;
			}
			
		}
	}
}
