// Does the host's part: builds a small scene from the game's components, as Unity loads one, and
// runs three seconds of frames through the engine stand-in.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 0, 20);

		// FarCoin sits at z 5 and NearCoin at z 15. With the Player at z 20, they are 15 and 5
		// units behind it, which are the distances the last two lines print.
		var farCoin = new GameObject("FarCoin").AddComponent<CoinControl>();
		farCoin.IsCoin = true;
		farCoin.Y = 1;
		farCoin.transform.position = new Vector3(0, 0, 5);
		var nearCoin = new GameObject("NearCoin").AddComponent<CoinControl>();
		nearCoin.IsCoin = true;
		nearCoin.Y = 1;
		nearCoin.transform.position = new Vector3(0, 0, 15);

		var car = new GameObject("MenuCar").AddComponent<CarMenuTranslate>();
		var wheel = new GameObject("Wheel");
		wheel.transform.parent = car.transform;
		// mywheels gets the wheel's Transform, which is already a child of the car's transform.
		car.mywheels = new[] { wheel.transform };
		car.speed = 2;
		car.wheelspeed = 50;

		var menuCoin = new GameObject("MenuCoin").AddComponent<CoinMenuControl>();

		// eulerAngles gives each angle wrapped into 0 to 360, printed here without decimals.
		Console.WriteLine($"before: car at {car.transform.position}, wheel turned {wheel.transform.localEulerAngles.x:F0}, menu coin turned {menuCoin.transform.eulerAngles.z:F0}");
		Host.Run(3);
		Console.WriteLine($"after 3 s: car at {car.transform.position}, wheel turned {wheel.transform.localEulerAngles.x:F0}, menu coin turned {menuCoin.transform.eulerAngles.z:F0}");
		// A destroyed component converts to false through Object's bool operator, so "removed"
		// means the coin was destroyed during the run.
		Console.WriteLine($"coin 15 units behind the Player: {(farCoin ? "kept" : "removed")}");
		Console.WriteLine($"coin 5 units behind the Player: {(nearCoin ? "kept" : "removed")}");
	}
}
