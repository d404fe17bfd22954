// Stand-in for the Unity player: lays out the scene, then runs a frame a typed line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
	static DateTime last = DateTime.Now;

	public static Game Load()
	{
		GameObject.scene.Clear();
		Game game = new GameObject("game").AddComponent<Game>();
		game.scoretxt = new GameObject("score").AddComponent<TextMesh>();
		game.highscoretxt = new GameObject("high").AddComponent<TextMesh>();
		game.deadtext = new GameObject("dead");
		game.deadtext.AddComponent<TextMesh>().text = "click to play again";
		game.deadtext.active = false;
		game.pieces = new GameObject[8];
		for(int sides = 3; sides <= 10; sides++)
		{
			GameObject piece = game.pieces[sides - 3] = new GameObject(sides.ToString());
			piece.AddComponent<Rotate>();
			piece.AddComponent<Collider>();
			if(sides == 8)
			{
				piece.AddComponent<Octagon>();
			}
		}
		// Unity sends Awake to every active behaviour in the scene, but this stub sends it only to
		// the Game.
		Send(game, "Awake");
		return game;
	}

	public static bool Frame(string line)
	{
		string[] words = line.Split(' ');
		Input.click = words.Length == 2 && float.TryParse(words[0], out Input.mousePosition.x) && float.TryParse(words[1], out Input.mousePosition.y);
		Input.escape = line == "esc";
		Time.deltaTime = (float)(DateTime.Now - last).TotalSeconds;
		last = DateTime.Now;
		GameObject.scene.Where(obj => obj.active).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList().ForEach(behaviour => Send(behaviour, "Update"));
		GameObject.scene.Where(obj => obj.active && obj.GetComponent<Game>() == null).ToList().ForEach(obj => Console.WriteLine(obj.GetComponent<TextMesh>()?.text ?? $"{obj.name} sides at {obj.transform.position.x} {obj.transform.position.y:0.#}, angle {obj.transform.rotation.angle:0}"));
		return !Application.quit;
	}

	/// <summary>
	/// Unity also calls public Awake and Update methods and skips behaviours without them; here
	/// only non-public instance methods are found, and a missing one throws.
	/// </summary>
	static void Send(MonoBehaviour behaviour, string message) => behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);

	static void Main()
	{
		Load();
		for(string line = ""; line != null && Frame(line); line = Console.ReadLine())
		{
		}
	}
}
