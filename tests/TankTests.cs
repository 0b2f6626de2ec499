/*
 * Drives a Game through Step, one input line per frame, and checks the returned status text or the
 * components behind it. Each test starts with a new Game, whose constructor clears the shared
 * static scene and clock, so tests do not see each other's objects. Run repeats one line for a
 * given number of frames and returns only the last frame's text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TankTests
{
	private static string Run(Game game, string line, int frames)
	{
		// Steps frames - 1 times and then once more, returning that last text, so Run(game, line,
		// 3) gives the third frame's text; a count below 1 still steps once.
		for (int i = 1; i < frames; i++) game.Step(line);
		return game.Step(line);
	}

	[Fact]
	public void DrivesAndTurns()
	{
		Game game = new Game();
		Assert.StartsWith("tank <0.00, 0.00, 0.20> 0.0°", game.Step("1 0"));
		Run(game, "0 1", 90);
		Assert.StartsWith("tank <-0.20, 0.00, 0.20> 89.0°", game.Step("-1 1"));
	}

	[Fact]
	public void LocksTheCursor()
	{
		Game game = new Game();
		Assert.Contains("cursor None", game.Step("1 0 exit"));
		Assert.Contains("cursor Locked", game.Step("1 0"));
		Assert.False(Cursor.visible);
		game.exit.gameObject.SetActive(false);
		Assert.Throws<NullReferenceException>(() => game.Step("0 0"));
	}

	[Fact]
	public void PlaysTheEngine()
	{
		Game game = new Game();
		Assert.Contains("engine True", game.Step("1 0"));
		Assert.Equal((0.1f, game.movement.m_EngineDriving), (game.movement.m_MovementAudio.volume, game.movement.m_MovementAudio.clip));
		Assert.Contains("engine False", game.Step("0 0"));
		Assert.Contains("engine True", game.Step("1 0"));
	}

	[Fact]
	public void PlaysTheShotOnce()
	{
		Game game = new Game();
		Assert.Contains("firing True", Run(game, "0 0 space", 3));
		Assert.Equal(1f, game.movement.m_ShellExplosionAudio.volume);
		Assert.Contains("firing False", Run(game, "0 0", 3));
	}

	[Fact]
	public void ShellFliesForward()
	{
		Game game = new Game();
		Run(game, "0 1", 90);
		Assert.Contains("shell <1.20, 0.00, 0.00>", game.Step("1 0"));
		// Once fired, the shell is expected to move 10 units per frame: from 1.20 to 11.20 here,
		// then eight more frames give 91.20.
		Assert.Contains("shell <11.20, 0.00, 0.00>", game.Step("0 0 space"));
		Assert.Null(game.shell.transform.parent);
		Assert.Contains("shell <91.20, 0.00, 0.00>", Run(game, "0 0", 8));
		Assert.Contains("shell gone", game.Step("0 0"));
	}

	[Fact]
	public void ShellStopsAtACliff()
	{
		StringWriter output = new();
		Console.SetOut(output);
		Assert.Contains("shell gone", Run(new Game(), "0 0 space", 5));
		Assert.Equal("碰撞物体【Cliff】类型【UnityEngine.GameObject】\n", output.ToString());
		Game game = new Game();
		GameObject.Find("Cliff").name = "cliff";
		Assert.Contains("shell <0.00, 0.00, 51.00>", Run(game, "0 0 space", 5));
		// The output still holds the first game's line as well, since both games print into the
		// same writer.
		Assert.Contains("【cliff】", output.ToString());
	}

	[Fact]
	public void HealthUIKeepsItsRotation()
	{
		Game game = new Game();
		game.tank.transform.Rotate(new Vector3(0f, 10f, 0f));
		Assert.Matches("40.0° .* ui 10.0°$", Run(game, "0 1", 30));
		game = new Game();
		game.ui.GetComponent<UIDirectionControl>().m_UseRelativeRotation = false;
		Assert.EndsWith("ui 30.0°", Run(game, "0 1", 30));
	}

	[Fact]
	public void DisablingMakesItKinematic()
	{
		Game game = new Game();
		game.tank.SetActive(false);
		Assert.True(game.tank.GetComponent<Rigidbody>().isKinematic);
	}
}
