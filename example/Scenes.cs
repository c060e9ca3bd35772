// The game's scenes, built in code as the engine would load them from its scene files, with only
// the objects and wiring that the scripts look up or are handed. Art and sound are blank.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The bullet's hit mask is built from these two as bits: (1 &lt;&lt; 8) | (1 &lt;&lt; 9) = 256
	/// + 512 = 768. A bullet can therefore hit targets and the backdrop, and an object only counts
	/// if it keeps one of these layers.
	/// </summary>
	public const int TargetLayer = 8, BackdropLayer = 9;

	/// <summary>
	/// The three level scenes share the one Level builder, so they come out alike and differ only
	/// in name and number.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Splash", 0, Splash);
		Host.RegisterScene("MainMenu", 1, MainMenu);
		Host.RegisterScene("ForestLevel", 2, Level);
		Host.RegisterScene("StreetLevel", 3, Level);
		Host.RegisterScene("AirportLevel", 4, Level);
		Host.RegisterScene("MouseLook", 5, MouseLook);
	}

	/// <summary>
	/// A new object starts active, so SetActive(true) leaves it as it is and only false hides it;
	/// with no parent it stays at the scene's root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Each tween name is the name of a MenuPanel holder, and a touch sends the names in order;
	/// each one toggles that holder's panel, so ("MainMenu", "Store") hides the main panel and
	/// shows the store. A button with no tweens only raises its own name.
	/// </summary>
	static AceButton Button(string name, GameObject parent, params string[] tweens)
	{
		AceButton button = Make(name, parent).AddComponent<AceButton>();
		button.Tweens = tweens;
		return button;
	}

	/// <summary>A holder that answers the tweens of its name, with its panel inside.</summary>
	static GameObject Panel(string name, bool shown, MenuStates state, bool isMenu = true)
	{
		// MenuPanel sits on the outer holder, which stays active and so keeps listening for
		// tweens, while only the inner panel is shown or hidden.
		MenuPanel menu = Make(name).AddComponent<MenuPanel>();
		menu.Panel = Make(name + "Panel", menu.gameObject, shown);
		menu.State = state;
		menu.IsMenu = isMenu;
		// The inner panel is returned, so whatever callers add to it shows and hides with it.
		return menu.Panel;
	}

	static GameObject Sound()
	{
		GameObject sound = Make("SoundController");
		// The AudioSource goes on before SoundController, so the one-shot source that
		// SoundController finds with GetComponent is this first one, not a loop source it adds
		// later.
		sound.AddComponent<AudioSource>();
		string[] names = { "BG_Music1", "BG_Music2", "BG_Music3", "BG_Music4", "BG_Music5", "MainMenuBG", "ForestLevelBG", "StreetLevelBG",
			"AirportLevelBG", "ForestLevel_AmbientNoise", "StreetLevel_AmbientNoise", "AirportLevel_AmbientNoise", "Click", "Shoot",
			"BottleBreakSound", "LevelFinish", "GameOver", "GameEnd" };
		// Each blank clip gets one of the names above, and SoundController matches clips by that
		// name, so any sound a script asks for must be in this list.
		sound.AddComponent<SoundController>().Clips = System.Array.ConvertAll(names, name => new AudioClip { name = name });
		return sound;
	}

	static void Splash()
	{
		Make("SplashScreen").AddComponent<SplashScreen>().LoadingBar = Make("LoadingBar").AddComponent<Image>();
	}

	static void MainMenu()
	{
		GameObject menus = Make("Menus");
		menus.AddComponent<Menus>();
		menus.AddComponent<MenuBackButton>();
		menus.AddComponent<BgMusicHandler>();
		menus.AddComponent<VideoAdManager>();
		Sound();

		GameObject main = Panel("MainMenu", true, MenuStates.mainMenu);
		Button("PlayButton", main, "MainMenu", "PlayerSelection");
		Button("StoreButton", main, "MainMenu", "Store");
		Button("CreditsButton", main, "MainMenu", "CreditMenu");
		Button("ExitButton", main, "MainMenu", "ExitMenu");
		Button("FreeCoinsButton", main, "MainMenu", "FreeCurrency");

		GameObject players = Panel("PlayerSelection", false, MenuStates.PlaySelections);
		for (int i = 0; i < 2; i++)
		{
			// Each player button hides PlayerSelection, shows LevelSelection and toggles
			// TotalCurrency; TotalCurrency is shown at start, so the toggle hides it. The button
			// also saves PlayerIndex as 0 or 1.
			AceButton player = Button("Player" + (i + 1), players, "PlayerSelection", "LevelSelection", "TotalCurrency");
			player.PrefKey = "PlayerIndex";
			player.PrefValue = i;
		}
		Button("PlayerFreeCoins", players, "PlayerSelection", "FreeCurrency");
		Button("PlayerSelectionBack", players);

		// Levels 1-13 are in the first level scene, 14-26 in the second, 27-40 in the third; the levels of
		// a scene after the first wait for a win in the scene before it.
		GameObject levels = Panel("LevelSelection", false, MenuStates.LevelSelection);
		string[] levelScenes = { "ForestLevel", "StreetLevel", "AirportLevel" };
		for (int n = 1; n <= 40; n++)
		{
			int scene = n <= 13 ? 0 : n <= 26 ? 1 : 2;
			AceButton button = Button("Level" + n, levels);
			// A level button has no tweens: a touch saves Level = n and then loads its scene, so
			// Level20 saves 20 and loads StreetLevel.
			button.PrefKey = "Level";
			button.PrefValue = n;
			button.SceneName = levelScenes[scene];
			if (scene > 0)
			{
				// The lock image and the number label are made as children of the button, and the
				// button itself still saves and loads like any other.
				UnlockLevel unlock = button.gameObject.AddComponent<UnlockLevel>();
				unlock.PreLevelName = levelScenes[scene - 1];
				unlock.LockImage = Make("Lock", button.gameObject);
				unlock.Number = Label("Number", button.gameObject, n.ToString()).gameObject;
			}
		}
		Button("UnlockByVideo", levels, "LevelSelection", "VideoUnlock");
		Button("LevelSelectionBack", levels);

		GameObject store = Panel("Store", false, MenuStates.StoreSelection);
		Button("Buy", store, "Store", "InsufficientPopUp");
		Button("StoreBack", store);
		// IsMenu is false, so showing this pop-up leaves Menus.currentMenu as it was, and its
		// State is never read.
		GameObject popUp = Panel("InsufficientPopUp", false, MenuStates.mainMenu, false);
		popUp.AddComponent<StoreMenuScript>();
		Label("NotEnoughCoins", popUp, "Not enough coins");
		Button("ok", popUp);
		Button("CreditsBack", Panel("CreditMenu", false, MenuStates.CreditMenu));
		Label("ExitQuestion", Panel("ExitMenu", false, MenuStates.Exit), "Exit?");

		GameObject free = Panel("FreeCurrency", false, MenuStates.FreeCoinsScene);
		WatchVideoToGetCoins coins = free.AddComponent<WatchVideoToGetCoins>();
		coins.VideoAvailable = Make("VideoAvailable", free);
		Button("Watch", coins.VideoAvailable);
		coins.NoAvailable = Button("NoAvailable", free).gameObject;
		Button("WatchVideoBack", free);

		// This panel is shown from the start and is not a menu, so it is up before any tween and
		// never changes Menus.currentMenu.
		GameObject total = Panel("TotalCurrency", true, MenuStates.mainMenu, false);
		total.AddComponent<TotalCurrency>().CurrencyText = Label("Coins", total);

		GameObject videoPanel = Panel("VideoUnlock", false, MenuStates.mainMenu, false);
		// The reward reaches this script through VideoAdManager's FindObjectOfType, which finds
		// only active ones, so this panel must be shown when the video pays out.
		videoUnlockLevel video = videoPanel.AddComponent<videoUnlockLevel>();
		video.infoText = Label("Info", videoPanel, "Watch a video to unlock #####");
		video.buttonText = Label("watchVideoLabel", Button("watchVideo", videoPanel).gameObject);
		// It gets the level selection panel, which UnlockByVideo hides when it opens this panel.
		video.LevelSelMenu = levels;
		Button("backToLevelSelection", videoPanel);
	}

	/// <summary>A body that turns with the mouse, its camera, and one collider ahead to tell where the view points.</summary>
	static void MouseLook()
	{
		GameObject body = Make("Body");
		body.AddComponent<PlayerController>();
		// The camera is a child of the body, so it turns with it; Mark, 10 units ahead on z with
		// radius 0.25, is the one thing there to point at.
		Make("Eye", body).AddComponent<Camera>().tag = "MainCamera";
		GameObject mark = Make("Mark");
		mark.transform.position = new Vector3(0, 0, 10);
		mark.AddComponent<Collider>().radius = 0.25f;
	}

	static void Level()
	{
		GameObject sound = Sound();
		sound.AddComponent<SoundScript>();
		Make("AdManager").AddComponent<VideoAdManager>();
		// The spawn point is at height 1.5, the height of every target and of the backdrop's
		// centre.
		Make("spwanPoint").transform.position = new Vector3(0, 1.5f, 0);
		Make("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		Make("Developer").AddComponent<RestartLevel>().gameObject.AddComponent<takeScreenShot>();

		GameObject ui = Make("GameUI");
		INGameUI inGame = ui.AddComponent<INGameUI>();
		// HUD starts hidden; INGameUI, GameController, Tutorial and WatchVideoToContinueGame each
		// get this same object.
		GameObject hud = inGame.HUD = Make("HUD", ui, false);
		inGame.ScoreText = Label("Score", hud, "0");
		inGame.BulletsText = Label("Bullets", hud);
		inGame.TargetsText = Label("Targets", hud);
		inGame.TimeText = Label("Time", hud);
		Make("DragArea", hud).AddComponent<DragInput>();
		Button("Shoot", hud);

		GameController game = Make("GameController").AddComponent<GameController>();
		game.hud = hud;
		game.GameUI = ui;
		game.SoundControllerObj = sound;
		game.INGameRateUS = Label("RateUs", ui, "Rate us").gameObject;
		game.INGameRateUS.SetActive(false);
		Make("SoundOnOff", ui).AddComponent<Button>().onClick.AddListener(game.SoundOnOff);
		Make("SoundOff", ui).AddComponent<Button>().onClick.AddListener(game.SoundOff);

		Tutorial tutorial = Make("Tutorial", ui).AddComponent<Tutorial>();
		game.Tutorial = tutorial.gameObject;
		tutorial.HudMenu = hud;
		tutorial.TutoContainer = Make("TutoContainer", tutorial.gameObject, false);
		blinkingText blink = tutorial.TutoContainer.AddComponent<blinkingText>();
		blink.targettext = new[] { Label("TapToStart", tutorial.TutoContainer, "Drag to aim, tap Shoot") };

		// This one fail panel is also WatchVideoToContinueGame.gameEnd and GameEnd.GameOverMenu.
		GameObject fail = Make("GameFail", ui, false);
		fail.AddComponent<GameFail>().Message = Label("Message", fail);
		Button("Restart", fail);
		Button("MainMenu", fail);

		// The continue menu stays hidden until INGameUI.OnGameEnd shows it. When every counted
		// target is destroyed, INGameUI opens GameEnd instead.
		GameObject continueMenu = inGame.ContinueMenu = Make("ContinueMenu", ui, false);
		WatchVideoToContinueGame watch = continueMenu.AddComponent<WatchVideoToContinueGame>();
		watch.fillmage = Make("Countdown", continueMenu).AddComponent<Image>();
		watch.counter = Label("Counter", continueMenu);
		watch.gameEnd = fail;
		watch.Watchvediomenu = continueMenu;
		watch.HUD = hud;
		Button("WatchVideo", continueMenu);

		GameObject end = inGame.GameEndMenu = Make("GameEnd", ui, false);
		GameEnd gameEnd = end.AddComponent<GameEnd>();
		gameEnd.Container = Make("Container", end);
		gameEnd.finalScore = Label("FinalScore", gameEnd.Container);
		gameEnd.bestScore = Label("BestScore", gameEnd.Container);
		gameEnd.ErnedCurrencyText = Label("EarnedCoins", gameEnd.Container);
		gameEnd.LevelTime = Label("LevelTime", gameEnd.Container);
		gameEnd.TargetHit = Label("TargetHit", gameEnd.Container);
		gameEnd.MissedShotText = Label("MissedShots", gameEnd.Container);
		// The sliding objects are the three stat labels already assigned above, not copies.
		gameEnd.SlidingObject = new[] { gameEnd.LevelTime.gameObject, gameEnd.TargetHit.gameObject, gameEnd.MissedShotText.gameObject };
		gameEnd.newSticker = Label("NewBest", gameEnd.Container, "New best!").gameObject;
		gameEnd.GameOverMenu = fail;
		gameEnd.buttonGroup = Make("Buttons", end, false);
		Button("Restart", gameEnd.buttonGroup);
		gameEnd.NextButton = Make("NextButton", end, false);
		gameEnd.NextButton.AddComponent<Button>().onClick.AddListener(gameEnd.NextBtn);

		game.Players = new[] { Player("Player1"), Player("Player2") };
		// PoolManager.Awake copies Prefab Count times, so Prefab must be set before that Awake
		// runs.
		PoolManager pool = Make("BulletPool").AddComponent<PoolManager>();
		GameObject bullet = Make("Bullet");
		playerBullet flight = bullet.AddComponent<playerBullet>();
		flight.BulletSpeed = 100;
		flight.radius = 0.5f;
		flight.mask = (1 << TargetLayer) | (1 << BackdropLayer);
		flight.trailRender = bullet.AddComponent<TrailRenderer>();
		// The bullet is built like any object and then becomes the pool's prefab; prefab objects
		// skip the life cycle in Refresh.
		pool.Prefab = Host.Prefab(bullet);

		GameObject backdrop = Make("Backdrop");
		backdrop.layer = BackdropLayer;
		backdrop.transform.position = new Vector3(0, 1.5f, 1060);
		// With its centre at z 1060 and radius 1000, the backdrop's near face is at z 60, behind
		// every target (the farthest is at z 21.2). A shot straight ahead that passes the targets
		// meets the backdrop layer.
		backdrop.AddComponent<Collider>().radius = 1000;
		GameObject balloon = Make("Balloon");
		balloon.transform.position = new Vector3(-20, 10, 40);
		TrignometricMovement rise = balloon.AddComponent<TrignometricMovement>();
		rise.movementMode = TrignometricMovement.MovementMode.Vertical;
		rise.Distance = new Vector3(0, 2, 0);
		rise.Frequency = new Vector3(0, 0.5f, 0);
		CameraController clouds = Make("Clouds").AddComponent<CameraController>();
		clouds.Target = balloon.transform;
		clouds.offset = new Vector3(0, 5, 50);
		SetRandomTextureToMaterial ground = Make("Ground").AddComponent<SetRandomTextureToMaterial>();
		ground.render = ground.gameObject.AddComponent<MeshRenderer>();
		ground.Tex = new[] { new Texture { name = "Grass" }, new Texture { name = "Gravel" } };

		// Each level: one target ahead, three in a row behind it, and up to two moving ones aside.
		game.Level = new GameObject[40];
		for (int n = 1; n <= 40; n++)
		{
			// Level[n - 1] holds level n, hidden at first, so Level[0] is Level1.
			GameObject level = game.Level[n - 1] = Make("Level" + n, null, false);
			level.AddComponent<LevelObject>();
			Target(level, n, 1, new Vector3(0, 1.5f, 12));
			for (int i = 0; i < 3; i++)
				Target(level, n, i + 2, new Vector3(0, 1.5f, 20 + 0.6f * i));
			// n % 3 picks the extras: level 1 (remainder 1) gets the swaying target, level 2 (2)
			// gets both, and level 3 (0) gets none, giving 5, 6 and 4 targets.
			if (n % 3 > 0)
			{
				GameObject swaying = Target(level, n, 5, new Vector3(-7.5f, 1.5f, 13));
				TrignometricMovement sway = swaying.AddComponent<TrignometricMovement>();
				sway.movementMode = TrignometricMovement.MovementMode.Vertical;
				sway.Distance = new Vector3(0, 0.2f, 0);
				sway.Frequency = new Vector3(0, 1, 0);
				swaying.AddComponent<TrignometricRotation>();
			}
			if (n % 3 > 1)
			{
				GameObject pulsing = Target(level, n, 6, new Vector3(7.5f, 1.5f, 13));
				TrignometricScale pulse = pulsing.AddComponent<TrignometricScale>();
				pulse.Speed = new Vector3(0.1f, 0.1f, 0.1f);
				pulse.Frequency = new Vector3(2, 2, 2);
				pingPongRotate spin = pulsing.AddComponent<pingPongRotate>();
				spin.rotateSpeed = 30;
				spin.InvokeTime = new Vector2(1, 2);
			}
		}
	}

	static GameObject Target(GameObject level, int n, int i, Vector3 position)
	{
		// Targets are named by level and place, so Target_7_5 is level 7's swaying target.
		GameObject go = Make("Target_" + n + "_" + i, level);
		go.tag = "Target";
		go.layer = TargetLayer;
		go.transform.position = position;
		go.AddComponent<Collider>().radius = 0.25f;
		Target target = go.AddComponent<Target>();
		target.VisualMesh = Make("VisualMesh", go);
		target.VisualMesh.AddComponent<MeshRenderer>();
		target.chuncks = Make("Chunks", go, false);
		for (int c = 0; c < 2; c++)
			Make("Chunk" + c, target.chuncks).AddComponent<MeshRenderer>();
		return go;
	}

	static GameObject Player(string name)
	{
		GameObject player = Make(name);
		player.tag = "Player";
		PlayerGunController gun = player.AddComponent<PlayerGunController>();
		// The camera is tagged PlayerCamera, not MainCamera, so a lookup by the MainCamera tag
		// finds the level's own camera, not this one.
		Make("PlayerCam", player).AddComponent<Camera>().tag = "PlayerCamera";
		gun.GunMeshTrans = Make("Gun", player).transform;
		// The gun sits 0.3 right, 0.3 down and 0.6 ahead of the player, and GunPosition1, which
		// holds the muzzle flash, sits 0.4 further ahead of the gun.
		gun.GunMeshTrans.localPosition = new Vector3(0.3f, -0.3f, 0.6f);
		gun.GunPosition1 = Make("GunPosition1", gun.GunMeshTrans.gameObject).transform;
		gun.GunPosition1.localPosition = new Vector3(0, 0, 0.4f);
		gun.ShootAnim = player.AddComponent<Animator>();
		gun.MuzzleFlash = Make("MuzzleFlash", gun.GunPosition1.gameObject).AddComponent<ParticleSystem>();
		gun.BulletShell = Make("BulletShell", gun.GunMeshTrans.gameObject).AddComponent<ParticleSystem>();
		gun.timeBetweenEachFiring = 0.3f;
		gun.MouseSensitivity = 96;
		gun.XRotationLimits = new Vector2(-60, 60);
		gun.YRotationLimits = new Vector2(-30, 30);
		return Host.Prefab(player);
	}
}
