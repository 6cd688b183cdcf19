/*
 * Runs the game's scripts with no engine: each section builds a fresh scene through Scenes, feeds
 * it pointer presses, touches or a key, plays frames of a quarter second and prints the state the
 * scripts left behind. Press only moves the pointer and holds the button, so a later Press with no
 * Release in between is a drag, not a new press. Release lifts the button and plays the frame that
 * sees the lift. Game time and the scripts' static fields are not reset between sections, while
 * saved settings are.
 */
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It builds each scene with Scenes, plays frames with
/// pointer, touch and key input, and prints what the scripts did, a line a step (the lines that
/// start with "=>"; the others are the scripts' own Debug.Log).
/// </summary>
static class Program {
	static void Say (string what, object result) { System.Console.WriteLine("=> " + what + ": " + result); }

	/// <summary>
	/// Scenes.Find also returns inactive objects, unlike GameObject.Find, so the activeSelf checks
	/// below can see hidden ones.
	/// </summary>
	static GameObject Find (string name) { return Scenes.Find(name); }

	/// <summary>
	/// Play(0.25f) runs exactly one frame, so the pad is held for that frame only; after a Release
	/// it is also the frame in which GetMouseButtonDown is true.
	/// </summary>
	static void Hold (string pad) {
		Scenes.Press(pad, 0, 0);
		Scenes.Play(0.25f);
	}

	static WheelCollider Wheel (CarController car, int n) { return car.wheels[n].GetComponent<WheelCollider>(); }

