/*
 * Drives the swipe control and its example scripts through Host mouse, touch and click input,
 * stepping frames between events. The tests then assert control values, transforms and drawn
 * rects. Drag spends three frames to press, move and release. Control builds a lone SwipeControl
 * on a 1000 by 768 mouse rect whose edge rects are derived from that rect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 30-35: the swipe control and its examples.
public class SwipeTests : SceneTest
{
	// Presses the mouse at one screen point, drags to the other and releases there.
	static void Drag(float fromX, float toX, float y)
	{
		// Each event gets its own frame, so the control sees the press, the move and the release
		// separately.
		Host.Mouse(new Vector2(fromX, y), true); Host.Step();
		Host.Mouse(new Vector2(toX, y), true); Host.Step();
		Host.Mouse(new Vector2(toX, y), false); Host.Step();
	}

	static SwipeControl Control(float maxValue, float startValue, float partWidth = 100)
	{
		var ctrl = Make("Swipe", Vector3.zero).AddComponent<SwipeControl>();
		ctrl.maxValue = maxValue; ctrl.startValue = startValue; ctrl.partWidth = partWidth;
		// The edge rects are calculated from the mouse rect, so the mouse rect must be set first.
		ctrl.SetMouseRect(new Rect(0, 0, 1000, 768));
		ctrl.CalculateEdgeRectsFromMouseRect();
		return ctrl;
	}

	[Fact]
	public void Job30_DragAcrossARowTurnsOnlyThatRowAQuarterTurnPerStep()
	{
		Make("Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
		// Three rows at heights 2, 0 and -2 stand ten units ahead of the camera, so a drag at
		// screen height 384 crosses only the middle one.
		var rows = new[] { 2f, 0f, -2f }.Select(y => Make("Row", new Vector3(0, y, 10)).AddComponent<SwipeControl>()).ToArray();
		Make("Example", Vector3.zero).AddComponent<Example3D>().swipeCtrl = rows;
		Host.Run(0.6f);  // Example3D waits 0.5 s before it sets the rows up
		Drag(800, 450, 384);  // 350 px across the middle row; a part is 0.3 of 1024
		Host.Run(1);
		Assert.Equal(90, rows[1].transform.eulerAngles.y, 0);
		Assert.Equal(0, rows[0].transform.eulerAngles.y, 0);
		Assert.Equal(0, rows[2].transform.eulerAngles.y, 0);
	}

	[Fact]
	public void Job31_TouchDragTurnsTheObjectAboutYKeepingXAndZ()
	{
		var go = Make("Object", Vector3.zero);
		go.transform.eulerAngles = new Vector3(20, 0, 0);
		var ctrl = go.AddComponent<SwipeControlFor3D>();
		ctrl.maxValue = 3; ctrl.partWidth = 100;
		go.AddComponent<Example3D2>().swipeCtrl = ctrl;
		Host.Step();
		// Moving from 600 to 350 is 250 px at 100 px a part, and the assertion expects two steps
		// from the starting value.
		Host.Touch(0, new Vector2(600, 300), TouchPhase.Began); Host.Step();
		Host.Touch(0, new Vector2(350, 300), TouchPhase.Moved); Host.Step();
		Host.Touch(0, new Vector2(350, 300), TouchPhase.Ended); Host.Step();
		Assert.Equal(2, ctrl.currentValue);
		// Cancelling the touch releases it, so the next click is taken from the mouse; a click at
		// x 50 lies in the left edge rect.
		Host.Touch(0, new Vector2(350, 300), TouchPhase.Canceled);  // the finger lifted; the mouse clicks the left edge
		Host.Step();
		Host.Click(new Vector2(50, 300));
		Host.Run(1);
		Assert.Equal(1, ctrl.currentValue);
		// After one step back to value 1, the object faces 90 degrees about y and keeps its 20
		// degree tilt about x.
		Assert.True(Quaternion.Angle(go.transform.rotation, Quaternion.Euler(20, 90, 0)) < 0.5f);
	}

	[Fact]
	public void Job32_RowGlidesFromTheLastObjectToTheStartOneAndASwipeSlidesItOnePlace()
	{
		var obj = Enumerable.Range(0, 5).Select(i => Make("Obj", new Vector3(i, 0, 0)).transform).ToArray();
		var ex = Make("Example", Vector3.zero).AddComponent<Example3DObjects>();
		ex.obj = obj; ex.minXPos = 0; ex.maxXPos = 100;
		Host.Step(2);
		// Two frames in, the last object has only just left its start, still well short of x 25
		// and still raised.
		Assert.True(obj[4].position.x < 25 && obj[4].position.y > 0.5f);
		Host.Run(1);
		// The start object, index 2, rests raised at the centre, and index 0 lies two places left
		// at -50, so each place spans 25 units.
		Assert.True(Vector3.Distance(new Vector3(0, 1, 0), obj[2].position) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(-50, 0, 0), obj[0].position) < 0.01f);
		// 300 px to the left is more than one 256 px part and less than two, so the row slides
		// exactly one place. Object 3 then takes the raised centre and object 2 drops to -25.
		Drag(600, 300, 384);  // a part is 1024 / 4 = 256 px
		Host.Run(1);
		Assert.Equal(0, obj[3].position.x, 1);
		Assert.Equal(1, obj[3].position.y, 1);
		Assert.Equal(-25, obj[2].position.x, 1);
	}

	[Fact]
	public void Job33_BackgroundIsAScreenHighSquareCentredAndAbsentWithoutAnImage()
	{
		var bg = Make("Background", Vector3.zero).AddComponent<ExampleDisplayBackgroundImg>();
		Host.Step();
		Assert.Empty(Host.Drawn);
		var img = new Texture2D(4, 4);
		bg.img = img;
		Host.Step();
		// A 768 px square on a 1024 px wide screen is centred at x = (1024 - 768) / 2 = 128.
		Assert.Equal((new Rect(128, 0, 768, 768), (Texture)img), Host.Drawn.Single());
	}

	[Fact]
	public void Job34_PreviousAndNextStepALoneSwipeControlThatASwipeAlsoSteps()
	{
		var ctrl = Make("Swipe", Vector3.zero).AddComponent<SwipeControl>();
		ctrl.maxValue = 5; ctrl.startValue = 2; ctrl.partWidth = 300;
		ctrl.gameObject.AddComponent<ExamplePrevNext>();
		var prev = new Vector2(402, 274); var next = new Vector2(622, 274);  // buttons about the screen centre
		Host.Step();
		// The sequence is lazy, so each click runs in order inside ToArray: 2 then next gives 3,
		// next gives 4, and prev gives 3.
		var values = new[] { next, next, prev }.Select(b => { Host.Click(b); return ctrl.currentValue; });
		Assert.Equal(new[] { 3f, 4f, 3f }, values.ToArray());
		// A 500 px drag leftwards at 300 px a part is one step, from 3 to 4.
		Drag(700, 200, 384);
		Assert.Equal(4, ctrl.currentValue);
		ctrl.currentValue = 0;
		Host.Click(prev);  // disabled at 0
		Assert.Equal(0, ctrl.currentValue);
	}

	[Fact]
	public void Job35_EachImageTurnsTenDegreesASecondAboutItsCentre()
	{
		var img = new Texture2D(4, 4);
		var ds = new[] { 0f, 30f, 80f }.Select(a =>
		{
			var d = Make("Image", Vector3.zero).AddComponent<ImageDisplay>();
			d.img = img; d.rect = new Rect(100, 100, 200, 100); d.matrixAngle = a;
			return d;
		}).ToArray();
		Make("Example", Vector3.zero).AddComponent<ExampleRotateMatrixes>().imgDs = ds;
		Host.Run(1);
		// One second at ten degrees a second adds 10 to each starting angle of 0, 30 and 80.
		Assert.Equal(new[] { 10f, 40f, 90f }, ds.Select(d => (float)System.Math.Round(d.matrixAngle, 3)));
		// The last is a quarter turn: its 200x100 rect stands 100x200 about the same centre.
		Rect r = Host.Drawn.Last().rect;
		// The rect centre is (200, 150); turned a quarter, it is 100 wide and 200 high, so x = 200
		// - 50 = 150 and y = 150 - 100 = 50.
		Assert.Equal(new[] { 150f, 50f, 100f, 200f }, new[] { r.x, r.y, r.width, r.height }.Select(v => (float)System.Math.Round(v, 2)));
	}

	[Fact]
	public void DragStepsOncePerPartWidthBothWaysAndIsHeldWithinZeroToMax()
	{
		var ctrl = Control(3, 1);
		Host.Step();
		Host.Mouse(new Vector2(500, 384), true); Host.Step();
		// 99 px left of the press is less than one 100 px part, so the value stays at 1.
		Host.Mouse(new Vector2(401, 384), true); Host.Step();
		Assert.Equal(1, ctrl.currentValue);
		Host.Mouse(new Vector2(400, 384), true); Host.Step();
		Assert.Equal(2, ctrl.currentValue);
		// 500 px left would be five steps past 1, but the value is held at the maximum of 3.
		Host.Mouse(new Vector2(0, 384), true); Host.Step();
		Assert.Equal(3, ctrl.currentValue);
		// 150 px right of the press is one step back from the starting value 1, and the assertion
		// expects 0 rather than one step below the held 3.
		Host.Mouse(new Vector2(650, 384), true); Host.Step();
		Assert.Equal(0, ctrl.currentValue);
		Host.Mouse(new Vector2(650, 384), false); Host.Step();
		// The press lands at x 1200, outside the 1000 px wide mouse rect, so the drag is ignored.
		Drag(1200, 100, 384);  // starts outside the mouse rect
		Assert.Equal(0, ctrl.currentValue);
	}

	[Fact]
	public void ClickInAnEdgeRectStepsBackOrForwardOnlyWhenSwitchingIsOn()
	{
		var ctrl = Control(2, 1, 300);
		Host.Step();
		// A click at x 950 in the right edge rect steps forward from 1 to the maximum 2; a second
		// click there stays at 2.
		Host.Click(new Vector2(950, 384));
		Assert.Equal(2, ctrl.currentValue);
		Host.Click(new Vector2(950, 384));
		Assert.Equal(2, ctrl.currentValue);
		// A click in the middle of the screen is in neither edge rect and leaves the value
		// unchanged.
		Host.Click(new Vector2(500, 384));
		Assert.Equal(2, ctrl.currentValue);
		Host.Click(new Vector2(50, 384));
		Assert.Equal(1, ctrl.currentValue);
		// With switching off, a click in the left edge rect no longer steps back.
		ctrl.clickEdgeToSwitch = false;
		Host.Click(new Vector2(50, 384));
		Assert.Equal(1, ctrl.currentValue);
	}
}
