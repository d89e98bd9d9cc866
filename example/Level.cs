/*
 * Sets up a playable scene from nothing and drives it by text commands. Build wipes the stub
 * engine's global state first. It then creates each named object and hands the shared ones to the
 * truck's collision script and to both stop scripts, so all of them toggle the same objects. Do
 * sends one command to the truck or to a stop, then advances the frame loop at 30 frames per
 * second.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the engine's part for one level: the objects its scene holds, and the commands that play it.
public static class Level {
	/// <summary>
	/// Objects made with on set to false stay in the scene, but GameObject.Find ignores them until
	/// something activates them.
	/// </summary>
	static GameObject Make(string name, bool on = true) { var o = new GameObject(name); o.SetActive(on); return o; }
	static GameObject At(string name, float x, float z) { var o = Make(name); o.transform.position = new Vector3(x, 0, z); return o; }

	public static void Build(int map, int level, int unlocked, int seconds) {
		// NewScene clears objects, PlayerPrefs, time and ad counters, so it must run before the
		// values set below or they would be wiped.
		Engine.NewScene();
		StaticVariables.CurrentMap = map;
		StaticVariables.CurrentLevel = level;
		StaticVariables.UnlockedLevel = unlocked;
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetInt("Timer", seconds);
		var truck = Make("Truck");
		truck.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		// Needed by Do: an enter command hands this Collider to a stop's OnTriggerEnter.
		truck.AddComponent<Collider>();
		var car = truck.AddComponent<CarCollisionBehaviourScript>();
		car.Coin = Make("Coin").AddComponent<TextMesh>();
		car.CollisionAudio = Make("CollisionAudio", false);
		car.GameOver = Make("GameOver", false);
		car.steering = Make("Steering");
		car.gearBox = Make("GearBox");
		car.cameraBtn = Make("CameraButton");
		Make("UnityAds").AddComponent<UnityAdsSample>();
		var timer = Make("Timer").AddComponent<TextMesh>();
		var points = Enumerable.Range(1, 4).Select(i => Make("Point" + i).AddComponent<SpriteRenderer>()).ToArray();
		var done = new Sprite();
		var pickToast = Make("PickToast", false);
		var dropToast = Make("DropToast", false);
		var complete = Make("GameComplete", false);
		var pause = Make("PauseButton");
		var pick = Make("PickPoint");
		// Both stops get the same references; only collidername tells them apart, and PickPoint
		// always names the pick stop.
		foreach (var stop in new[] { pick, Make("DropPoint") }) {
			var c = stop.AddComponent<CollisionDetection>();
			c.collidername = stop == pick ? "Pick" : "Drop";
			c.PickPoint = pick;
			c.point = points;
			c.missionDone = done;
			c.Vehicle = truck.transform;
			c.pickToast = pickToast;
			c.dropToast = dropToast;
			c.TimerText = timer;
			c.GameComplete = complete;
			c.GameOver = car.GameOver;
			c.steering = car.steering;
			c.gearBox = car.gearBox;
			c.pauseButton = pause;
			c.cameraButton = car.cameraBtn;
		}
		// Made in the order 3, 1, 2, so creation order differs from name order: Way1 (10,0,0),
		// Way2 (20,0,10), Way3 (30,0,0).
		foreach (var i in new[] { 3, 1, 2 }) At("Way" + i, 10 * i, i == 2 ? 10 : 0).tag = "Path1";
		Make("Walker").AddComponent<PeopleWalking>().tagList = "Path1";
		var path = Make("PedestrianPath").AddComponent<iTweenPath>();
		path.nodes.AddRange(new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(5, 0, 5) });
		Make("Pedestrian").AddComponent<VicinityCheck>().pathGameObj = path.gameObject;
	}

	public static void Do(string command) {
		var word = command.Split(' ');
		// hit needs a name and a tag, e.g. "hit Cone NotCollide"; the made-up obstacle is a real
		// active GameObject and stays in the scene.
		if (word[0] == "hit") GameObject.Find("Truck").SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(word[1]) { tag = word[2] } });
		if (word[0] == "enter") GameObject.Find(word[1] + "Point")?.SendMessage("OnTriggerEnter", GameObject.Find("Truck").GetComponent<Collider>());
		// A wait of s seconds runs round(s*30) frames, so wait 1.1 gives 33; every other command
		// runs one frame so the scripts react to it.
		for (int frames = word[0] == "wait" ? (int)Math.Round(float.Parse(word[1]) * 30) : 1; frames > 0; frames--) Engine.Step(1f / 30);
	}
}
