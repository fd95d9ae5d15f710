// The host's part: builds the scene that Unity would load, with the scripts attached and their fields set
// as the scene sets them, runs its frames and reads commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene {
	/// <summary>
	/// The UI objects that the status line's shown= lists.
	/// </summary>
	static List<GameObject> ui = new List<GameObject>();

	static GameObject Make(string name, GameObject parent = null, bool active = true){
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject Panel(string name, GameObject parent = null, bool active = false){
		GameObject go = Make(name, parent, active);
		if (parent == null) {
			ui.Add(go);
		}
		return go;
	}

	static GameObject Button(string name, GameObject parent, EventDelegate.Callback click, bool active = true){
		GameObject go = Panel(name, parent, active);
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(click));
		return go;
	}

	static UILabel Label(string name, GameObject parent){
		return Make(name, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// An app of a More Apps row: its object, named as InstallClick reads it, holds the widgets and a
	/// child with the button.
	/// </summary>
	static ScrollChild App(string name, GameObject row){
		GameObject item = Make(name, row);
		ScrollChild app = item.AddComponent<ScrollChild>();
		app.myObject = item;
		app.myLabel = item.AddComponent<UILabel>();
		app.myTexture = item.AddComponent<UITexture>();
		app.launchUrlButton = Make("Install", item).AddComponent<UIButton>();
		return app;
	}

	static Renderer Sprite(string name, GameObject parent, float size){
		Renderer renderer = Make(name, parent).AddComponent<Renderer>();
		renderer.size = new Vector3(size, size, 0);
		return renderer;
	}

	public static void Build(){
		ui.Clear();
		GameObject managers = Make("Managers");
		managers.AddComponent<EventManager>();
		GameManager game = managers.AddComponent<GameManager>();
		game.distanceBetweenPlayingDot = 0.5f;
		game.dotUpwardSpeed = 10f;
		managers.AddComponent<LevelManager>().dictionaryLevelDetail[0] = new LevelManager.LevelDetail {
			rotationalSpeed = 90f, initialDot = 4, playingDot = 3, initialDirection = LevelManager.Direction.AntiClockWise,
			isDirectionChange = true, timeAfterDirectionIsChange = 2f,
			isRotationalSpeedChange = true, timeAfterRotationalSpeedIsChange = 3f, newRotationalSpeed = 180f
		};
		managers.AddComponent<LevelLockManager>();
		managers.AddComponent<RotatorEffect>();
		managers.AddComponent<GoogleMobileAdsDemoScript>();
		GameObject prefabs = Make("Prefabs", null, false);
		GameObject dot = Make("Dot", prefabs, false);
		dot.AddComponent<Collider2D>().radius = 0.25f;
		managers.AddComponent<PoolManager>().prefabs = new[] { dot };
		managers.AddComponent<SoundManager>().audioSources = new[] { Make("Arrow_Push").AddComponent<AudioSource>() };

		TextMesh arrowsLeft = Make("ArrowsLeft").AddComponent<TextMesh>();
		GameObject wheel = Make("Wheel");
		wheel.transform.position = new Vector3(0, 2, 0);
		Collider2D trigger = wheel.AddComponent<Collider2D>();
		trigger.radius = 1.2f;
		trigger.isTrigger = true;
		DotRotator rotator = wheel.AddComponent<DotRotator>();
		rotator.rendererRotator = Sprite("WheelSprite", wheel, 4f);
		rotator.rendererRotator.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		rotator.rendererArrow = Sprite("Arrow", null, 0.6f);
		rotator.arrowsLeft = arrowsLeft;
		Make("Stack").AddComponent<DotStack>();
		GameObject arch = Make("Arch");
		CurveArch curveArch = arch.AddComponent<CurveArch>();
		curveArch.gameObjectInNormalCondition = Make("ArchNormal", arch);
		curveArch.gameObjectInStrachedCondition = Make("ArchStretched", arch, false);
		managers.AddComponent<InputManager>().ArrowRemText = arrowsLeft;
		Button("Play", null, EventManager.Instance.StartGame);
		Button("Leaderboard", null, managers.AddComponent<GooglePlayServicesManager>().ShowLeaderBoard);
		GameObject levelsPanel = Panel("LevelsPanel");
		managers.AddComponent<UIManager>().panels = new[] { Panel("MenuPanel", null, true), levelsPanel };
		GameObject fade = Panel("Fade");
		fade.AddComponent<FadeManager>().imageBlack = fade.AddComponent<UnityEngine.UI.Image>();
		Button("Levels", null, () => {
			fade.SetActive(true);
			FadeManager.Instance.ActiveThisWithFaddingEffect(levelsPanel);
		});
		Promotions(prefabs);
	}

	static void Promotions(GameObject prefabs){
		CrossPromo crossPromo = Make("CrossPromo").AddComponent<CrossPromo>();
		crossPromo.bundleId = "com.example.dotwheel";
		crossPromo.promoImage = Button("PromoImage", null, crossPromo.PromoImageClick, false).AddComponent<UITexture>();
		crossPromo.mainAd = Button("MainAd", null, crossPromo.MainadAppUrlClick, false).AddComponent<UITexture>();
		Button("CloseMainAd", crossPromo.mainAd.gameObject, crossPromo.RemoveMainAd);
		GameObject dialog = crossPromo.dialogBox = Panel("DialogBox");
		crossPromo.dialogBoxImage = Make("DialogImage", dialog).AddComponent<UITexture>();
		crossPromo.titleText = Label("Title", dialog);
		crossPromo.appName = Label("AppName", dialog);
		crossPromo.okButtonText = Button("Download", dialog, crossPromo.DialogAppUrlClick).AddComponent<UILabel>();
		crossPromo.cancelButtonText = Button("Cancel", dialog, crossPromo.RemoveDialogBox).AddComponent<UILabel>();

		MoreApps moreApps = Make("MoreAppsManager").AddComponent<MoreApps>();
		moreApps.myBundleId = crossPromo.bundleId;
		moreApps.itemsInOneList = 2;
		moreApps.moreAppsButton = Button("MoreApps", null, moreApps.CallMoreApps, false);
		GameObject panel = moreApps.moreAppsPanel = Panel("MoreAppsPanel");
		Button("CloseMoreApps", panel, moreApps.DeactivateMoreApps);
		moreApps.myScroll = Make("Scroll", panel);
		moreApps.moreAppsGrid = Make("Grid", moreApps.myScroll).AddComponent<UIGrid>();
		moreApps.featuredAppsGrid = Make("Featured", panel).AddComponent<UIGrid>();
		GameObject row = moreApps.scrollChildPrefab = Make("Row", prefabs);
		row.AddComponent<ScrollChild>().scrollChildren = new[] { App("1", row), App("2", row) };
		GameObject featured = moreApps.featuredChildPrefab = Make("FeaturedApp", prefabs);
		ScrollChild featuredApp = featured.AddComponent<ScrollChild>();
		featuredApp.launchUrlButton = featured.AddComponent<UIButton>();
		featuredApp.myTexture = featured.AddComponent<UITexture>();
	}

	/// <summary>
	/// Runs one command, then one second of frames, and gives the status line.
	/// </summary>
	public static string Do(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "click":
			Click(words[1]);
			break;
		case "tap":
			Input.Tap(words.Length > 1 ? int.Parse(words[1]) : 1);
			break;
		case "space":
			Input.Press(KeyCode.Space);
			break;
		case "pause":
		case "resume":
			Active().ForEach(go => go.SendMessage("OnApplicationPause", words[0] == "pause"));
			break;
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		Engine.Run(1f);
		return Status();
	}

	static List<GameObject> Active(){
		return Engine.Objects.Where(go => go.activeInHierarchy).ToList();
	}

	static string PathOf(GameObject go){
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// Clicks the active button of that name, or of a path such as A/B/C where names repeat.
	/// </summary>
	static void Click(string path){
		GameObject target = Active().FirstOrDefault(go => ("/" + PathOf(go)).EndsWith("/" + path) && go.GetComponent<UIButton>() != null);
		if (target == null) {
			Console.WriteLine("no button: " + path);
		} else {
			target.GetComponent<UIButton>().OnClick();
		}
	}

	public static string Status(){
		return "state=" + GameManager.Instance.currentState + " level=" + LevelManager.currentLevelIndex
			+ " angle=" + DotRotator.Instance.transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture)
			+ " wheel=" + DotRotator.Instance.listRotatingDot.Count + " stack=" + DotStack.Instance.listDotStack.Count
			+ " arrows=" + DotRotator.Instance.arrowsLeft.text + " crossed=" + LevelLockManager.instance.getNumberOfLevelsCrossed()
			+ " shown=" + string.Join(",", ui.Where(go => go.activeInHierarchy).Select(go => go.name));
	}

	static void Main(){
		Build();
		Engine.Run(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Do(line));
		}
	}
}
