// Plays the engine's part: lays out the menu scene, sends Awake and Start, then reads lines.
// "frames N" sends Update N times; any other "Method [arg]" is sent to every object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene();
bool quit = false;
Application.quitting += () => quit = true;
scene.Send("Awake");
scene.Send("Start");
scene.Show();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	if (words[0] == "frames")
		for (int i = 0; i < int.Parse(words[1]); i++) scene.Send("Update");
	else if (!scene.Send(words[0], words.Length > 1 ? Scene.Arg(words[1]) : null))
		Console.WriteLine("No object answers " + words[0]);
	scene.Show();
}

// The scene as the editor would have wired it: the menu, the bus door, a stop and a walker.
public class Scene
{
	public readonly levelSelection menu = new GameObject("Menu").AddComponent<levelSelection>();
	public readonly move walker;
	readonly List<GameObject> panels = new List<GameObject>();

	GameObject Panel(string name, bool shown)
	{
		var panel = new GameObject(name);
		panel.SetActive(shown);
		panels.Add(panel);
		return panel;
	}

	public Scene()
	{
		// Each GameObject field of the menu gets an object of its own name.
		foreach (var field in typeof(levelSelection).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(menu, Panel(field.Name, "main SoundOn Next_B NextCar".Split(' ').Contains(field.Name)));
		menu.level = new[] { Panel("level0", true), Panel("level1", false) };
		menu.b = new[] { "b0", "b1", "b2", "b3" }.Select(name => new GameObject(name).AddComponent<Button>()).ToArray();
		foreach (var button in menu.b.Skip(1)) button.interactable = false;
		menu.tex = new[] { "yellow", "blue", "red", "green" }.Select(colour => new Texture { name = colour }).ToArray();
		menu.BusMaterial = new Material();

		new GameObject("BusDoor").tag = "BusDoor";
		var stop = new GameObject("Stop");
		stop.transform.position = new Vector3(3, 0, 0);
		var walkerObject = new GameObject("Walker");
		walkerObject.AddComponent<Animator>();
		walker = walkerObject.AddComponent<move>();
		walker.target = stop.transform;
	}

	public bool Send(string method, object arg = null) =>
		menu.gameObject.SendMessage(method, arg) | walker.gameObject.SendMessage(method, arg);

	public static object Arg(string word) =>
		int.TryParse(word, out var number) ? number : (object)GameObject.Find(word)?.transform ?? word;

	public void Show()
	{
		Console.WriteLine($"Shown: {string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name))} | volume {AudioListener.volume} | unlocked "
			+ string.Join(" ", menu.b.Where(b => b.interactable).Select(b => b.gameObject.name))
			+ " | bus " + menu.BusMaterial.GetTexture("_MainTex")?.name);
		Console.WriteLine($"Walker at {walker.transform.position} going to {walker.target.gameObject.name}"
			+ $", walking {walker.GetComponent<Animator>().GetBool("IsWalk")}");
	}
}
