// The start: plays the game's levels on the Unity stand-in, doing the host's part and no more. It builds each level
// as its scene file would (blank art), feeds keys, buttons and axes from standard input, clicks menu buttons, and
// prints what the screen shows after each line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game drives every level through Host. Level names the level now loaded, and Show puts it at the
/// start of each screen line.
/// </summary>
public static class Game
{
	public static string Level;

	/// <summary>
	/// The main menu is loaded before any input is read. After that, each input line gives exactly
	/// one screen line, until a quit is asked or standard input ends.
	/// </summary>
	static void Main()
	{
		Load("Main");
		string line;
		// QuitAsked is tested before the next line is read, so a Quit clicked on one line ends the
		// program without waiting for more input.
		while (!Host.QuitAsked && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Play(line));
		}
	}

	// One line: a number of frames (1 when there is none), axes held until changed (Name=value), buttons of the
	// open menu to click, and keys or buttons that go down on the line's first frame.
	public static string Play(string line)
	{
		int frames = 1;
		// The menu is looked up once, before any word is handled. Words after a click that asks
		// for a new level are therefore still matched against the old menu's buttons, because the
		// new level loads only inside the frame loop.
		MonoBehaviour menu = Menu();
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] axis = word.Split('=');
			// Words are tested in this order: number, then Name=value, then button, then key. "3"
			// is always a frame count, and a later number replaces an earlier one. A count of 0 or
			// less runs no frame, so only the clicks and the keys added to Down happen before
			// Show.
			if (int.TryParse(word, out int count))
			{
				frames = count;
			}
			else if (axis.Length == 2)
			{
				// The value is parsed with the invariant culture, so "0.5" works everywhere. A
				// value that is not a number throws FormatException, and nothing here catches it.
				Host.Axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			}
			else if (menu != null && Buttons(menu).Contains(word))
			{
				// SendMessage calls the method of that name on every MonoBehaviour on the menu's
				// object.
				menu.gameObject.SendMessage(word);
			}
			else
			{
				// Any other word, whether known or not, is put in Host.Down as a key or button
				// name for the coming frames.
				Host.Down.Add(word);
			}
		}
		// After each frame, a level asked for by Application.LoadLevel is built at once, so the
		// rest of the line's frames run in the new level. For example, "10 Escape" runs up to 10
		// frames and stops early on a quit.
		for (int i = 0; i < frames && !Host.QuitAsked; i++)
		{
			Host.Frame();
			if (Host.LevelAsked != null)
			{
				Load(Host.LevelAsked);
			}
		}
		return Show();
	}

	public static void Load(string level)
	{
		// Clearing must come first, because GameObject's constructor adds each new object to
		// Host.Scene. Building before the clear would mix the two levels.
		Host.Clear();
		Level = level;
		switch (level)
		{
		case "Main":
			new GameObject("Menu").AddComponent<MainMenuActions>();
			break;
		case "Credits":
			new GameObject("Menu").AddComponent<CreditsMenuActions>();
			break;
		case "GameOver":
			new GameObject("Menu").AddComponent<GameOverMenuActions>();
			break;
		case "Pritavik3":
			BuildGame();
			break;
		default:
			// Play does not catch this, so an unknown level name ends the program.
			throw new ArgumentException("No level " + level);
		}
	}

	static MonoBehaviour Menu()
	{
		// The menu is the first scene object whose first MonoBehaviour has a type name ending in
		// "MenuActions". In the game level there is none, and this gives null.
		return Host.Scene.Select(g => g.GetComponent<MonoBehaviour>()).FirstOrDefault(b => b != null && b.GetType().Name.EndsWith("MenuActions"));
	}

	static string[] Buttons(MonoBehaviour menu)
	{
		// Only public instance methods declared on the menu type itself count, so any such method
		// is offered as a button and inherited ones are not.
		return menu.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(m => m.Name).ToArray();
	}

	static string Show()
	{
		MonoBehaviour menu = Menu();
		if (menu != null)
		{
			// A menu level shows as, for example, "Main | buttons: ... | quit".
			return Level + " | buttons: " + string.Join(" ", Buttons(menu)) + (Host.QuitAsked ? " | quit" : "");
		}
		// The game line reads the first active object with each tag. If the controller, the player
		// or PanicMusicSource is missing, a NullReferenceException follows.
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		// The health bar is the width of the first box drawn through GUI.Box, with no decimals. It
		// shows "-" when Host.Boxes is empty.
		string bar = Host.Boxes.Count == 0 ? "-" : Host.Boxes[0].rect.width.ToString("0", CultureInfo.InvariantCulture);
		// Panic music is reported while PanicMusicSource is unmuted. BuildGame starts it muted.
		bool panic = !GameObject.Find("PanicMusicSource").GetComponent<AudioSource>().mute;
		return string.Join(" | ", Level, controller.GetComponent<LevelAttributes>().ScoreText.text, "health bar " + bar,
			FormattableString.Invariant($"player ({player.position.x:F2}, {player.position.y:F2}) colour {player.GetComponent<PlayerColourShift>().GetMaterialIndex()}"),
			panic ? "panic music" : "regular music", Time.timeScale == 0.0f ? "paused" : "running",
			"enemies " + OnScreen("Enemy"), "projectiles " + OnScreen("Projectile"), "band " + controller.GetComponent<GameFlow>().GetCurrentBand());
	}

	static int OnScreen(string tag)
	{
		// Every object carrying the tag must also have a SpriteRenderer, or GetComponent gives
		// null and this line throws.
		return Host.Scene.Count(g => g.CompareTag(tag) && g.activeInHierarchy && g.GetComponent<SpriteRenderer>().isVisible);
	}

	// The game level, "Pritavik3", as its scene file holds it; the projectile and the formations are prefabs.
	static void BuildGame()
	{
		Make("Main Camera", "MainCamera", null, new Vector3(0.0f, 0.0f, -10.0f)).AddComponent<Camera>().orthographicSize = 5.0f;
		Make("BasePlane", "BasePlane");

		// The projectile is built in the scene like any object, then handed to Host.Prefab.
		// ProjectilePool gets its Projectile component below.
		GameObject projectile = Make("Projectile", "Projectile");
		Draw(projectile, 20, 20);
		projectile.AddComponent<CircleCollider2D>().radius = 0.1f;
		projectile.AddComponent<Projectile>();
		Host.Prefab(projectile);

		GameObject controller = Make("GameController", "GameController");
		LevelAttributes attributes = controller.AddComponent<LevelAttributes>();
		attributes.spriteAtlasPlayer = new[] { Blank(60, 60), Blank(60, 60), Blank(60, 60) };
		// Nine enemy controllers against three sprites each for the player and the projectiles.
		attributes.spriteAtlasEnemy = Enumerable.Range(0, 9).Select(i => new RuntimeAnimatorController()).ToArray();
		attributes.spriteAtlasProjectile = new[] { Blank(20, 20), Blank(20, 20), Blank(20, 20) };
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<Canvas>();
		attributes.ScoreText = Make("ScoreText", "Untagged", canvas.transform).AddComponent<Text>();
		attributes.ScoreText.text = "Score: 0";
		GameFlow flow = controller.AddComponent<GameFlow>();
		flow.FormationSpawnInterval = 8.0f;
		flow.MaximumFormationsOnScreen = 3;
		flow.FormationsPerBand = 1;
		flow.SpawnIntervalBandTwo = 30.0f;
		flow.SpawnIntervalBandThree = 60.0f;
		flow.Formations = new[]
		{
			MakeFormation<CrabEnemy, CircleCluster>("Crabs", c => { c.ProjectilesPerShell = 8; c.SpawnInterval = 3.0f; }),
			MakeFormation<FishEnemy, LineCluster>("Fish", c => { c.RotationSpeed = 2.0f; c.SpawnInterval = 0.5f; }),
			MakeFormation<SquidEnemy, SineCluster>("Squid", c => c.SpawnInterval = 0.25f)
		};
		controller.AddComponent<ProjectilePool>().ProjectilePrefab = projectile.GetComponent<Projectile>();

		GameObject pause = Make("PauseCanvas");
		pause.AddComponent<Canvas>();
		// The pause canvas starts inactive, so activeInHierarchy is false for it until something
		// turns it on.
		pause.SetActive(false);

		GameObject player = Make("Player", "Player", null, new Vector3(0.0f, -3.0f, 0.0f));
		Draw(player, 60, 60);
		player.AddComponent<CircleCollider2D>().radius = 0.3f;
		player.AddComponent<PlayerHealth>();
		player.AddComponent<PlayerColourShift>();
		player.AddComponent<Player>().PauseCanvas = pause.GetComponent<Canvas>();

		GameObject music = Make("MusicController");
		music.AddComponent<DynamicMusicScript>();
		Make("RegularMusicSource", "Untagged", music.transform).AddComponent<AudioSource>();
		Make("PanicMusicSource", "Untagged", music.transform).AddComponent<AudioSource>().mute = true;

		GameObject background = Make("Background");
		ScrollBackground scroll = background.AddComponent<ScrollBackground>();
		// The star sprites are 1200 pixels tall, and SpriteRenderer.bounds counts 100 pixels a
		// unit, so each is 12 units tall. Placing the second at y 12 puts it right on top of the
		// first, both at z 10.
		scroll.SpriteRenderer1 = Draw(Make("Stars1", "Untagged", background.transform, new Vector3(0.0f, 0.0f, 10.0f)), 800, 1200);
		scroll.SpriteRenderer2 = Draw(Make("Stars2", "Untagged", background.transform, new Vector3(0.0f, 12.0f, 10.0f)), 800, 1200);
	}

	// A formation of three enemies of colours 0, 1 and 2, side by side.
	static GameObject MakeFormation<TEnemy, TCluster>(string name, Action<TCluster> setUp) where TEnemy : Enemy, new() where TCluster : Cluster, new()
	{
		GameObject formation = Make(name);
		formation.AddComponent<Formation>().MovementSpeed = 0.5f;
		for (int colour = 0; colour < 3; colour++)
		{
			// colour - 1 places the three enemies at x -1, 0 and 1 under the formation.
			GameObject enemy = Make(name + colour, "Enemy", formation.transform, new Vector3(colour - 1.0f, 0.0f, 0.0f));
			enemy.AddComponent<Animator>();
			Draw(enemy, 50, 50);
			enemy.AddComponent<CircleCollider2D>().radius = 0.25f;
			enemy.AddComponent<TEnemy>().MaterialIndex = colour;
			// setUp runs once for each of the three cluster components, so all three enemies share
			// the same settings.
			setUp(enemy.AddComponent<TCluster>());
		}
		// The formation is made a prefab only after its children exist, so copies of it include
		// the enemies.
		Host.Prefab(formation);
		return formation;
	}

	static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default)
	{
		GameObject gameObject = new GameObject(name);
		// The parent is set before localPosition. Set afterwards, it would keep the world position
		// instead, and the offset would no longer be relative to the parent.
		gameObject.tag = tag;
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = position;
		return gameObject;
	}

	static SpriteRenderer Draw(GameObject gameObject, int width, int height)
	{
		SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
		renderer.sprite = Blank(width, height);
		return renderer;
	}

	static Sprite Blank(int width, int height)
	{
		// The rect covers the whole texture, and the pivot is the sprite's centre.
		return Sprite.Create(new Texture2D(width, height), new Rect(0.0f, 0.0f, width, height), new Vector2(0.5f, 0.5f));
	}
}
