// Does the Unity editor's part: builds the scene and runs a frame a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds one fixed scene and advances it a frame per input line, reporting the tank, shell, audio,
/// cursor and health UI state as text.
/// </summary>
public class Game
{
	public GameObject tank, shell, ui;
	public TankMovement movement;
	public ExitScript exit;

	public Game()
	{
		// GameObject.all and Time.time are static, so this reset keeps objects and time from an
		// earlier Game out of this one's frames; the tests build several Games in one process.
		Host.Clear();
		this.exit = new GameObject("ExitPanel").AddComponent<ExitScript>();
		this.tank = new GameObject("Tank");
		this.tank.AddComponent<Rigidbody>();
		this.tank.AddComponent<TankHealth>();
		this.tank.AddComponent<TankShooting>();
		// AddComponent runs Awake at once, so the audio fields below are still unset during Awake;
		// Frame calls Start only after they are filled.
		TankMovement movement = this.movement = this.tank.AddComponent<TankMovement>();
		(movement.m_MovementAudio, movement.m_ShellExplosionAudio) = (this.tank.AddComponent<AudioSource>(), this.tank.AddComponent<AudioSource>());
		(movement.m_EngineIdling, movement.m_EngineDriving, movement.m_ShellExplosion) = (new AudioClip(), new AudioClip(), new AudioClip { length = 0.1f });
		// Position is set before parent, and the parent setter keeps the world position, so the
		// shell starts at world (0, 0, 1).
		this.shell = new GameObject("Shell") { transform = { position = new Vector3(0f, 0f, 1f), parent = this.tank.transform } };
		this.shell.AddComponent<Collider>().isTrigger = true;
		this.shell.AddComponent<ShellExplosion>().m_tank = this.tank.transform;
		this.ui = new GameObject("HealthUI") { transform = { position = new Vector3(0f, -1f, 0f), parent = this.tank.transform } };
		this.ui.AddComponent<UIDirectionControl>();
		// The cliff box spans z 40 to 60 and meets the shell's unit box once the shell's z reaches
		// 39.5, since (1 + 20) / 2 = 10.5.
		new GameObject("Cliff") { transform = { position = new Vector3(0f, 0f, 50f) } }.AddComponent<Collider>().size = new Vector3(20f, 10f, 20f);
	}

	// <VerticalUI> <HorizontalUI> [space] [exit]
	public string Step(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing or non-numeric word reads as 0, and the invariant culture lets "0.5" parse in
		// any locale.
		float Axis(int index) => float.TryParse(words.ElementAtOrDefault(index), CultureInfo.InvariantCulture, out float value) ? value : 0f;
		(Input.axes["VerticalUI"], Input.axes["HorizontalUI"]) = (Axis(0), Axis(1));
		// Cleared on every line, so space is held only on frames whose line names it.
		Input.keys.Clear();
		if (words.Contains("space")) Input.keys.Add(KeyCode.Space);
		this.exit.flag = words.Contains("exit");
		Host.Frame();
		return $"tank {this.tank.transform.position} {Game.Heading(this.tank.transform):F1}° shell {(this.shell.activeSelf ? this.shell.transform.position.ToString() : "gone")} engine {this.movement.m_MovementAudio.isPlaying} firing {this.movement.m_ShellExplosionAudio.isPlaying} cursor {Cursor.lockState} ui {Game.Heading(this.ui.transform):F1}°";
	}

	// Degrees from +z towards +x, to a tenth.
	public static double Heading(Transform transform) => (Math.Round(double.RadiansToDegrees(Math.Atan2(transform.forward.x, transform.forward.z)), 1) + 360.0) % 360.0;

	public static void Main()
	{
		Game game = new Game();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(game.Step(line));
	}
}
