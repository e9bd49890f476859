// The steering wheel and the wheel mesh, as the engine stand-in runs them.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// These tests build objects directly on Engine. The assembly attribute makes test classes run one
/// at a time, because Engine, GameManager.Instance and the console are shared between them.
/// </summary>
public class WheelTests
{
	public WheelTests()
	{
		System.Console.SetError(TextWriter.Null);
		// Each test starts from a reset Engine and a new GameManager, since WheelRotatePC writes
		// steerAngle into it.
		Engine.Reset();
		GameManager.Instance = new GameManager();
	}

	static void Frames(int count, float seconds = 1 / 60f)
	{
		// Each call runs count frames, each lasting seconds (1/60 s by default).
		for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
	}

	// On an 800x600 screen the wheel box is x 0 to 229, y 0 to 240 from the bottom; its centre is (114.3, 120).
	[Fact]
	public void ClockwiseDragTurnsTheWheelToItsLimitAndReleaseReturnsIt()
	{
		WheelRotatePC wheel = new GameObject("Wheel").AddComponent<WheelRotatePC>();
		wheel.maximumAngle = 100;
		Engine.Mouse(new Vector3(114, 200, 0), true);
		Frames(1);
		// Going from above the centre to its right is a quarter turn clockwise, about -90.
		Engine.Mouse(new Vector3(200, 120, 0), null);
		Frames(1);
		Assert.InRange(wheel.GetAngle(), -90, -89);
		// Another quarter turn would reach -180, but the angle is held at -maximumAngle, which is
		// -100. The drawn turn has the opposite sign.
		Engine.Mouse(new Vector3(120, 40, 0), null);
		Frames(1);
		Assert.Equal(-100, wheel.GetAngle());
		Assert.Equal(-100, GameManager.Instance.steerAngle);
		Assert.Equal(100, GUI.drawn[0].turn);

		Engine.Mouse(new Vector3(120, 40, 0), false);
		Frames(1);
		// About 0.27 s after release the wheel is near -50, and 60 more frames bring it back to 0.
		Frames(15);
		Assert.InRange(wheel.GetAngle(), -51, -49);
		Assert.Equal(wheel.GetAngle(), GameManager.Instance.steerAngle);
		Frames(60);
		Assert.Equal(0, wheel.GetAngle());
	}

	[Fact]
	public void PressOutsideTheWheelBoxDoesNothing()
	{
		WheelRotatePC wheel = new GameObject("Wheel").AddComponent<WheelRotatePC>();
		// The point (600, 500) lies outside the box, which spans x 0 to 229.
		Engine.Mouse(new Vector3(600, 500, 0), true);
		Frames(1);
		Engine.Mouse(new Vector3(700, 300, 0), null);
		Frames(2);
		Assert.Equal(0, wheel.GetAngle());
	}

	[Fact]
	public void TheWheelIsNotDrawnWhilePausedOrAfterGameOver()
	{
		new GameObject("Wheel").AddComponent<WheelRotatePC>();
		Frames(1);
		// One wheel draw is recorded per frame while playing, and none while paused or after game
		// over.
		Assert.Single(GUI.drawn);
		GameManager.Instance.pauseStatus = true;
		Frames(1);
		Assert.Empty(GUI.drawn);
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = true;
		Frames(1);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void ResizeGUIScalesARectFrom800x600ToTheScreen()
	{
		Screen.width = 1600;
		Screen.height = 1200;
		// Both axes scale by 2, so (100, 60, 100, 30) becomes (200, 120, 200, 60).
		Rect r = new GameObject("Wheel").AddComponent<WheelRotatePC>().ResizeGUI(new Rect(100, 60, 100, 30));
		Assert.Equal(new[] { 200f, 120f, 200f, 60f }, new[] { r.x, r.y, r.width, r.height });
	}

	// A ground box with its top at y 0, and a wheel of radius 0.5 with a suspension distance of 1.
	static WheelAlignment Wheel(float height, GameObject slipPrefab = null)
	{
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -5, 0);
		// The box has its centre at y -5 and is 10 high, which puts its top at y 0.
		ground.AddComponent<Collider>().size = new Vector3(100, 10, 100);
		GameObject collider = new GameObject("WheelCollider");
		collider.transform.position = new Vector3(0, height, 0);
		WheelCollider wheel = collider.AddComponent<WheelCollider>();
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 1;
		WheelAlignment mesh = new GameObject("WheelMesh").AddComponent<WheelAlignment>();
		mesh.CorrespondingCollider = wheel;
		mesh.SlipPrefab = slipPrefab;
		return mesh;
	}

	[Fact]
	public void TheMeshSitsOnTheGroundOrHangsAtTheSuspensionDistance()
	{
		WheelAlignment onGround = Wheel(1);
		Frames(1);
		// With the collider at y 1 and radius 0.5, the mesh sits at 0.5, touching the ground.
		Assert.Equal(0.5f, onGround.transform.position.y, 3);
		onGround.CorrespondingCollider.transform.position = new Vector3(0, 3, 0);
		Frames(1);
		// At y 3 the ground is out of reach, so the mesh hangs the full suspension distance below
		// the collider, at 2.
		Assert.Equal(2f, onGround.transform.position.y, 3);
	}

	[Fact]
	public void TheMeshSteersAndSpinsByRpm()
	{
		WheelAlignment mesh = Wheel(1);
		mesh.CorrespondingCollider.rpm = 60;
		mesh.CorrespondingCollider.steerAngle = 30;
		Frames(2, 0.5f);
		// 60 rpm is 360 degrees a second; the second frame shows the half turn of the first.
		Assert.Equal(360, mesh.RotationValue, 3);
		Vector3 forward = mesh.transform.forward;
		// The half turn shown spins forward to -z, and the 30-degree steer then gives (-0.5, 0,
		// -0.866).
		Assert.Equal(-0.5f, forward.x, 3);
		Assert.Equal(-0.866f, forward.z, 3);
	}

	[Theory]
	[InlineData(2f, true, true)]
	[InlineData(1.5f, true, false)]
	[InlineData(2f, false, false)]
	public void ASidewaysSlipOver1_5MakesACopyOfTheSlipPrefab(float slip, bool prefab, bool copied)
	{
		WheelAlignment mesh = Wheel(1, prefab ? new GameObject("Slip") : null);
		mesh.CorrespondingCollider.sidewaysSlip = slip;
		Frames(1);
		GameObject copy = GameObject.Find("Slip(Clone)");
		Assert.Equal(copied, copy != null);
		// The copy appears at y 0, where the wheel meets the ground. A slip of exactly 1.5 makes
		// no copy.
		if (copied) Assert.Equal(0, copy.transform.position.y, 3);
	}
}
