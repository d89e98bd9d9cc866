/*
 * Command-line driver whose arguments are map, level, unlocked level and timer seconds. After one
 * frame, so that Start methods run, it plays each stdin line as a Level command and prints a
 * status line.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

// Find sees only active objects, so inactive ones read as off.
string Shown(string name) => name + (GameObject.Find(name) == null ? " off" : " on");
Level.Build(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]));
Engine.Step(1f / 30);
for (string line; (line = Console.ReadLine()) != null; ) {
	Level.Do(line);
	Console.WriteLine($"coins {GameObject.Find("Coin").GetComponent<TextMesh>().text} | timer {GameObject.Find("Timer")?.GetComponent<TextMesh>().text ?? "off"} | {Shown("PickToast")}, {Shown("DropToast")}, {Shown("GameOver")}, {Shown("GameComplete")} | timeScale {Time.timeScale} | TotalCoin {PlayerPrefs.GetInt("TotalCoin")} UnlockedLevel {PlayerPrefs.GetInt("UnlockedLevel")} | velocity {GameObject.Find("Truck").GetComponent<Rigidbody>().velocity} | walkers {GameObject.Find("Walker").transform.position} {GameObject.Find("Pedestrian").transform.position} | ads {Advertisement.shown}");
}
