using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds the example's scene and feeds it frames through Game.Step.
public class TankTests
{
	private static Game Run(Game game, string line, int frames = 1)
	{
		for (int i = 0; i < frames; i++) game.Step(line);
		return game;
	}

	[Fact]
	public void DrivesAlongHeadingAndTurnsMirroredInReverse()
	{
		Game game = Run(new Game(), "1 0");
		Assert.Equal(0.2f, game.tank.transform.position.z, 4);
		Run(game, "0 1", 90);
		Assert.Equal(90, Game.Heading(game.tank.transform), 2);
		Run(game, "-1 1");
		Assert.Equal(89, Game.Heading(game.tank.transform), 2);
		Assert.Equal(-0.2f, game.tank.transform.position.x, 2);
	}
}
