// The host's part that Unity plays for the game: it builds the objects a scene would hold, then
// reads commands from standard input and routes calls, taps and time to them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GameFramework.GameStructure;

static class Program
{
	static void Main()
	{
		// Every AddComponent here runs the script's Awake and OnEnable before it returns, so
		// fields set after the call, such as the item managers below, are still unset while that
		// script wakes.
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<AdsManager>();
		managers.AddComponent<AchievementUnlocker>();
		GameManager game = managers.AddComponent<GameManager>();
		game.Levels = new GameItemsManager("Level", 10);
		game.Worlds = new GameItemsManager("World", 2);
		game.Characters = new GameItemsManager("Character", 3);
		// Selects the third character, which starts locked because each item manager unlocks only
		// its item 0.
		game.Characters.Selected = game.Characters.Items[2];
		gameConfigs configs = managers.AddComponent<gameConfigs>();
		configs.gameName = "Train Simulator";
		configs.shareIconLink = "https://example.com/icon.png";
		managers.AddComponent<GameConfigs2015>();
		// Levels 3 and 4, the same lists the tests restore before each run.
		GameConfigs2015.RateLevels_ex.Add(3);
		GameConfigs2015.ShareLevels_ex.Add(4);
		managers.AddComponent<GoogleMobileAdsDemoScript>();
		managers.AddComponent<NativePopUp>();
		managers.AddComponent<FBMainMenu>();
		managers.AddComponent<PlusButtonsAPIExample>();
		managers.AddComponent<GoogleAuthSign>();

		GameObject buttons = new GameObject("Buttons");
		buttons.AddComponent<AdsetupCalls>().FBLikeURL = "https://example.com/like";
		buttons.AddComponent<BtnAct_AdsRelated>();

		GameObject fbButton = new GameObject("FBButton");
		FBLoginButton login = fbButton.AddComponent<FBLoginButton>();
		login.LoginText = fbButton.AddComponent<TextMesh>();

		GameObject promo = new GameObject("PromoIcon");
		// The icon and spark objects are assigned after Awake but before any Start, which runs
		// only on the first frame of a wait command.
		type3Script icon = promo.AddComponent<type3Script>();
		icon.MGIcon = new GameObject("MGIcon");
		icon.type3Spark1 = new GameObject("Spark1");
		icon.type3Spark2 = new GameObject("Spark2");

		GameObject frames = new GameObject("Frames");
		SpriteRenderer sprite = frames.AddComponent<SpriteRenderer>();
		type4Script cycle = frames.AddComponent<type4Script>();
		// Five sprites named frame0 to frame4; the renderer shows frame0 until the cycle changes
		// it.
		cycle.type4SpirteList = Enumerable.Range(0, 5).Select(i => new Sprite { name = "frame" + i }).ToArray();
		sprite.sprite = cycle.type4SpirteList[0];

		new GameObject("Keeper").AddComponent<DontDestroy>();

		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Splitting on spaces with empty entries removed turns "  wait   1" into two words; a
			// blank line gives none and is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Each command needs its exact word count, so wait with no number, or a click on an
			// inactive or unknown object, falls through to Call.
			if (words[0] == "state" && words.Length == 1)
			{
				Debug.Log("scene " + Application.loadedLevelName + ": " + string.Join(" ", Clock.objects.Select(o => o.name)));
				Debug.Log("coins " + game.Player.Coins + ", all unlocked " + game.IsUnlocked);
				Debug.Log("unlocked: " + string.Join(" ", game.Levels.Items.Concat(game.Worlds.Items).Concat(game.Characters.Items).Where(i => i.IsUnlocked).Select(i => i.Name)));
				Debug.Log("prefs: " + string.Join(" ", PlayerPrefs.store.Select(p => p.Key + "=" + p.Value)));
				Debug.Log("FBButton: " + login.LoginText.text + (fbButton.activeInHierarchy ? ", shown" : ", hidden"));
				Debug.Log("PromoIcon scale " + icon.MGIcon.transform.localScale.x + ", sparks " + Point(icon.type3Spark1) + " " + Point(icon.type3Spark2));
				Debug.Log("Frames sprite " + sprite.sprite.name);
			}
			else if (words[0] == "wait" && words.Length == 2)
				Clock.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "load" && words.Length == 2)
				Application.LoadLevel(words[1]);
			else if (words[0] == "click" && words.Length == 2 && GameObject.Find(words[1]))
				Clock.Tap(GameObject.Find(words[1]));
			else if (!Call(words))
				Debug.Log("no object or method known by: " + line);
		}
	}

	/// <summary>
	/// Formats x and y with at most two decimals in the invariant culture, so a spark at (0.5, 3)
	/// prints as (0.5, 3).
	/// </summary>
	static string Point(GameObject obj)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", obj.transform.position.x, obj.transform.position.y);
	}

	// What a UI button's OnClick does: the public method of that name on one of the object's scripts.
	static bool Call(string[] words)
	{
		// Find only sees active objects, and a lone word names no method, so both give false.
		GameObject target = GameObject.Find(words[0]);
		if (!target || words.Length < 2) return false;
		foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
		{
			// GetMethods yields public instance and static methods, inherited ones too, matched
			// here by name and argument count only, so "Managers MenuAd 1" picks a one-parameter
			// MenuAd.
			MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
			if (method == null) continue;
			// Each remaining word is converted to its parameter's type in the invariant culture,
			// so 2.5 becomes a float.
			object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			// Static methods are invoked without a target, and only the first script in component
			// order with a match is called.
			method.Invoke(method.IsStatic ? null : script, args);
			return true;
		}
		return false;
	}
}
