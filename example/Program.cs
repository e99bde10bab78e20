// Example: plays the game's scenes in place of the Unity editor. Each scene is laid out in code, as
// the scene files would hold it, and typed commands tap buttons, press keys and let time run.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scenes from typed commands: Open lays out and starts a scene, Run turns one
/// command into input and then frames, and the tests call the same Open, Run and Find.
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		// With no argument the splash scene opens first.
		Open(args.Length > 0 ? args[0] : "Splash");
		string line;
		// Stops when a script calls Application.Quit, which sets Engine.quit, or when input ends
		// and ReadLine gives null.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				// Methods reached through reflection throw TargetInvocationException, so the inner
				// message is the script's own; a failed command is printed and the loop goes on.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
		}
	}

	public static void Open(string name)
	{
		// The order fixes the scene indexes used by Application.LoadLevel(int) and loadedLevel:
		// index 4 is GamePlay.
		Engine.scenes = new[] { "Splash", "MainMenu", "VehicleSelection", "LevelSelection", "GamePlay", "AdsTest" };
		// Set before Load, which calls it to build the named scene.
		Engine.layOut = LayOut;
		Engine.Load(name);
		// One 0.1 s frame runs Start and the first Update, and loads any scene asked for during
		// it.
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// call Type.Method [arg], key Escape, hit Tag, wait S or look; each runs at least one frame.
	/// </summary>
	public static void Run(string line)
	{
		// A scene loaded at the end of the last frame starts before anything is tapped.
		Engine.Send("Start");
		// Empty entries are dropped, so an empty line has no first word and falls to the help
		// text.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "call":
			string[] names = words[1].Split('.');
			// Takes the first script in scene order whose short type name matches; if none
			// matches, First throws and Main prints the message.
			MonoBehaviour script = Engine.scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).First(s => s.GetType().Name == names[0]);
			var method = script.GetType().GetMethod(names[1]);
			// One argument at most: a number is converted to the method's first parameter type, as
			// in SelectLevel 3, and any other word names a scene object, as in DeActivateObjects
			// Tutorial.
			object[] args = words.Length < 3 ? new object[0]
				: new[] { int.TryParse(words[2], out int n) ? Convert.ChangeType(n, method.GetParameters()[0].ParameterType) : Find(words[2]) };
			method.Invoke(script, args);
			break;
		case "key":
			// The key counts only for the Update of the frame at the end of Run, since Frame then
			// resets it to None; an unknown key name throws.
			Engine.Press(Enum.Parse<KeyCode>(words[1]));
			break;
		case "hit":
			// The tagged object with its Collider stays in the scene; only started scripts on
			// active objects get OnTriggerEnter.
			GameObject other = new GameObject(words[1]) { tag = words[1] };
			Engine.Send("OnTriggerEnter", other.AddComponent<Collider>());
			break;
		case "wait":
			// Runs round(S × 10) − 1 frames, and the frame at the end of Run makes up the count:
			// wait 2 gives 19 + 1 = 20 frames, 2 s at timeScale 1.
			for (int i = 1; i < Math.Round(float.Parse(words[1]) * 10); i++)
				Engine.Frame(0.1f);
			break;
		case "look":
			Console.WriteLine("timeScale " + Time.timeScale);
			// Only root objects start a tree, and Look walks their children; ToArray copies the
			// list first.
			foreach (GameObject o in Engine.scene.Where(o => o.transform.parent == null).ToArray())
				Look(o.transform, "");
			break;
		default:
			Console.WriteLine("Commands: call Type.Method [arg], key Escape, hit Tag, wait S, look");
			// Help ends without a frame, so no time passes.
			return;
		}
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// Gives the first object of that name in scene order; if there is none, First throws
	/// InvalidOperationException.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Engine.scene.First(o => o.name == name);
	}

	static void Look(Transform t, string indent)
	{
		GameObject o = t.gameObject;
		// One line per object: its name, an inactive mark taken from its own flag only, then a
		// Button's interactable, an Image's sprite name and a Text's text where present.
		Console.WriteLine(indent + o.name + (o.activeSelf ? "" : " (inactive)")
			+ (o.GetComponent<Button>() != null ? " interactable " + o.GetComponent<Button>().interactable : "")
			+ (o.GetComponent<Image>() != null ? " sprite " + o.GetComponent<Image>().sprite?.name : "")
			+ (o.GetComponent<Text>() != null ? " text " + o.GetComponent<Text>().text : ""));
		for (int i = 0; i < t.GetChildCount(); i++)
			Look(t.GetChild(i), indent + "  ");
	}

	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		// The GameObject constructor already adds the object to Engine.scene; a null parent leaves
		// it a root.
		o.transform.SetParent(parent, false);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Sprite[] Sprites(string name, int count)
	{
		// Names count from 1: Sprites("BillBoard", 3) gives BillBoard1 to BillBoard3.
		return Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Builds each scene's objects and wires the scripts' fields, as a scene file would; objects
	/// made inactive here get no Start or Update until something activates them.
	/// </summary>
	static void LayOut(string name)
	{
		switch (name) {
		case "Splash":
			Add<SplashManager>("SplashManager").FadeInImage = Obj("FadeInImage", null, false);
			break;
		case "MainMenu":
			Add<Constants>("Constants");
			MainMenuManager menu = Add<MainMenuManager>("MainMenuManager");
			menu.ExitPanel = Obj("ExitPanel", null, false);
			menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
			menu.BtnClick = Clip("BtnClick");
			menu.PopUp = Clip("PopUp");
			Add<BeforeGamePlayAds>("BeforeGamePlayAds");
			BillBoard billBoard = Add<BillBoard>("BillBoard");
			billBoard.sprites = Sprites("BillBoard", 3);
			billBoard.urls = new[] { "https://example.com/game1", "https://example.com/game2", "https://example.com/game3" };
			// url starts at the first entry, so url and sprites share index 0.
			billBoard.url = billBoard.urls[0];
			billBoard.bg = Add<Image>("BillBoardBg", billBoard.transform).gameObject;
			NewArrival newArrival = Add<NewArrival>("NewArrival");
			newArrival.sprites = Sprites("NewArrival", 3);
			newArrival.url = "https://example.com/new";
			newArrival.bg = Add<Image>("NewArrivalBg", newArrival.transform).gameObject;
			break;
		case "VehicleSelection":
			VehicleManager vehicles = Add<VehicleManager>("VehicleManager");
			// Eight vehicles, with only Vehicle0 active.
			vehicles.Vehicles = Enumerable.Range(0, 8).Select(i => Obj("Vehicle" + i, null, i == 0)).ToArray();
			vehicles.VehicleInitialPosition = Obj("VehicleInitialPosition").transform;
			vehicles.VehicleInitialPosition.position = new Vector3(0, 1, 5);
			vehicles.VehicleInitialPosition.eulerAngles = new Vector3(0, 180, 0);
			break;
		case "LevelSelection":
			LevelManager levels = Add<LevelManager>("LevelManager");
			levels.loadingImg = Obj("LoadingImg", null, false);
			levels.levels = Obj("Levels");
			// Level1 to Level10 all start locked; each has Number as child 0 and Lock as child 1,
			// the order the tests read.
			for (int i = 1; i <= 10; i++) {
				Button level = Add<Button>("Level" + i, levels.levels.transform);
				level.interactable = false;
				Add<Text>("Number", level.transform).text = "" + i;
				Obj("Lock", level.transform);
			}
			break;
		case "GamePlay":
			Add<GamePlayManager>("GamePlayManager");
			UIHelper ui = Add<UIHelper>("UIHelper");
			ui.successPopUp = Obj("SuccessPopUp", null, false);
			ui.failPopUp = Obj("FailPopUp", null, false);
			ui.pausePopup = Obj("PausePopUp", null, false);
			ui.audioSource = ui.gameObject.AddComponent<AudioSource>();
			ui.gamePlay = Add<AudioSource>("Music");
			ui.btnClick = Clip("BtnClick");
			ui.popUp = Clip("PopUp");
			ui.fail = Clip("Fail");
			ui.success = Clip("Success");
			Obj("Tutorial");
			PopUps popUps = Add<PopUps>("PopUps");
			popUps.audioSource = popUps.gameObject.AddComponent<AudioSource>();
			popUps.SuccessClip = Clip("SuccessClip");
			popUps.CrashedClip = Clip("CrashedClip");
			popUps.TimesUpClip = Clip("TimesUpClip");
			popUps.LavaClip = Clip("LavaClip");
			// Prefabs is inactive, so the four popups under it stay hidden and receive no
			// messages; copies made by Instantiate start as roots.
			Transform prefabs = Obj("Prefabs", null, false).transform;
			popUps.Success = Obj("Success", prefabs);
			popUps.Crashed = Obj("Crashed", prefabs);
			popUps.TimesUp = Obj("TimesUp", prefabs);
			popUps.FloorWasLava = Obj("FloorWasLava", prefabs);
			popUps.PrefabInstantiationObj = Obj("PrefabInstantiationObj");
			Add<InGamePlayAds>("InGamePlayAds");
			Add<SelectedVehicleOn>("SelectedVehicleOn").Vehicles =
				Enumerable.Range(0, 9).Select(i => Add<CarCollisionWithObjects>("Vehicle" + i, null, false).gameObject).ToArray();
			break;
		case "AdsTest":
			Add<TestIDScript>("TestIDScript");
			ButtonShowRewardedVideo rewarded = Add<ButtonShowRewardedVideo>("ButtonShowRewardedVideo");
			// The label is a child Text, so Find("Label") reaches it.
			rewarded.buttonText = Add<Text>("Label", rewarded.transform);
			break;
		}
	}
}
