using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuButtonsOpenTheirLevelsAndQuitEnds()
	{
		Level.Open("Main");
		Assert.StartsWith("Credits |", Game.Play("LoadCredits"));
		Assert.StartsWith("Main |", Game.Play("LoadHome"));
		Assert.StartsWith("Pritavik3 | Score: 0 |", Game.Play("LoadGameplay"));
		Level.Open("GameOver");
		Assert.StartsWith("Main |", Game.Play("LoadHome"));
		Level.Open("Pritavik3");
		Game.Play("1");
		Level.Get<PlayerHealth>("Player").CurrentHealth = 1.0f;
		Assert.StartsWith("GameOver |", Game.Play("60"));
		Assert.StartsWith("Pritavik3 | Score: 0 | health bar 600 |", Game.Play("Replay 2"));
		Level.Open("Main");
		Assert.EndsWith("| quit", Game.Play("Quit 5"));
		Assert.True(Host.QuitAsked);
	}

	[Fact]
	public void GameLevelBringsAFormationDownFiring()
	{
		Level.Open("Main");
		Game.Play("LoadGameplay");
		Assert.Matches("enemies 3 \\| projectiles [1-9]", Game.Play("60"));
		Assert.True(Level.Formations()[0].transform.position.y < 4.0f);
	}
}
