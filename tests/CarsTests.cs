/*
 * Builds small car scenes, advances them frame by frame with Host.Step, and drives them as the
 * game's inputs would: touches through Host.Touch for the mobile car, and string messages through
 * SendMessage for the enemy car. The assertions then read flare brightness, the car's transform,
 * Rigidbody, WheelColliders and AudioSource after a known number of steps, so the frame counts in
 * each test are part of what is checked.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 37-38: the brake lights of the mobile car and the networked enemy car.
public class CarsTests : SceneTest
{
	/// <summary>
	/// Builds a car with both controllers and two flares on separate objects, then steps once
	/// before returning, so the touches in the first test start from the brightness that step
	/// leaves, 0.5.
	/// </summary>
	static LensFlare[] BrakeLightsCar()
	{
		var car = Make("Car", Vector3.zero);
		car.AddComponent<MobileCarController>();
		var lights = car.AddComponent<BrakeLights>();
		lights.brakeLights = new[] { Make("BrakeL", Vector3.zero).AddComponent<LensFlare>(), Make("BrakeR", Vector3.zero).AddComponent<LensFlare>() };
		Host.Step();
		return lights.brakeLights;
	}

	/// <summary>
	/// Steps the given number of frames and records the flare's brightness after each one, rounded
	/// to 4 places so sums of 0.1 steps compare exactly; seven braking frames from 0.5 read 0.6,
	/// 0.7, 0.8, 0.9, then 1 three times.
	/// </summary>
	static float[] Glow(LensFlare flare, int frames) =>
		Enumerable.Range(0, frames).Select(_ => { Host.Step(); return (float)Math.Round(flare.brightness, 4); }).ToArray();

	[Fact]
	public void BrakeLightsBrightenWhileTheBrakeIsTouchedAndDimWhenReleased()
	{
		var flares = BrakeLightsCar();
		Assert.Equal(0.5f, flares[0].brightness);
		Host.Touch(0, new Vector2(100, 300), TouchPhase.Began);
		Assert.Equal(new[] { 0.6f, 0.7f, 0.8f, 0.9f, 1f, 1f, 1f }, Glow(flares[1], 7));
		Host.Touch(0, new Vector2(100, 300), TouchPhase.Ended);
		// After release the brightness falls by 0.1 a frame from 1 and stops at 0.5, the level the
		// car started at.
		Assert.Equal(new[] { 0.9f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f, 0.5f }, Glow(flares[0], 7));
	}

	[Fact]
	public void OnlyATouchHeldOnTheLeftHalfBrakes()
	{
		var flares = BrakeLightsCar();
		// A touch exactly at Screen.width / 2 does not brake; only x below the half counts, so
		// touch 1, one pixel to its left, does.
		Host.Touch(0, new Vector2(Screen.width / 2, 300), TouchPhase.Began);
		Assert.Equal(new[] { 0.5f, 0.5f }, Glow(flares[0], 2));
		Host.Touch(1, new Vector2(Screen.width / 2 - 1, 300), TouchPhase.Began);
		Assert.Equal(new[] { 0.6f, 0.7f }, Glow(flares[0], 2));
		Host.Touch(1, new Vector2(Screen.width / 2 - 1, 300), TouchPhase.Ended);
		// With touch 1 ended the brightness falls back from 0.7, while touch 0, still held on the
		// midline, still does not brake.
		Assert.Equal(new[] { 0.6f }, Glow(flares[0], 1));
	}

	// The enemy car as a scene holds it: body collider, four wheel graphics, renderers, a waypoint and
	// a playing engine sound; its x is away from the pinned lane.
	static CarEnemyMultiPlayer EnemyCar(float z)
	{
		var go = Make("EnemyCar", new Vector3(0, 0.5f, z));
		go.AddComponent<BoxCollider>();
		var car = go.AddComponent<CarEnemyMultiPlayer>();
		// Each wheel graphic is placed in world space beside the body and then parented; the
		// parent setter keeps its world position, so WheelCollider positions can later be compared
		// with these.
		Transform Wheel(float x, float wz)
		{
			var w = Make("Wheel", new Vector3(x, 0.5f, z + wz));
			w.transform.parent = go.transform;
			return w.transform;
		}
		car.wheelFL = Wheel(-0.8f, 1.3f); car.wheelFR = Wheel(0.8f, 1.3f);
		car.wheelBL = Wheel(-0.8f, -1.3f); car.wheelBR = Wheel(0.8f, -1.3f);
		car.carbody = go.AddComponent<Renderer>();
		car.carwheel01 = car.wheelFL.gameObject.AddComponent<Renderer>();
		car.carwheel02 = car.wheelFR.gameObject.AddComponent<Renderer>();
		car.carwheel03 = car.wheelBL.gameObject.AddComponent<Renderer>();
		car.carwheel04 = car.wheelBR.gameObject.AddComponent<Renderer>();
		// Twelve distinct textures, so the MyCars test can check by reference that kind 11 applies
		// MyMaterial[11].
		car.MyMaterial = Enumerable.Range(0, 12).Select(i => (Texture)new Texture2D(i, i)).ToArray();
		car.cogY = -0.4f;
		car.waypoint = Make("Waypoint", new Vector3(7, 0, 200));
		// The AudioSource is fetched, not added, so this relies on the object already having one
		// once CarEnemyMultiPlayer is added; otherwise sound.clip would throw. The tests read the
		// Rigidbody the same way.
		var sound = go.GetComponent<AudioSource>();
		sound.clip = AudioClip.Create("engine", 44100, 1, 44100, false);
		sound.loop = true;
		sound.Play();
		return car;
	}

	[Fact]
	public void EnemyCarRunsOnItsWheelsAtTheReceivedPositionAndSpeed()
	{
		var car = EnemyCar(0);
		var body = car.GetComponent<Rigidbody>();
		// The first step is what creates the four WheelColliders checked next, under the car root
		// and at the x and z of the wheel graphics.
		Host.Step();
		var wheels = car.GetComponentsInChildren<WheelCollider>();
		Assert.Equal(4, wheels.Length);
		Assert.Equal(new[] { car.wheelFL, car.wheelFR, car.wheelBL, car.wheelBR }.Select(w => (w.position.x, w.position.z)), wheels.Select(w => (w.transform.position.x, w.transform.position.z)));
		Assert.All(wheels, w =>
		{
			Assert.Same(car.transform, w.transform.parent);
			Assert.Equal((0.3f, 1000f, 200f, 0f, 0f, 0.45f), (w.suspensionDistance, w.suspensionSpring.spring, w.suspensionSpring.damper, w.forwardFriction.stiffness, w.sidewaysFriction.stiffness, w.radius));
		});
		Assert.Equal(-0.4f, body.centerOfMass.y);

		// The message is z then speed. The car was built at x 0 and is moved to the lane value
		// 7.137651, and z reads 12.7, which is 12.5 + 10 × 0.02.
		car.SendMessage("drivervalue", "12.5,10");
		Host.Step(3);
		Assert.Equal(7.137651f, car.transform.position.x);
		Assert.Equal(12.7f, car.transform.position.z, 3);
		Assert.Equal(10f, body.velocity.z);
		// On the ground at y = 0 each wheel's rim touches it; at 10 m/s the wheels turn 36° a step
		// and the engine runs at 300 wheel RPM x 2.66 x 3.4 in first gear.
		Assert.All(new[] { car.wheelFL, car.wheelBR }, w => Assert.Equal(0.45f, w.position.y, 4));
		Quaternion turned = car.wheelFL.localRotation;
		Host.Step();
		Assert.Equal(36f, Quaternion.Angle(turned, car.wheelFL.localRotation), 1);
		var sound = car.GetComponent<AudioSource>();
		// Pitch and volume rise from 0.5 in proportion to the engine RPM over 6000: 0.5 + 0.8 ×
		// 2713.2 / 6000 ≈ 0.862 for pitch and 0.5 + 0.2 × 2713.2 / 6000 ≈ 0.590 for volume.
		Assert.Equal(0.5f + 0.8f * 2713.2f / 6000, sound.pitch, 3);
		Assert.Equal(0.5f + 0.2f * 2713.2f / 6000, sound.volume, 3);

		// With user input switched off, FlipCar takes the car from a 40° roll back to upright,
		// sets its y to 1 and clears its velocity.
		car.SendMessage("SetEnableUserInput", false);
		car.transform.rotation = Quaternion.Euler(0, 0, 40);
		car.SendMessage("FlipCar");
		Assert.Equal(Vector3.up, car.transform.up);
		Assert.Equal(1f, car.transform.position.y, 4);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.DoesNotContain(Host.Log, l => l.Contains("Failed") || l.Contains("no receiver"));
	}

	[Fact]
	public void DriverValueIsZThenSpeedAndAMessageWithoutSpeedIsRefused()
	{
		var car = EnemyCar(0);
		Host.Step();
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a device with comma decimals
		// The culture is restored in finally, so a failing call cannot leave later tests parsing
		// with comma decimals.
		try { car.SendMessage("drivervalue", "-3.25,-4"); } finally { CultureInfo.CurrentCulture = culture; }
		Host.Step();
		// -3.33 is -3.25 + (-4) × 0.02, the received z advanced by the received speed, which
		// follows the same rule that gives 12.7 and 40.1 in the other tests.
		Assert.Equal((-3.33f, -4f), ((float)Math.Round(car.transform.position.z, 2), car.GetComponent<Rigidbody>().velocity.z));
		// A message with no comma throws, and z still reads -3.33 two steps later, so nothing from
		// it is applied.
		Assert.ThrowsAny<Exception>(() => car.SendMessage("drivervalue", "30"));
		Host.Step(2);
		Assert.Equal(-3.33f, car.transform.position.z, 3);
	}

	[Fact]
	public void CarKindsAboveTenGetTheStrongEngineWithTheFirstBand()
	{
		var car = EnemyCar(0);
		Host.Step();
		car.SendMessage("MyCars", "10");
		Assert.Equal((4000, 3000, 8000, 3500, 7500), (car.maxTorque, car.minRPM, car.maxRPM, car.shiftDownRPM, car.shiftUpRPM));
		car.SendMessage("MyCars", "11");
		Assert.Equal((6000, 1000, 6000, 1500, 5500), (car.maxTorque, car.minRPM, car.maxRPM, car.shiftDownRPM, car.shiftUpRPM));
		Assert.All(new[] { car.carbody, car.carwheel01, car.carwheel04 }, r => Assert.Same(car.MyMaterial[11], r.material.mainTexture));
		Assert.Equal(3000f, car.GetComponent<Rigidbody>().mass);
	}

	[Fact]
	public void FinishTriggerOrDetonationStopsTheCar()
	{
		var car = EnemyCar(0);
		var blown = EnemyCar(-100);
		// Both triggers sit at the lane x, so the car overlaps each one once its z arrives there;
		// only the Finish-tagged one at z 40 may stop it.
		Make("Marker", new Vector3(7.137651f, 0.5f, 20)).AddComponent<SphereCollider>().isTrigger = true;
		Make("Finish", new Vector3(7.137651f, 0.5f, 40), "Finish").AddComponent<SphereCollider>().isTrigger = true;
		Host.Step();
		// 20 + 5 × 0.02 places the car at 20.1, inside the untagged Marker sphere, and the car
		// must keep running there.
		car.SendMessage("drivervalue", "20,5");
		Host.Step(2);
		Assert.True(car.enabled && car.GetComponent<AudioSource>().isPlaying && !car.GetComponent<Rigidbody>().isKinematic);

		car.SendMessage("drivervalue", "40,5");
		Host.Step();
		Assert.False(car.enabled);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(car.GetComponent<AudioSource>().isPlaying);
		// Once finished, the car ignores new positions: 60 is not applied, and z stays at the 40.1
		// set by the finishing message.
		car.SendMessage("drivervalue", "60,5");
		Host.Step(2);
		Assert.Equal(40.1f, car.transform.position.z, 3);

		// The second car, at z -100, is far from both triggers, so only Detonate can have stopped
		// it.
		blown.SendMessage("Detonate", "1");
		Host.Step();
		Assert.True(blown.GetComponent<Rigidbody>().isKinematic);
		Assert.False(blown.GetComponent<AudioSource>().isPlaying);
	}
}
