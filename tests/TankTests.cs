using System;
using UnityEngine;
using Xunit;

public class TankTests
{
	private static string Run(Game game, string line, int frames)
	{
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
	public void ShellFliesForward()
	{
		Game game = new Game();
		Run(game, "0 1", 90);
		Assert.Contains("shell <1.20, 0.00, 0.00>", game.Step("1 0"));
		Assert.Contains("shell <11.20, 0.00, 0.00>", game.Step("0 0 space"));
		Assert.Null(game.shell.transform.parent);
		Assert.Contains("shell <91.20, 0.00, 0.00>", Run(game, "0 0", 8));
		Assert.Contains("shell gone", game.Step("0 0"));
	}
}
