using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void AxesMoveThePlayerInsideBoundsSetByTheBasePlane()
	{
		Level.Open("Pritavik3");
		GameObject.FindGameObjectWithTag("BasePlane").transform.localScale = new Vector3(2.0f, 1.0f, 0.5f);
		Game.Play("1");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		player.position = new Vector3(0.0f, 0.0f, 0.0f);
		Game.Play("6 Horizontal=1 Vertical=-0.5");
		Assert.Equal(1.0f, player.position.x, 3);
		Assert.Equal(-0.5f, player.position.y, 3);
		Game.Play("120");
		Assert.Equal(new Vector3(9.0f, -1.75f, 0.0f), player.position);
		Game.Play("120 Horizontal=-1 Vertical=1");
		Assert.Equal(new Vector3(-9.0f, 1.75f, 0.0f), player.position);
	}

	[Fact]
	public void EscapeOrSevenPausesAndResumes()
	{
		Level.Play(2);
		GameObject canvas = Level.Get<Player>("Player").PauseCanvas.gameObject;
		Transform formation = Level.Formations()[0].transform;
		Assert.Contains("| paused |", Game.Play("Escape"));
		Assert.True(canvas.activeSelf);
		float y = formation.position.y;
		Game.Play("30");
		Assert.Equal(y, formation.position.y);
		Assert.Contains("| running |", Game.Play("Alpha7"));
		Assert.False(canvas.activeSelf);
		Game.Play("30");
		Assert.True(formation.position.y < y);
	}

	[Fact]
	public void ButtonsPickAColourAndStepsWrapBothWays()
	{
		Level.Play(2);
		PlayerColourShift shift = Level.Get<PlayerColourShift>("Player");
		foreach ((string key, int colour) in new[] { ("XBOX_Y", 1), ("XBOX_X", 2), ("NextColour", 0), ("PrevColour", 2), ("XBOX_B", 0), ("PrevColour", 2) })
		{
			Game.Play(key);
			Assert.Equal(colour, shift.GetMaterialIndex());
			Assert.Same(Level.Get<LevelAttributes>("GameController").spriteAtlasPlayer[colour], Level.Get<SpriteRenderer>("Player").sprite);
		}
	}

	[Fact]
	public void TouchingAnEnemyOfTheSameColourKillsItOtherwiseHurts()
	{
		GameObject[] crabs = Level.Play(0);
		PlayerHealth health = Level.Get<PlayerHealth>("Player");
		health.CurrentHealth = 50.0f;
		Level.Touch(crabs[1]);
		Assert.Equal(35.0f, health.CurrentHealth);
		Assert.Contains(crabs[1], Host.Scene);
		Level.Touch(crabs[0]);
		Assert.Equal(50.0f, health.CurrentHealth);
		Assert.DoesNotContain(crabs[0], Host.Scene);
		health.CurrentHealth = 95.0f;
		Game.Play("XBOX_X");
		Level.Touch(crabs[2]);
		Assert.Equal(100.0f, health.CurrentHealth);
		Assert.Equal("Score: 20", Level.Get<LevelAttributes>("GameController").ScoreText.text);
	}

	[Fact]
	public void ScoreTextGrowsByTheEnemysKindAndBand()
	{
		int[,] scores = { { 10, 20, 30 }, { 20, 40, 60 }, { 30, 60, 90 } };
		for (int kind = 0; kind < 3; kind++)
		{
			for (int band = 1; band <= 3; band++)
			{
				GameObject[] enemies = Level.Play(kind);
				Level.SetBand(band);
				Level.Touch(enemies[0]);
				Assert.Equal("Score: " + scores[kind, band - 1], Level.Get<LevelAttributes>("GameController").ScoreText.text);
			}
		}
	}

	[Fact]
	public void TouchingAProjectileAbsorbsOrHurtsAndSendsItBackToThePool()
	{
		Level.Play(2);
		PlayerHealth health = Level.Get<PlayerHealth>("Player");
		health.CurrentHealth = 50.0f;
		for (int band = 1; band <= 3; band++)
		{
			Level.SetBand(band);
			Assert.False(Level.Shoot(0).gameObject.activeSelf);
		}
		Assert.Equal("Score: 6", Level.Get<LevelAttributes>("GameController").ScoreText.text);
		Assert.Equal(53.0f, health.CurrentHealth);
		Assert.False(Level.Shoot(2).gameObject.activeSelf);
		Assert.Equal(52.0f, health.CurrentHealth);
	}

	[Fact]
	public void HealthDrainsHeldBackAfterAnAbsorbSwitchingMusicTillGameOver()
	{
		Level.Play(2);
		PlayerHealth health = Level.Get<PlayerHealth>("Player");
		health.CurrentHealth = 31.0f;
		Assert.Contains("| panic music |", Game.Play("45"));
		Assert.Equal(30.0f, health.CurrentHealth);
		health.CurrentHealth = 40.0f;
		Assert.Contains("| regular music |", Game.Play("30"));
		Assert.Equal(39.0f, health.CurrentHealth);
		Level.Shoot(0);
		Game.Play("79");
		Assert.Equal(40.0f, health.CurrentHealth);
		Game.Play("20");
		Assert.Equal(39.0f, health.CurrentHealth);
		health.CurrentHealth = 1.0f;
		Assert.StartsWith("GameOver |", Game.Play("40"));
	}

	[Fact]
	public void HealthBarIsAsWideAsTheHealthLeft()
	{
		Level.Play(2);
		PlayerHealth health = Level.Get<PlayerHealth>("Player");
		health.CurrentHealth = 25.0f;
		health.HealthColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		Assert.Contains("| health bar 150 |", Game.Play("1"));
		Assert.Equal((new Rect(170.0f, 570.0f, 150.0f, 20.0f), health.HealthColor), Assert.Single(Host.Boxes));
	}

	[Fact]
	public void KeysSwitchTheMusic()
	{
		Level.Play(2);
		Assert.Contains("| panic music |", Game.Play("i"));
		Assert.True(GameObject.Find("RegularMusicSource").GetComponent<AudioSource>().mute);
		Assert.Contains("| regular music |", Game.Play("p"));
		Assert.True(GameObject.Find("PanicMusicSource").GetComponent<AudioSource>().mute);
	}
}