	static void Main () {
		Scenes.Level3();
		CameraFollow follow = Find("Main Camera").GetComponent<CameraFollow>();
		CarController car = Find("Truck").GetComponent<CarController>();
		// Play steps while t is below the total, so 3.25 s is thirteen frames of 0.25 s.
		Scenes.Play(3.25f);
		Say("level 3: joystick 1 shown after 3 s", Find("Joystick1").activeSelf);
		// 40 px straight above the centre is inside the 100 px joystick; JoystickEvent turns it
		// into heading Atan2(0, 40) = 0, so the animal faces +z and moves 2 × 0.25 = 0.5 units a
		// frame.
		Scenes.Press("Joystick1", 0, 40);
		Scenes.Play(2);
		Say("joystick 1 walked the dog into Destination1: pod, joystick 3 shown, joystick handed to, camera on",
			PlayerPrefs.GetInt("pod") + ", " + Find("Joystick3").activeSelf + ", " + Find("Main Camera").GetComponent<JoystickEvent>().activateAnimal.name + ", " + follow.target.name);
		// The button is still held from the last Press, so only the pointer moves to Joystick3.
		Scenes.Press("Joystick3", 0, 40);
		Scenes.Play(2);
		Say("joystick 3 walked the second dog into Destination3: joystick 2 shown, camera on", Find("Joystick2").activeSelf + ", " + follow.target.name);
		Scenes.Press("Joystick2", 0, 40);
		Scenes.Play(1.5f);
		AnimationState gate = Find("Gate").animation["Gate"];
		Say("joystick 2 walked the horse into Destination2: pod, truck driving, arrow shown, gate speed and time, camera on",
			PlayerPrefs.GetInt("pod") + ", " + car.enabled + ", " + Find("Arrow").activeSelf + ", " + gate.speed + " from " + gate.time + ", " + follow.target.name);
		Scenes.Play(1);
		Say("a second later ControlActive shows the pads and enables Rotation", Find("GasPad").activeSelf + ", " + car.GetComponent<Rotation>().enabled);
		Scenes.Release();
		Say("pads pinned at x (screen)", Scenes.hud.WorldToScreenPoint(car.GasPad.transform.position).x + ", " + Scenes.hud.WorldToScreenPoint(car.BreakPad.transform.position).x);
		Hold("GasPad");
		Say("gas: motor torque on wheels 2 and 3", Wheel(car, 2).motorTorque + ", " + Wheel(car, 3).motorTorque);
		Scenes.Release();
		// Hold then Release taps the gear pad: one frame down, one frame up.
		Hold("GearPad");
		Scenes.Release();
		Hold("GasPad");
		Say("gear tapped, gas: motor torque", Wheel(car, 2).motorTorque);
		Scenes.Release();
		Hold("BrakePad");
		Say("brake: brake torque, motor torque", Wheel(car, 0).brakeTorque + ", " + Wheel(car, 2).motorTorque);
		Scenes.Release();
		// After the Release this is a new press; 60 px above the centre gives angle Atan2(60, 0) =
		// 90, so Rotation starts dragging if its ray hits the 160 px wheel and keeps 90 as its
		// last angle.
		Scenes.Press("SteeringWheel", 0, 60);
		Scenes.Play(0.25f);
		// Still held, so this is a drag: angle 0, DeltaAngle(90, 0) = -90, turn becomes -90 and
		// steer 90 / divider; the second frame adds DeltaAngle(0, 0) = 0.
		Scenes.Press("SteeringWheel", 60, 0);
		Scenes.Play(0.5f);
		Say("wheel dragged 90 degrees clockwise: steer, front steerAngle, disk forward x", car.steer + ", " + Wheel(car, 0).steerAngle + ", " + car.frdisks[0].forward.x.ToString("F2"));

		Scenes.Level3Parks(3);
		Scenes.Play(0.25f);
		Say("park side: the horse reached HorsePark: detectionStatus, joystick 3 shown", AnimalCollisionL3.detectionStatus + ", " + Find("Joystick3").activeSelf);
		Scenes.Press("Joystick3", 0, 40);
		Scenes.Play(1.5f);
		Say("joystick 3 walked the second dog into GermanShepherdPark2: detectionStatus, joystick 1 shown", AnimalCollisionL3.detectionStatus + ", " + Find("Joystick1").activeSelf);
		Scenes.Press("Joystick1", 0, 40);
		Scenes.Play(1.5f);
		Say("joystick 1 walked the dog into GermanShepherdPark: success shown", Find("SuccessDialog").activeSelf);
		Scenes.Play(2);
		Say("2 s later: success shown", Find("SuccessDialog").activeSelf);

		Scenes.DropOff("kutta");
		Scenes.Play(0.75f);
		Say("drop-off spot with a kutta behind it: UI layer shown", Find("UILayer").activeSelf);
		Scenes.Play(0.5f);
		Say("a second later: UI layer and success shown", Find("UILayer").activeSelf + ", " + Find("SuccessDialog").activeSelf);

		Scenes.SingleAnimalLevel(6);
		Scenes.Play(0.25f);
		// EndFrame clears the key after the next frame, so GetKeyDown sees Escape in that frame
		// only.
		Input.keyPressed = KeyCode.Escape;
		Scenes.Play(0.25f);
		Say("single-animal level, Escape: gate playing", Find("Gate").animation.isPlaying);
		Scenes.Play(3);
		Scenes.Press("Joystick1", 0, 40);
		Scenes.Play(2);
		Say("joystick 1 walked the dog into Destination1: truck active, CarController and Rotation enabled, camera on",
			Find("Truck").activeSelf + ", " + Find("Truck").GetComponent<CarController>().enabled + ", " + Find("Truck").GetComponent<Rotation>().enabled + ", " + Find("Main Camera").GetComponent<CameraFollow>().target.name);
		Scenes.SingleAnimalLevel(6);
		Find("Dog").transform.position = new Vector3(10, 0, 3);
		Scenes.Play(3);
		Say("the dog at GermanShepherdPark: success shown before 3 s", Find("SuccessDialog").activeSelf);
		Scenes.Play(0.25f);
		Say("3 s after it reached the park: success shown", Find("SuccessDialog").activeSelf);

		car = Scenes.Driving(RuntimePlatform.Android);
		// After the first frame EndFrame turns Moved into Stationary, so later frames see a
		// resting finger.
		Input.touches.Add(new Touch { position = new Vector2(730, 100), phase = TouchPhase.Moved });
		Scenes.Play(1.75f);
		Say("touch device, a finger on the gas pad before the idle sound: motor torque", Wheel(car, 2).motorTorque);
		Scenes.Play(0.5f);
		Say("once the idle sound plays: motor torque", Wheel(car, 2).motorTorque);
		// The next frame sees Ended, then EndFrame removes the touch.
		Input.touches[0].phase = TouchPhase.Ended;
		Scenes.Play(0.5f);
		Say("finger lifted: motor torque", Wheel(car, 2).motorTorque);
		GameObject wall = new GameObject("Wall");
		wall.tag = "UnrealisticEffect";
		// SendMessage calls OnCollisionEnter on each of the truck's components that declares it,
		// with the tagged wall as the other object.
		car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
		Say("crash: kinematic, particle shown, controls shown", car.rigidbody.isKinematic + ", " + Find("Particle").activeSelf + ", " + Find("Controllers").activeSelf);
		Scenes.Play(4);
		Say("4 s later: kinematic, at reset point, controls shown", car.rigidbody.isKinematic + ", " + (car.transform.position.z == 40) + ", " + Find("Controllers").activeSelf);
		car.Pause(true);
		Say("Pause(true): brake torque on the wheels", Wheel(car, 0).brakeTorque);
	}
}
