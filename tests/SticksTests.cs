using UnityEngine;
using Xunit;

// Job 36: DualStickGameController over the touch controller replacement and its demo character.
public class SticksTests : SceneTest
{
	// Screen 1024 x 768: walk stick bottom left, fire stick bottom right, the screen zone under
	// everything, the show-weapons zone top middle and seven weapon zones along the left edge.
	static readonly Vector2 Walk = new Vector2(100, 100), Fire = new Vector2(924, 100), ShowWeapons = new Vector2(512, 718);

	DualStickGameController game;
	DemoDualStickShooterCharaCS player;
	Camera cam;

	void Build(bool withCamera = true, bool withController = true)
	{
		var ctrl = Make("Controller", Vector3.zero).AddComponent<TouchController>();
		ctrl.sticks = new[] { new TouchStick { rect = new Rect(0, 0, 200, 200) }, new TouchStick { rect = new Rect(824, 0, 200, 200) } };
		var zones = new TouchZone[9];
		zones[0] = new TouchZone { rect = new Rect(0, 0, 1024, 768) };
		zones[1] = new TouchZone { rect = new Rect(462, 668, 100, 100) };
		for (int i = 2; i < 9; i++) zones[i] = new TouchZone { rect = new Rect(0, 200 + (i - 2) * 60, 60, 60) };
		ctrl.zones = zones;
		player = Make("Player", Vector3.zero).AddComponent<DemoDualStickShooterCharaCS>();
		player.ctrl = ctrl;
		cam = withCamera ? Make("Camera", new Vector3(0, 10, -8)).AddComponent<Camera>() : null;
		game = Make("Game", Vector3.zero).AddComponent<DualStickGameController>();
		game.ctrl = withController ? ctrl : null;
		game.player = player;
		game.cam = cam;
	}

	static void Tap(int finger, Vector2 at)
	{
		Host.Touch(finger, at, TouchPhase.Began); Host.Step();
		Host.Touch(finger, at, TouchPhase.Ended); Host.Step();
	}

	[Fact]
	public void WalkStickMovesThePlayerTheCameraFollowsAndTheFireStickTurnsIt()
	{
		Build();
		Host.Touch(0, Walk + new Vector2(0, 50), TouchPhase.Began);
		Host.Touch(1, Fire + new Vector2(50, 0), TouchPhase.Began);
		Host.Step(10);
		// Half tilt up: 5 units/s * 0.5 for 0.2 s along +z.
		Assert.Equal(new Vector3(0, 0, 0.5f), player.transform.position);
		Assert.Equal(new Vector3(0, 10, -7.5f), cam.transform.position);
		Assert.Equal(new Vector3(1, 0, 0), player.transform.forward);
		Assert.DoesNotContain(Host.Log, l => l.Contains("receiver") || l.Contains("Failed"));
	}

	[Fact]
	public void OnlyTheFrameAShowWeaponsTouchEndsPausesAndResumeWalksAgain()
	{
		Build();
		// A release on the screen zone beside it, and a show-weapons touch still held, pause nothing.
		Tap(2, new Vector2(400, 718));
		Host.Touch(3, ShowWeapons, TouchPhase.Began);
		Host.Touch(0, Walk + new Vector2(0, 50), TouchPhase.Began);
		Host.Step(5);
		Assert.Equal(new Vector3(0, 0, 0.25f), player.transform.position);
		Host.Touch(3, ShowWeapons, TouchPhase.Ended);
		Host.Step();
		Assert.False(game.ctrl.enabled);
		Host.Step(5);
		Assert.Equal(new Vector3(0, 0, 0.25f), player.transform.position);
		// Resume in the middle of the screen; a new walk touch then moves the player and the camera follows.
		Host.Click(new Vector2(512, 384));
		Assert.True(game.ctrl.enabled);
		Host.Touch(0, Walk, TouchPhase.Ended);
		Host.Touch(4, Walk + new Vector2(0, 50), TouchPhase.Began);
		Host.Step(5);
		Assert.Equal(new Vector3(0, 0, 0.5f), player.transform.position);
		Assert.Equal(new Vector3(0, 10, -7.5f), cam.transform.position);
	}

	[Fact]
	public void WithoutAControllerNothingMovesAndWithoutACameraAtStartTheOffsetIsTheDefault()
	{
		Build(withController: false);
		Host.Touch(0, Walk + new Vector2(0, 50), TouchPhase.Began);
		Host.Step(5);
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.Equal(new Vector3(0, 10, -8), cam.transform.position);

		Host.Reset();
		Build(withCamera: false);
		Host.Step();
		game.cam = cam = Make("Camera", new Vector3(0, 10, -8)).AddComponent<Camera>();
		Host.Step();
		Assert.Equal(player.transform.position + new Vector3(0, 5, -5), cam.transform.position);
	}
}
