// Example host: plays Unity's part for the game's two scenes, "Menu" and "Game", on the stand-ins
// in stubs/. It builds each scene's objects and wires their public fields as the scene would, runs
// Awake and Start, feeds clicks in as NGUI would, runs frames, and loads the level that
// Application.LoadLevel asks for. Main runs it as Android on clicks read from standard input.
using System.Collections.Generic;
using UnityEngine;

public class Host {

	public string scene;
	public List<GameObject> objects = new List<GameObject>();
	private MonoBehaviour clickHandler;
	// The panels that the screen shows when open, each with its widgets.
	private List<KeyValuePair<GameObject, List<Component>>> panels = new List<KeyValuePair<GameObject, List<Component>>>();

	public static void Main()
	{
		Application.platform = RuntimePlatform.Android;
		Host host = new Host();
		host.Load("Menu");
		System.Console.Write(host.Screen());
		string line;
		while((line = System.Console.ReadLine()) != null)
		{
			System.Console.WriteLine("> " + line);
			try
			{
				host.Run(line);
			} catch(System.Exception e) {
				// Unity logs a script's exception and goes on.
				System.Console.WriteLine("error: " + e.GetBaseException().Message);
			}
			System.Console.Write(host.Screen());
		}
	}

	/// <summary>
	/// Clears the pending level first: the Send calls below end in LoadAskedLevel, and without this
	/// a scene that asked for a level would reload that same level over and over.
	/// </summary>
	public void Load(string name)
	{
		Application.levelToLoad = null;
		scene = name;
		objects.Clear();
		panels.Clear();
		if(name == "Menu")
		{
			BuildMenu();
		} else {
			BuildGame();
		}
		// Every active object gets Awake before any object gets Start, so GameController's shared
		// instance is set before any Start asks for it.
		Send("Awake");
		Send("Start");
	}

