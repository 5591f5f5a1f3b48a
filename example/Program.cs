// The start of "Obstacle!": it does the engine's part, building the five scenes that the scripts
// load by number with the scripts attached, running their frames on the commands that a person
// types, one a line, and printing what the screen shows after each.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Build();

		string command;

		while ((command = Console.ReadLine()) != null)
			Console.WriteLine(Run(command));

		//The engine saves PlayerPrefs when the game quits
		PlayerPrefs.Save();
	}

	//Reads PlayerPrefs, as the engine does when the game starts, seeds Random the same each time and loads the menu
	public static void Build()
	{
		PlayerPrefs.Load();
		UnityEngine.Random.seed = 1;
		Engine.scenes = new Action[] { Menu, Level, Level, Level, Highscores };
		Engine.Load(0);
	}

	//type TEXT, click CAPTION, hold KEY[,KEY...] N or wait N, then the screen at its end
	public static string Run(string command)
	{
		string[] words = command.Split(' ');
		KeyCode[] keys = { };

		if (words[0] == "type")
			Engine.Frame(keys, null, command.Substring(5));

		else if (words[0] == "click")
			Engine.Frame(keys, command.Substring(6));

		else
		{
			if (words[0] == "hold")
				keys = words[1].Split(',').Select(Enum.Parse<KeyCode>).ToArray();

			for (int i = int.Parse(words[words.Length - 1]); i > 0; i--)
				Engine.Frame(keys);
		}

		//Each text drawn, with the name of its colour unless white
		string texts = string.Join(" | ", GUI.drawn.Select(d => (d.text ?? "").Replace("\n", "\\n")
			+ (d.color.Equals(Color.white) ? "" : " (" + typeof(Color).GetProperties().First(p => p.GetValue(null).Equals(d.color)).Name + ")")));

		//Each object that is drawn or heard, a coordinate that rounds to 0 as 0
		string objects = string.Join(" | ", Engine.scene.Where(g => g.renderer != null || g.audio != null).Select(g => FormattableString.Invariant(
			$"{g.name} ({g.transform.position.x:0.##;-0.##;0}, {g.transform.position.y:0.##;-0.##;0}) {(g.renderer != null ? g.renderer.material.name : "volume " + g.audio.volume)}")));

		return texts + "\n" + objects;
	}

	static void Menu()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Menu").AddComponent<MenuController>().theme = new GUISkin();
	}

	static void Highscores()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Highscores").AddComponent<HighscoresController>().theme = new GUISkin();
	}

	//The camera shows x -8..8 and y -5..5; the player, made first, sets the level that the others read
	static void Level()
	{
		new GameObject("Main Camera").AddComponent<Camera>();

		GameObject player = new GameObject("Player");
		player.tag = "player";
		player.transform.position = new Vector3(0, -4, 0);
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.moveSpeed = 10;
		controller.materials = new[] { new Material("green"), new Material("margin"), new Material("shooting") };
		controller.backgroundMusic = Prefab("Background Music", "backgroundmusic");
		controller.backgroundMusic.AddComponent<AudioSource>();

		GameObject body = new GameObject("Body");
		body.tag = "body";
		body.transform.parent = player.transform;
		body.transform.localScale = new Vector3(1, 0.5f, 1);
		body.AddComponent<Renderer>();

		GameObject muzzle = new GameObject("Muzzle");
		muzzle.transform.parent = player.transform;
		muzzle.transform.localPosition = new Vector3(0, 0.5f, 0);
		Rigidbody bullet = Body("Bullet", "bullet", 0.25f, false, new Material("bullet"));
		bullet.gameObject.AddComponent<BulletController>();
		muzzle.AddComponent<MuzzleController>().bullet = bullet;

		//Behind the play, so that nothing meets it
		GameObject background = new GameObject("Background");
		background.transform.position = new Vector3(0, 0, 10);
		background.transform.localScale = new Vector3(16, 10, 1);
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundController>().materials = new[] { new Material("level 1"), new Material("level 2"), new Material("level 3") };

		Rigidbody obstacle = Body("Obstacle", "Untagged", 1, false, new Material("obstacle"), new Material("hit"), new Material("transparent"));
		obstacle.gameObject.AddComponent<ObstacleController>().materials = obstacle.renderer.materials;
		new GameObject("Obstacle Generator").AddComponent<ObstacleGenerator>().obstacle = obstacle;

		Rigidbody point = Body("Points", "points", 0.5f, true, new Material("points"));
		point.gameObject.AddComponent<PointsController>();
		new GameObject("Points Generator").AddComponent<PointsGenerator>().point = point;

		Rigidbody health = Body("Health", "health", 0.5f, true, new Material("health"));
		health.gameObject.AddComponent<HealthController>();
		new GameObject("Health Generator").AddComponent<HealthGenerator>().health = health;

		Rigidbody time = Body("Time", "time", 0.5f, true, new Material("time"));
		time.gameObject.AddComponent<TimeController>();
		new GameObject("Time Generator").AddComponent<TimeGenerator>().time = time;

		GameObject clock = new GameObject("Clock");
		clock.tag = "game";
		clock.AddComponent<TimingScript>();
	}

	//An object kept out of the scene until it is instantiated
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name);
		Engine.scene.Remove(prefab);
		prefab.tag = tag;
		return prefab;
	}

	//A drawn prefab of that size with a rigidbody; a kinematic one stays where it is made
	static Rigidbody Body(string name, string tag, float size, bool isKinematic, params Material[] materials)
	{
		GameObject prefab = Prefab(name, tag);
		prefab.transform.localScale = new Vector3(size, size, size);
		prefab.AddComponent<Renderer>().materials = materials;
		Rigidbody rigidbody = prefab.AddComponent<Rigidbody>();
		rigidbody.isKinematic = isKinematic;
		return rigidbody;
	}
}
