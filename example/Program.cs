// Does the Unity editor's part: builds the scene that the scripts in src/ expect, then runs a frame
// a line of input: <VerticalUI> <HorizontalUI> [space] [exit].
using System;
using System.Globalization;
using UnityEngine;

public class Game
{
	public GameObject tank, shell, ui;
	public TankMovement movement;
	public ExitScript exit;

	public Game()
	{
		Host.Clear();
		this.exit = new GameObject("ExitPanel").AddComponent<ExitScript>();
		this.tank = new GameObject("Tank");
		this.tank.AddComponent<Rigidbody>();
		this.tank.AddComponent<TankHealth>();
		this.tank.AddComponent<TankShooting>();
		this.movement = this.tank.AddComponent<TankMovement>();
		this.movement.m_MovementAudio = this.tank.AddComponent<AudioSource>();
		this.movement.m_ShellExplosionAudio = this.tank.AddComponent<AudioSource>();
		this.movement.m_EngineIdling = new AudioClip();
		this.movement.m_EngineDriving = new AudioClip();
		this.movement.m_ShellExplosion = new AudioClip { length = 0.1f };
		this.shell = this.Child("Shell", 1f);
		this.shell.AddComponent<Collider>().isTrigger = true;
		this.shell.AddComponent<ShellExplosion>().m_tank = this.tank.transform;
		this.ui = this.Child("HealthUI", 0f);
		this.ui.AddComponent<UIDirectionControl>();
		GameObject cliff = new GameObject("Cliff");
		cliff.transform.position = new Vector3(0f, 0f, 50f);
		cliff.AddComponent<Collider>().size = new Vector3(20f, 10f, 20f);
	}

	private GameObject Child(string name, float ahead)
	{
		GameObject child = new GameObject(name);
		child.transform.position = new Vector3(0f, ahead - 1f, ahead);
		child.transform.parent = this.tank.transform;
		return child;
	}

	// Runs one frame on a line of input and describes the scene after it.
	public string Step(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.axes["VerticalUI"] = Game.Axis(words, 0);
		Input.axes["HorizontalUI"] = Game.Axis(words, 1);
		Input.keys.Clear();
		if (words.Contains("space")) Input.keys.Add(KeyCode.Space);
		this.exit.flag = words.Contains("exit");
		Host.Frame();
		string shell = this.shell.activeSelf ? this.shell.transform.position.ToString() : "gone";
		return $"tank {this.tank.transform.position} {Game.Heading(this.tank.transform):F1}° shell {shell} engine {this.movement.m_MovementAudio.isPlaying} firing {this.movement.m_ShellExplosionAudio.isPlaying} cursor {Cursor.lockState} ui {Game.Heading(this.ui.transform):F1}°";
	}

	private static float Axis(string[] words, int index) =>
		index < words.Length && float.TryParse(words[index], CultureInfo.InvariantCulture, out float value) ? value : 0f;

	// Degrees from +z towards +x.
	public static double Heading(Transform transform) => (Math.Atan2(transform.forward.x, transform.forward.z) * 180.0 / Math.PI + 360.0) % 360.0;

	public static void Main()
	{
		Game game = new Game();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(game.Step(line));
	}
}