	/// <summary>
	/// A click handler's method name, with the clicked button's name after it where the handler
	/// reads UIButton.current; or "wait SECONDS", which runs that many seconds of frames.
	/// </summary>
	public void Run(string line)
	{
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
		{
			return;
		}
		if(words[0] == "wait")
		{
			// The host runs 30 frames per second: "wait 2" runs 60 frames and "wait 0.5" runs 15.
			// Zero or a negative time runs none. The invariant culture makes "0.5" parse the same
			// in every locale.
			for(int frame = (int)System.Math.Round(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) * 30); frame > 0; frame--)
			{
				// While paused, timeScale is 0, so frames still run but deltaTime is 0 and no game
				// time passes. At a scale of 1, each frame is about 0.033 s.
				Time.deltaTime = Time.timeScale / 30f;
				Send("Update");
			}
			return;
		}
		// Finds only public methods with no parameters, matched by their exact case.
		System.Reflection.MethodInfo method = clickHandler.GetType().GetMethod(words[0], System.Type.EmptyTypes);
		GameObject button = words.Length > 1 ? Find(words[1]) : null;
		// A named button that is not an object of the scene rejects the line, even when the method
		// exists.
		if(method == null || (words.Length > 1 && button == null))
		{
			System.Console.WriteLine("no such click here: " + line);
			return;
		}
		// Stays null when no button is named, or when the named object has no UIButton.
		UIButton.current = button == null ? null : button.GetComponent<UIButton>();
		method.Invoke(clickHandler, null);
		LoadAskedLevel();
	}

	public GameObject Find(string name)
	{
		// Searches only the objects that Add made, so prefabs and Instantiate's copies are never
		// found. With duplicate names, the object added first wins.
		return objects.Find(delegate(GameObject each) { return each.name == name; });
	}

	/// <summary>
	/// The scene, each open panel with its shown widgets, and the game's state.
	/// </summary>
	public string Screen()
	{
		string text = "[" + scene + "]\n";
		foreach(KeyValuePair<GameObject, List<Component>> panel in panels)
		{
			// A closed panel is left out with all its widgets. An open panel with no widgets
			// prints only its name.
			if(panel.Key.activeSelf)
			{
				text += "  " + panel.Key.name + ":";
				foreach(Component widget in panel.Value)
				{
					if(widget.gameObject.activeSelf)
					{
						UILabel label = widget as UILabel;
						UISprite sprite = widget as UISprite;
						// A label prints as name="text", a sprite as name=spriteName, for example
						// Star1=Star, and any other widget as [name].
						text += label != null ? " " + label.name + "=\"" + label.text + "\"" : sprite != null ? " " + sprite.name + "=" + sprite.spriteName : " [" + widget.name + "]";
					}
				}
				text += "\n";
			}
		}
		// The game line depends on the click handler's type, not on the scene name.
		GameController game = clickHandler is GameplayClickHandler ? GameController.SharedController() : null;
		if(game != null)
		{
			int alive = game.enemies.FindAll(delegate(Enemy enemy) { return enemy.state != Constants.EnemyState.kEnemyDead; }).Count;
			text += string.Format("  {0}, {1:F1} s left, {2} of {3} enemies alive; camera at {4}\n", game.gameState, game.timeLeft, alive, game.enemies.Count, Camera.main.transform.localPosition);
		}
		return text;
	}

	private void Send(string message)
	{
		// Works on a snapshot of the list. Inactive objects, such as closed panels, get no Awake,
		// Start or Update.
		foreach(GameObject each in objects.ToArray())
		{
			if(each.activeSelf)
			{
				each.SendMessage(message);
			}
		}
		LoadAskedLevel();
	}

	private void LoadAskedLevel()
	{
		if(Application.levelToLoad != null)
		{
			Load(Application.levelToLoad);
		}
	}

	private void BuildMenu()
	{
		Menu menu = Add("Menu").AddComponent<Menu>();
		MenuClickHandler handler = Add("UI Root").AddComponent<MenuClickHandler>();
		handler.menu = menu;
		clickHandler = handler;
		menu.adventuresPanel = Panel("Adventures");
		// Each level label also carries a UIButton, so a click that names it sets
		// UIButton.current.
		menu.levelLabels = new UILabel[Controller.maxAdventures];
		for(int level = 1; level <= Controller.maxAdventures; level++)
		{
			menu.levelLabels[level - 1] = Label("LevelButton_" + level);
			menu.levelLabels[level - 1].gameObject.AddComponent<UIButton>();
		}
		menu.battlesPanel = Panel("Battles");
		menu.killsPanel = Panel("Kills");
		// Index i holds enemy type i + 1, and its label drops the "kEnemy" prefix, so kEnemySnake
		// becomes "Snake".
		menu.killsLabels = new UILabel[(int)Constants.EnemyType.kEnemyRooster];
		for(int i = 0; i < menu.killsLabels.Length; i++)
		{
			menu.killsLabels[i] = Label(((Constants.EnemyType)(i + 1)).ToString().Substring("kEnemy".Length));
		}
		menu.totalKillsLabel = Label("Total");
		menu.upgradesPanel = Panel("Upgrades");
		menu.strengthLabel = Label("Strength");
		menu.strengthPriceLabel = Label("StrengthPrice");
		menu.speedLabel = Label("Speed");
		menu.speedPriceLabel = Label("SpeedPrice");
		menu.staminaLabel = Label("Stamina");
		menu.staminaPriceLabel = Label("StaminaPrice");
		menu.currencyLabel = Label("Coins");
		menu.upgradesPopup = Panel("UpgradesPopup");
		// Menu holds no field for this label; only its text is set here.
		Label("Message").text = "Not enough coins";
	}

	private void BuildGame()
	{
		GameController game = Add("GameController").AddComponent<GameController>();
		clickHandler = Add("UI Root").AddComponent<GameplayClickHandler>();
		game.player = Add("Player").AddComponent<Player>();
		game.enemyPrefabs = new Enemy[(int)Constants.EnemyType.kEnemyRooster];
		for(int i = 0; i < game.enemyPrefabs.Length; i++)
		{
			// Prefabs are assets, not objects of the scene.
			Enemy prefab = new GameObject(((Constants.EnemyType)(i + 1)).ToString()).AddComponent<Enemy>();
			prefab.type = (Constants.EnemyType)(i + 1);
			// Types up to kEnemyWarthog get 40 health and the rest get 20.
			prefab.health = prefab.type <= Constants.EnemyType.kEnemyWarthog ? 40 : 20;
			game.enemyPrefabs[i] = prefab;
		}
		AdventuresPanel adventures = Panel("AdventuresPanel").AddComponent<AdventuresPanel>();
		adventures.titleLabel = Label("Title");
		adventures.headingLabel = Label("Heading");
		adventures.descriptionLabel = Label("Description");
		adventures.stars = new UISprite[3];
		for(int i = 0; i < adventures.stars.Length; i++)
		{
			adventures.stars[i] = Widget<UISprite>("Star" + (i + 1));
			adventures.stars[i].spriteName = "Star";
		}
		adventures.playButton = Widget<UIButton>("Play");
		adventures.restartButton = Widget<UIButton>("Restart");
		adventures.homeButton = Widget<UIButton>("Home");
		game.adventuresPanel = adventures;
		// These two panels have no widgets, so the screen shows only their names while they are
		// open.
		game.pausePanel = Panel("PausePanel");
		game.gameOverPanel = Panel("GameOverPanel");
		GameObject camera = Add("Main Camera");
		camera.transform.localPosition = new Vector3(0, 10, -20);
		// The Camera constructor sets Camera.main, which Screen reads for the camera position.
		camera.AddComponent<Camera>();
		CameraMove move = camera.AddComponent<CameraMove>();
		move.targetPos = new Vector3(0, 4, -8);
		move.targetAngles = new Vector3(15, 0, 0);
		KTCamera views = camera.AddComponent<KTCamera>();
		// The back view is the same spot that CameraMove's intro ends on.
		views.backPosition = move.targetPos;
		views.backAngles = move.targetAngles;
		views.topPosition = new Vector3(0, 20, 0);
		views.topAngles = new Vector3(90, 0, 0);
		camera.AddComponent<SmoothFollow>().enabled = false;
		EffectsHandler effects = Add("Effects").AddComponent<EffectsHandler>();
		effects.rainEffects = new GameObject[] { Panel("LightRain"), Panel("HeavyRain") };
	}

	private GameObject Add(string name)
	{
		GameObject each = new GameObject(name);
		objects.Add(each);
		return each;
	}

	/// <summary>
	/// Closed at the start; the widgets made after it are its own.
	/// </summary>
	private GameObject Panel(string name)
	{
		GameObject panel = Add(name);
		// The panel starts closed, so its own components get no Awake or Start at load.
		panel.SetActive(false);
		panels.Add(new KeyValuePair<GameObject, List<Component>>(panel, new List<Component>()));
		return panel;
	}

	private T Widget<T>(string name) where T : Component, new()
	{
		T widget = Add(name).AddComponent<T>();
		// Adds the widget to the most recent panel. Called before any Panel, it throws because the
		// list is empty. The widget's own object stays active.
		panels[panels.Count - 1].Value.Add(widget);
		return widget;
	}

	private UILabel Label(string name)
	{
		return Widget<UILabel>(name);
	}
}
