/*
 * Runs the game's scripts in scenes built by the Scenes helpers and checks what the player would
 * see: shown objects, wheel torques and steer angles, camera targets, PlayerPrefs values and
 * dialogs. Each test builds a scene, runs it with Play and feeds input through Press and Release,
 * touches, keys, tilt or PlayerPrefs. A delayed effect is pinned between two Play calls, one just
 * before the moment it should appear and one just after. Wheels 1 and 2 steer and wheels 3 and 4
 * take drive torque.
 */
using UnityEngine;
using Xunit;
using static Scenes;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Tap holds a press on the named object for a quarter second. GasTorque holds the gas pad the
	/// same way but reads wheel 3's torque before Release, so it returns the torque while the pad
	/// is held and not the zero that follows.
	/// </summary>
	static void Tap (string name) { Press(name, 0, 0); Play(0.25f); Release(); }
	static float GasTorque () { Press("GasPad", 0, 0); Play(0.25f); float torque = Wheel(3).motorTorque; Release(); return torque; }
	static WheelCollider Wheel (int n) { return Find("Wheel" + n).GetComponent<WheelCollider>(); }
	static bool Shown (string name) { return Find(name).activeSelf; }

	[Fact]
	public void JoystickWalksItsOwnAnimalWhileHeld () {
		Level3();
		Play(3.25f);
		// A sideways push on Joystick1 moves only the dog, one unit in half a second, while the
		// horse stays put. After Release the dog stays at x = 1.
		Press("Joystick1", 40, 0);
		Play(0.5f);
		Assert.Equal(1, Find("Dog").transform.position.x, 3);
		Assert.Equal(new Vector3(20, 0, 0), Find("Horse").transform.position);
		Release();
		Play(0.5f);
		Assert.Equal(1, Find("Dog").transform.position.x, 3);
	}

	[Fact]
	public void Level3LoadsTheAnimalsThenTheTruckDrives () {
		Level3();
		CameraFollow camera = Find("Main Camera").GetComponent<CameraFollow>();
		Play(3.25f);
		// Each upward push, held 1.5 seconds, moves the level on one step. Joystick1 sets "pod" to
		// 1 and hands over to Joystick3, Joystick3 opens Cage2 and shows Joystick2, and Joystick2
		// sets "pod" to 2 and starts the truck.
		Press("Joystick1", 0, 40);
		Play(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("pod"));
		Assert.True(Shown("Joystick3") && !Shown("Joystick1") && !Shown("Dog"));
		Assert.Same(Find("ParkDog").GetComponent<AnimalCollisionL3>(), Find("Main Camera").GetComponent<JoystickEvent>().activateAnimal);
		Assert.Same(camera.target5, camera.target);
		Press("Joystick3", 0, 40);
		Play(1.5f);
		Assert.True(Shown("Joystick2") && !Shown("Joystick3") && Shown("Cage2"));
		Assert.Same(camera.target1, camera.target);
		Assert.False(Find("Truck").GetComponent<CarController>().enabled);
		Press("Joystick2", 0, 40);
		Play(1.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("pod"));
		Assert.Same(camera.target2, camera.target);
		Assert.True(Find("Truck").GetComponent<CarController>().enabled && Find("Truck").GetComponent<Rotation>().enabled && Shown("Arrow"));
		AnimationState gate = Find("Gate").animation["Gate"];
		Assert.True(gate.speed == -1 && gate.time == 2 && Find("Gate").animation.isPlaying);
	}

	[Fact]
	public void TruckControlsShowOneSecondLater () {
		Level3();
		Play(3.25f);
		// The pads replace the joystick, and Rotation is enabled, between 0.75 and 1 second after
		// truckControlls(1).
		Find("GamePlay").GetComponent<GamePlayController>().truckControlls(1);
		Play(0.75f);
		Assert.True(!Shown("GasPad") && Shown("Joystick1") && !Find("Truck").GetComponent<Rotation>().enabled);
		Play(0.25f);
		Assert.True(Shown("GasPad") && Shown("BrakePad") && Shown("GearPad") && !Shown("Joystick1"));
		Assert.True(Find("Truck").GetComponent<Rotation>().enabled);
	}

	[Fact]
	public void Level3UnloadsAtTheParksThenSucceeds () {
		Level3Parks(3);
		Play(0.25f);
		Assert.Equal(1, AnimalCollisionL3.detectionStatus);
		Assert.True(Shown("Joystick3") && Shown("GermanShepherdPark2") && !Shown("HorsePark"));
		Press("Joystick3", 0, 40);
		Play(1.5f);
		Assert.Equal(2, AnimalCollisionL3.detectionStatus);
		Assert.True(Shown("Joystick1") && Shown("GermanShepherdPark"));
		Press("Joystick1", 0, 40);
		// The success dialog must appear between 3 and 3.25 seconds after the last press: it is
		// still hidden after 1.25 + 1.75 seconds and shown a quarter second later.
		Play(1.25f);
		Play(1.75f);
		Assert.False(Shown("SuccessDialog"));
		Play(0.25f);
		Assert.True(Shown("SuccessDialog") && !Shown("Dog"));

		Level3Parks(6);
		Find("GermanShepherdPark").SetActive(true);
		Find("Dog").transform.position = new Vector3(0, 0, 3);
		Play(3);
		Assert.False(Shown("SuccessDialog") || Shown("Dog"));
	}

	[Fact]
	public void SingleAnimalLevelHandsOverToTheTruckAndSucceedsOnLevel6 () {
		SingleAnimalLevel(6);
		Input.keyPressed = KeyCode.Escape;
		Play(0.25f);
		Assert.True(Find("Gate").animation.isPlaying && Find("Gate").animation["Gate"].speed == 1);
		Play(3);
		Press("Joystick1", 0, 40);
		Play(1.5f);
		Assert.True(Shown("Truck") && Find("Truck").GetComponent<CarController>().enabled && Find("Truck").GetComponent<Rotation>().enabled);
		Assert.False(Shown("Destination1") || Shown("Joystick1"));
		Assert.Same(Find("Truck").transform, Find("Main Camera").GetComponent<CameraFollow>().target);

		// The same dog position shows the success dialog between 3 and 3.25 seconds on level 6,
		// and never on level 5.
		foreach (int level in new[] { 6, 5 }) {
			SingleAnimalLevel(level);
			Find("Dog").transform.position = new Vector3(10, 0, 3);
			Play(3);
			Assert.False(Shown("SuccessDialog"));
			Play(0.25f);
			Assert.Equal(level == 6, Shown("SuccessDialog"));
		}
	}

	[Fact]
	public void DropOffSpotSucceedsOnceForAnAnimalBehindIt () {
		// An animal tagged "kutta" brings up the success dialog between 1 and 1.25 seconds. Once
		// the layer is hidden by hand it stays hidden, so success fires only once.
		DropOff("kutta");
		Play(1);
		Assert.False(Shown("UILayer"));
		Play(0.25f);
		Assert.True(Shown("UILayer") && Shown("SuccessDialog"));
		Find("UILayer").SetActive(false);
		Play(2);
		Assert.False(Shown("UILayer"));

		DropOff("Untagged");
		Play(2);
		Assert.False(Shown("UILayer") || Shown("SuccessDialog"));
	}

	[Fact]
	public void MousePadsDriveReverseAndBrake () {
		Driving(RuntimePlatform.OSXEditor);
		Screen.width = 1600;
		Play(0.25f);
		// WorldToScreenPoint subtracts the camera position, so at width 1600 the pads sit 140 and
		// 360 units short of the width.
		Assert.Equal(1460, hud.WorldToScreenPoint(Find("GasPad").transform.position).x);
		Assert.Equal(1240, hud.WorldToScreenPoint(Find("BrakePad").transform.position).x);
		Press("GasPad", 0, 0);
		Play(0.25f);
		Assert.True(Wheel(3).motorTorque == 600 && Wheel(4).motorTorque == 600 && Wheel(1).motorTorque == 0);
		Release();
		Assert.Equal(0, Wheel(3).motorTorque);
		// After a tap on the gear pad the same gas press gives -600. The brake puts 100 on wheels
		// 1 and 4 and cuts drive torque.
		Tap("GearPad");
		Press("GasPad", 0, 0);
		Play(0.25f);
		Assert.Equal(-600, Wheel(3).motorTorque);
		Release();
		Press("BrakePad", 0, 0);
		Play(0.25f);
		Assert.True(Wheel(1).brakeTorque == 100 && Wheel(4).brakeTorque == 100 && Wheel(3).motorTorque == 0);

		Driving(RuntimePlatform.WindowsEditor);
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Play(0.25f);
		Press("GasPad", 0, 0);
		Play(0.25f);
		Assert.True(Wheel(1).motorTorque == 600 && Wheel(2).motorTorque == 600);
	}

	[Fact]
	public void TouchDrivesOnlyOnceTheIdleSoundPlaysAndWhileHeld () {
		Driving(RuntimePlatform.Android);
		Play(0.25f);
		// The gas touch gives no torque for the first 1.5 seconds and 600 by 2 seconds. Ending the
		// touch drops the torque to 0.
		Vector3 gas = hud.WorldToScreenPoint(Find("GasPad").transform.position);
		Input.touches.Add(new Touch { position = new Vector2(gas.x, gas.y), phase = TouchPhase.Moved });
		Play(1.5f);
		Assert.Equal(0, Wheel(3).motorTorque);
		Play(0.5f);
		Assert.Equal(600, Wheel(3).motorTorque);
		Input.touches[0].phase = TouchPhase.Ended;
		Play(0.5f);
		Assert.Equal(0, Wheel(3).motorTorque);

		Driving(RuntimePlatform.Android);
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Input.touches.Add(new Touch { position = new Vector2(gas.x, gas.y), phase = TouchPhase.Moved });
		// After about ten seconds of gas the idle pitch passes 1.4, and a second finger on the brake takes over.
		Play(13);
		Assert.Equal(600, Wheel(1).motorTorque);
		Vector3 brake = hud.WorldToScreenPoint(Find("BrakePad").transform.position);
		Input.touches.Add(new Touch { position = new Vector2(brake.x, brake.y), phase = TouchPhase.Began });
		Play(0.25f);
		Assert.Equal(100, Wheel(1).brakeTorque);
		Assert.Equal(0, Wheel(1).motorTorque);
		Assert.Equal(0, Wheel(3).motorTorque);
	}

	[Fact]
	public void NoDrivingWhilePausedOutOfTimeOrWon () {
		CarController car = Driving(RuntimePlatform.OSXEditor);
		Play(0.25f);
		// ApplyBreaks puts 1000 on wheels 1 and 4. Once paused, the gas gives nothing and the
		// brake reads 1800.
		car.ApplyBreaks();
		Assert.True(Wheel(1).brakeTorque == 1000 && Wheel(4).brakeTorque == 1000);
		car.Pause(true);
		Assert.Equal(0, GasTorque());
		Assert.True(Wheel(1).brakeTorque == 1800 && Wheel(4).brakeTorque == 1800);

		Driving(RuntimePlatform.OSXEditor);
		Find("Main Camera").GetComponent<TimeController>().levelTime = 0.5f;
		Play(0.75f);
		Assert.Equal(0, GasTorque());

		Driving(RuntimePlatform.OSXEditor);
		Play(0.25f);
		Assert.Equal(600, GasTorque());
		Find("Main Camera").GetComponent<GameDialogs>().Dia_Success();
		Assert.Equal(0, GasTorque());
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsUpTo270Degrees () {
		CarController car = Driving(RuntimePlatform.OSXEditor);
		Play(0.25f);
		Press("SteeringWheel", 0, 60);
		Play(0.25f);
		Press("SteeringWheel", 60, 0);
		Play(0.5f);
		Assert.True(car.steer == 5 && Wheel(1).steerAngle == 5 && Wheel(2).steerAngle == 5);
		// Three more quarter turns would reach 20 at 5 a quarter, but the angle stops at 15.
		// Release returns it to 0.
		foreach (float[] p in new[] { new float[] { 0, -60 }, new float[] { -60, 0 }, new float[] { 0, 60 } }) {
			Press("SteeringWheel", p[0], p[1]);
			Play(0.25f);
		}
		Play(0.25f);
		Assert.Equal(15, Wheel(1).steerAngle);
		Release();
		Play(0.25f);
		Assert.Equal(0, Wheel(1).steerAngle);

		PlayerPrefs.SetInt("steering", 1);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Play(0.5f);
		Assert.Equal(10, Wheel(1).steerAngle);
	}

	[Fact]
	public void CrashFreezesTheTruckThenResetsIt () {
		CarController car = Driving(RuntimePlatform.OSXEditor);
		Play(0.25f);
		GameObject wall = new GameObject("Wall");
		wall.tag = "UnrealisticEffect";
		// The crash makes the body kinematic at once. The reset lands between 3.75 and 4 seconds
		// later and moves the truck to ResetPoint.
		car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
		Assert.True(car.rigidbody.isKinematic && Shown("Particle") && !Shown("Controllers"));
		Play(3.75f);
		Assert.True(car.rigidbody.isKinematic);
		Play(0.25f);
		Assert.True(!car.rigidbody.isKinematic && !Shown("Particle") && Shown("Controllers"));
		Assert.Equal(Find("ResetPoint").transform.position, car.transform.position);
	}
}
