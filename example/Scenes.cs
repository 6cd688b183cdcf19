using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part, which Unity does from its scene files: builds each scene that the scripts
/// belong to, sets their public fields as the scene would, and feeds the pointer. HUD objects stand
/// in front of the HUD camera, one world unit a screen pixel.
/// </summary>
public static class Scenes {
	public static Camera hud;

	/// <summary>An object of the scene by name, inactive ones included.</summary>
	public static GameObject Find (string name) { return GameObject.all.Find(g => g.name == name); }

	/// <summary>Holds the mouse button at (dx, dy) pixels from a HUD object's centre.</summary>
	public static void Press (string name, float dx, float dy) {
		Vector3 centre = hud.WorldToScreenPoint(Find(name).transform.position);
		Input.mousePosition = new Vector3(centre.x + dx, centre.y + dy, 0);
		Input.mouseHeld = true;
	}

	/// <summary>Lifts the mouse button and plays the frame in which it comes up.</summary>
	public static void Release () {
		Input.mouseHeld = false;
		Play(0.25f);
	}

	public static void Play (float seconds) {
		for (float t = 0; t < seconds; t += 0.25f) Host.Frame(0.25f);
	}

	static GameObject Obj (string name, float x, float z, bool active = true) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Box (string name, float x, float z, bool active = true) {
		GameObject g = Obj(name, x, z, active);
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>A HUD button of the given size at screen point (x, y).</summary>
	static GameObject Hud (string name, float x, float y, float size, bool active = true) {
		GameObject g = Obj(name, x, 10, active);
		g.transform.position.y = y + 1000;
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	/// <summary>A fresh game on the given level: the HUD camera, the main camera with its scripts, the
	/// gate, the cages, the animals shown in the truck and the animals' joysticks.</summary>
	static void Level (int index, int joysticks) {
		Application.LoadLevel(index);
		Application.platform = RuntimePlatform.OSXEditor;
		PlayerPrefs.DeleteAll();
		Input.mouseHeld = false;
		Input.touches.Clear();
		Screen.width = 800;
		hud = Obj("HudCamera", 0, 0).AddComponent<Camera>();
		hud.transform.position.y = 1000;
		GameObject main = Obj("Main Camera", 0, -10);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<GameDialogs>().successDialog = Obj("SuccessDialog", 0, 0, false);
		main.AddComponent<CameraFollow>().offset = new Vector3(0, 10, -10);
		main.AddComponent<TimeController>().levelTime = 300;
		JoystickEvent joystick = main.AddComponent<JoystickEvent>();
		joystick.hudCamera = hud;
		joystick.joysticks = Enumerable.Range(1, joysticks).Select(i => Hud("Joystick" + i, 100, i * 120 - 20, 100)).ToArray();
		Obj("Gate", 0, 8).AddComponent<Animation>()["Gate"].length = 2;
		foreach (string name in new[] { "Cage1", "Cage2", "AnimalInTruck1", "AnimalInTruck2", "AnimalInTruck3" }) Obj(name, 0, 50);
	}

	/// <summary>Points the camera at its first target and the joysticks at their animals.</summary>
	static CameraFollow Follow (Transform target, params Transform[] walkers) {
		GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().selectedAnimal = walkers;
		CameraFollow follow = GameObject.FindWithTag("MainCamera").GetComponent<CameraFollow>();
		follow.target = target;
		return follow;
	}

	/// <summary>The truck tagged fullT, its pads and steering wheel on the HUD. The pads start
	/// hidden, and CarController and Rotation disabled, until the truck takes over.</summary>
	static CarController Truck (bool active) {
		GameObject truck = Obj("Truck", 0, 50);
		truck.tag = "fullT";
		truck.AddComponent<Rigidbody>().mass = 2000;
		CarController car = truck.AddComponent<CarController>();
		car.enabled = false;
		car.enginePower = 1000;
		car.hcamera = hud;
		car.wheels = Parts("Wheel", 4);
		foreach (Transform wheel in car.wheels) wheel.gameObject.AddComponent<WheelCollider>();
		car.frdisks = Parts("Disk", 2);
		car.tyre = Parts("Tyre", 4);
		car.GasPad = Hud("GasPad", 0, 100, 80, false);
		car.BreakPad = Hud("BrakePad", 0, 100, 80, false);
		car.GearPad = Hud("GearPad", 0, 220, 80, false);
		car.gearForward = new Sprite();
		car.gearReverse = new Sprite();
		car.excavatorbody = Obj("Body", 0, 50);
		car._unrealisticTransformExcavator = Obj("ResetPoint", 0, 40).transform;
		car._unrealisticParticle = Obj("Particle", 0, 50, false);
		car._unrealisticControllers = Obj("Controllers", 0, 50);
		Rotation rotation = truck.AddComponent<Rotation>();
		rotation.enabled = false;
		rotation.steeringWheel = Hud("SteeringWheel", 300, 150, 160);
		Obj("Arrow", 0, 50, false).transform.parent = truck.transform;
		truck.SetActive(active);
		return car;
	}

	static Transform[] Parts (string name, int count) {
		return Enumerable.Range(1, count).Select(i => Obj(name + i, 0, 50).transform).ToArray();
	}

	/// <summary>A level 3 animal, wired to the level's shared objects, that stands at x facing +z.</summary>
	static AnimalCollisionL3 Animal (string name, float x) {
		AnimalCollisionL3 animal = Obj(name, x, 0).AddComponent<AnimalCollisionL3>();
		animal.changePivot = 0.25f;
		animal.gate = Find("Gate");
		animal.cage1 = Find("Cage1");
		animal.cage2 = Find("Cage2");
		animal.joystick1 = Find("Joystick1");
		animal.joystick2 = Find("Joystick2");
		animal.joystick3 = Find("Joystick3");
		animal.animalInTruck1 = Find("AnimalInTruck1");
		animal.animalInTruck2 = Find("AnimalInTruck2");
		animal.animalInTruck3 = Find("AnimalInTruck3");
		animal.horsePark = Find("HorsePark");
		animal.dogPark = Find("GermanShepherdPark");
		animal.dog2Park = Find("GermanShepherdPark2");
		return animal;
	}

	/// <summary>Level 3, loading: the dog on joystick 1, the horse on joystick 2 and the second dog on
	/// joystick 3, each in front of its destination in the truck.</summary>
	public static void Level3 () {
		Level(3, 3);
		CarController car = Truck(true);
		GameObject gamePlay = Obj("GamePlay", 0, 0);
		ControlActive controls = gamePlay.AddComponent<ControlActive>();
		controls.race = car.GasPad;
		controls.brake = car.BreakPad;
		controls.gear = car.GearPad;
		controls.joystick = Find("Joystick1");
		controls.rot = car.GetComponent<Rotation>();
		gamePlay.AddComponent<GamePlayController>().controlActive = controls;
		Box("Destination1", 0, 5);
		Box("Destination3", 10, 5);
		Box("Destination2", 20, 5);
		AnimalCollisionL3 dog = Animal("Dog", 0), horse = Animal("Horse", 20), dog2 = Animal("Dog2", 10);
		AnimalCollisionL3 parkDog = Animal("ParkDog", 0);
		parkDog.gameObject.SetActive(false);
		dog.replaceWithAnimal1 = Obj("DogInTruck", 0, 50, false);
		dog.replaceWithAnimal2 = parkDog.gameObject;
		dog2.replaceWithAnimal3 = Obj("Dog2InTruck", 0, 50, false);
		horse.replaceWithAnimal2 = Obj("HorseInTruck", 0, 50, false);
		horse.scriptGPC = gamePlay.GetComponent<GamePlayController>();
		CameraFollow follow = Follow(dog.transform, dog.transform, horse.transform, dog2.transform);
		follow.target5 = dog2.transform;
		follow.target1 = horse.transform;
		follow.target2 = car.transform;
	}

	/// <summary>Level 3 at the parks, as the truck leaves the animals there: the horse just before
	/// HorsePark, the two dogs away from theirs, which show in turn.</summary>
	public static void Level3Parks (int level) {
		Level(level, 3);
		Box("HorsePark", 20, 1.5f);
		Box("GermanShepherdPark2", 10, 5, false);
		Box("GermanShepherdPark", 0, 5, false);
		AnimalCollisionL3 horse = Animal("Horse", 20), dog2 = Animal("Dog2", 10), dog = Animal("Dog", 0);
		Follow(horse.transform, dog.transform, horse.transform, dog2.transform);
	}

	/// <summary>The single-animal level: the dog on joystick 1 before Destination1, the park at x 10, and
	/// the truck, inactive, that takes the dog's place.</summary>
	public static void SingleAnimalLevel (int level) {
		Level(level, 1);
		CarController car = Truck(false);
		Box("Destination1", 0, 5);
		GameObject park = Box("GermanShepherdPark", 10, 5);
		AnimalDetection dog = Obj("Dog", 0, 0).AddComponent<AnimalDetection>();
		dog.changePivot = 0.25f;
		dog.gate = Find("Gate");
		dog.cage1 = Find("Cage1");
		dog.joystick1 = Find("Joystick1");
		dog.animalInTruck1 = Find("AnimalInTruck1");
		dog.dogPark = park;
		dog.replaceWithAnimal1 = car.gameObject;
		CameraFollow follow = Follow(dog.transform, dog.transform);
		follow.target1 = car.transform;
		follow.target2 = park.transform;
	}

	/// <summary>The drop-off spot facing +z, its UI layer hidden, and an animal with the tag behind it.</summary>
	public static void DropOff (string tag) {
		Level(1, 0);
		GameObject spot = Obj("DropOffSpot", 0, 0);
		spot.AddComponent<Animallanding>().UIlayer = Obj("UILayer", 0, 0, false);
		Box("Animal", 0, -5).tag = tag;
		Follow(spot.transform);
	}

	/// <summary>The truck driving on the given platform.</summary>
	public static CarController Driving (RuntimePlatform platform) {
		Level(1, 0);
		Application.platform = platform;
		CarController car = Truck(true);
		car.enabled = true;
		car.GetComponent<Rotation>().enabled = true;
		Follow(car.transform);
		return car;
	}
}
