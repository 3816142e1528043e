/*
 * Drives the engine-only game scripts by building small scenes, advancing simulated time through
 * SceneTest's Host, and checking what each script leaves behind. Each test creates its objects
 * with plain GameObject calls or Make, then steps frames or runs seconds. It then asserts on
 * transforms, components, PlayerPrefs or Application state. An object a script has destroyed reads
 * false in Assert.True and Assert.False, because Unity's Object converts to bool that way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-13: the scripts that need only the engine.
public class EngineJobsTests : SceneTest
{
	[Fact]
	public void CoinFarBehindThePlayerIsRemovedAndANearOneKept()
	{
		// The player sits at z=20, so the far coin is 11 units behind it and the near one 9; the
		// test expects the removal threshold to fall between those two distances within 1.1
		// seconds.
		Make("Player", new Vector3(0, 0, 20), "Player");
		var far = Make("Far", new Vector3(0, 0, 9)).AddComponent<CoinControl>();
		var near = Make("Near", new Vector3(0, 0, 11)).AddComponent<CoinControl>();
		// Only the near coin is flagged as a coin and given a height, so its kept y of 1 and its
		// nonzero yaw show that the coin behaviour ran on it.
		near.IsCoin = true;
		near.Y = 1;
		Host.Run(1.1f);
		Assert.False(far);
		Assert.True(near);
		Assert.Equal(1, near.transform.position.y);
		Assert.NotEqual(0, near.transform.eulerAngles.y);
	}

	[Fact]
	public void CraneRemovesItselfAfterSevenSeconds()
	{
		var crane = new GameObject("Crane").AddComponent<CraneControl>();
		// Running 6.9 seconds and then 0.2 more brackets the seven-second lifetime, with the check
		// made at 7.1 seconds.
		Host.Run(6.9f);
		Assert.True(crane);
		Host.Run(0.2f);
		Assert.False(crane);
	}

	[Fact]
	public void MenuPieceSpinsAboutARandomAxis()
	{
		var piece = new GameObject("Piece").AddComponent<MenuPiecesRotation>();
		// One step lets the component choose its axis before X, Y and Z are read; the axis must
		// then have a length from 0.01 to 1.8, and the rotation must have moved more than a degree
		// from identity.
		Host.Step();
		var axis = new Vector3(piece.X, piece.Y, piece.Z);
		Host.Run(0.5f);
		Assert.InRange(axis.magnitude, 0.01f, 1.8f);
		Assert.True(Quaternion.Angle(Quaternion.identity, piece.transform.rotation) > 1);
	}

	[Fact]
	public void MenuCoinSpinsBackwardAboutZ()
	{
		var coin = new GameObject("Coin").AddComponent<CoinMenuControl>();
		Host.Run(0.5f);
		// 310 degrees is 50 degrees backward about z after half a second, compared to whole
		// degrees.
		Assert.Equal(310, coin.transform.eulerAngles.z, 0);
	}

	[Fact]
	public void MenuCarDrivesForwardAndItsWheelsSpinWithSpeed()
	{
		var car = new GameObject("Car").AddComponent<CarMenuTranslate>();
		var wheel = new GameObject("Wheel");
		wheel.transform.parent = car.transform;
		car.mywheels = new[] { wheel.transform };
		car.speed = 2;
		car.wheelspeed = 20;
		Host.Run(1);
		// At speed 2 for one second the car moves 2 along z, and the wheel's 40 degrees is
		// wheelspeed 20 times speed 2 over that second.
		Assert.Equal(2, car.transform.position.z, 3);
		Assert.Equal(40, wheel.transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void MenuCarBobsBetweenMinimumAndMaximum()
	{
		var car = new GameObject("Car").AddComponent<CarMenuPingPong>();
		car.minimum = 1;
		car.maximum = 3;
		car.speed = 0.2f;
		float low = 10, high = -10;
		Host.Step();
		// Low is only sampled after step 50, so the first steps, taken while the car is still near
		// its starting height of 0, cannot pull it down; high is sampled throughout and may
		// overshoot maximum 3 by up to 0.2.
		for (int i = 0; i < 200; i++)
		{
			Host.Step();
			if (i > 50) low = Mathf.Min(low, car.transform.position.y);
			high = Mathf.Max(high, car.transform.position.y);
		}
		Assert.InRange(high, 3.1f, 3.2f);
		Assert.InRange(low, 0.8f, 1.1f);
	}

	[Fact]
	public void EachCarFromOnePrefabPaintsAllItsPartsWithItsOwnPick()
	{
		var paint = new Material();
		var grab = new GameObject("Car").AddComponent<CarGrabTextures>();
		grab.MyMaterial = Enumerable.Range(0, 12).Select(i => new Texture2D(4, 4)).ToArray();
		grab.MyBody = new[] { "Body", "Hood" }.Select(n => new GameObject(n).AddComponent<Renderer>()).ToArray();
		foreach (var part in grab.MyBody) { part.transform.parent = grab.transform; part.sharedMaterial = paint; }
		Host.Prefab(grab.gameObject);
		Random.seed = 1;  // three different picks
		var cars = Enumerable.Range(0, 3).Select(i => Object.Instantiate(grab)).ToArray();
		Host.Step();
		// Three clones must show three textures, each from MyMaterial, with both parts of a car
		// sharing one texture; because the shared material paint keeps a null texture, each clone
		// must have painted a material of its own.
		var shown = cars.Select(c => c.MyBody[0].sharedMaterial.mainTexture).ToArray();
		Assert.Equal(3, shown.Distinct().Count());
		Assert.All(cars, c => Assert.Same(c.MyBody[0].sharedMaterial.mainTexture, c.MyBody[1].sharedMaterial.mainTexture));
		Assert.All(shown, t => Assert.Contains(t, grab.MyMaterial));
		Assert.Null(paint.mainTexture);
	}

	[Fact]
	public void ConstrainMotionRemovesMotionOnlyAlongTheAxesLeftOn()
	{
		var body = new GameObject("Body");
		var rb = body.AddComponent<Rigidbody>();
		var constrain = body.AddComponent<ConstrainMotion>();
		constrain.xMotion = false;
		rb.velocity = new Vector3(0, 4, 3);
		// With xMotion off, five steps must bring the y and z velocity to zero, while a pure x
		// velocity survives a further step unchanged.
		Host.Step(5);
		Assert.Equal(Vector3.zero, rb.velocity);
		rb.velocity = new Vector3(2, 0, 0);
		Host.Step();
		Assert.Equal(new Vector3(2, 0, 0), rb.velocity);
	}

	[Fact]
	public void SavedEffectsVolumeIsApplied()
	{
		PlayerPrefs.SetFloat("CurEffectsVolume", 0.3f);
		var source = new GameObject("Sound").AddComponent<AudioSource>();
		source.gameObject.AddComponent<VolumeControlMe>();
		var unsaved = new GameObject("Other").AddComponent<AudioSource>();
		Host.Step();
		Assert.Equal(0.3f, source.volume);
		// The key is deleted before VolumeControlMe is added to the second source, so with nothing
		// saved its own 0.7 must stay.
		PlayerPrefs.DeleteKey("CurEffectsVolume");
		unsaved.volume = 0.7f;
		unsaved.gameObject.AddComponent<VolumeControlMe>();
		Host.Step();
		Assert.Equal(0.7f, unsaved.volume);
	}

	[Fact]
	public void EachWindmillFromOnePrefabLoopsItsClipAtItsOwnSpeed()
	{
		var go = new GameObject("Windmill");
		var play = go.AddComponent<AnimationSimplePlay>();
		play.MyAnimation = go.AddComponent<Animation>();
		play.animationName = "spin";
		Host.Prefab(go);
		// Each clone gets its own speed right after instantiation; after 3 seconds the clip times
		// are 2×3=6 and 0.5×3=1.5.
		var mills = new[] { 2f, 0.5f }.Select(speed => { var m = Object.Instantiate(play); m.speed = speed; return m; }).ToArray();
		Host.Run(3);
		Assert.All(mills, m => Assert.True(m.MyAnimation.IsPlaying("spin")));
		Assert.Equal(new[] { 2f, 0.5f }, mills.Select(m => m.MyAnimation["spin"].speed));
		Assert.Equal(6, mills[0].MyAnimation["spin"].time, 1);
		Assert.Equal(1.5, mills[1].MyAnimation["spin"].time, 1);
	}

	[Fact]
	public void IntroLoadsTheMenuAfterItsWait()
	{
		new GameObject("Intro").AddComponent<IntroductionControl>().WaitTime = 2;
		Host.Run(1.9f);
		// Before the two-second wait ends no level has loaded, so loadedLevelName is still empty.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsOpenTheUrlAndTheMailComposer()
	{
		var button = new GameObject("Button");
		button.AddComponent<OpenURL>().URLAddress = "https://example.com/game";
		button.AddComponent<OpenEmailComposer>().EmailAddress = "team@example.com";
		Host.Step();
		// One OnClick reaches both components on the button; the URL is expected first, and the
		// mail link second, starting with the address and a subject query.
		button.SendMessage("OnClick");
		Assert.Equal("https://example.com/game", Application.openedURLs[0]);
		Assert.StartsWith("mailto:team@example.com?subject=", Application.openedURLs[1]);
	}
}
