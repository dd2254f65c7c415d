// Does the engine's part: lays out the scene as the scene file would, delivers taps by button name
// from standard input, runs the frame loop and prints what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Keeps the built objects for Main and the tests; buttons maps each name typed on standard input
/// to its Button.
/// </summary>
public class Scene {
	public UIAnimation ani;
	public Loading loading;
	public Bonus bonus;
	public Text tip, coins, tickets;
	public UILevel[] levels = new UILevel[3];
	public Dictionary<string, Button> buttons = new Dictionary<string, Button>();

	/// <summary>
	/// Creates a GameObject under parent (null makes a root) at the given local offset and adds one
	/// T, whose Awake the stub runs at once.
	/// </summary>
	static T Make<T>(Transform parent, float x = 0, float y = 0) where T : Component, new() {
		var go = new GameObject();
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go.AddComponent<T>();
	}

	Button Add(string name, Transform parent, UnityAction onClick = null) {
		var button = Make<Button>(parent);
		button.onClick.AddListener(onClick);
		return buttons[name] = button;
	}

	/// <summary>
	/// Writes value into the named non-public UILevel field when value is not null, then reads it
	/// back; a name that UILevel lacks throws.
	/// </summary>
	static object Field(UILevel cell, string name, object value = null) {
		var field = typeof(UILevel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
		if (value != null) {
			field.SetValue(cell, value);
		}
		return field.GetValue(cell);
	}

	public static Scene Build() {
		var s = new Scene();
		s.ani = Make<UIAnimation>(null);
		// Rises to 1.2 at 0.2, settles to 1 at 0.3 and stays there.
		s.ani.anic = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.2f, 1.2f), new Keyframe(0.3f, 1), new Keyframe(1, 1));
		s.ani.tipTime = 1;

		s.tip = Make<Text>(null);
		s.tip.gameObject.SetActive(false);
		// AddComponent runs Awake, so TipViewPresenter.Instance points at this presenter before
		// its view is set.
		var tipView = s.tip.gameObject.AddComponent<TipView>();
		tipView.txtTip = s.tip;
		s.tip.gameObject.AddComponent<TipViewPresenter>().view = tipView;

		var cars = Make<CarsView>(null);
		cars.txtCoin = s.coins = Make<Text>(cars.transform);
		cars.txtTickets = s.tickets = Make<Text>(cars.transform, 0, -40);
		var carsPresenter = cars.gameObject.AddComponent<CarsViewPresenter>();
		carsPresenter.view = cars;
		carsPresenter.UpdateCoin();
		carsPresenter.UpdateTickets();

		s.loading = Make<Loading>(null);
		// The tests expect z to reach speed × time, which is -90 after half a second.
		s.loading.speed = -180;

		var b = s.bonus = Make<Bonus>(null);
		b.CenterPoint = Make<Image>(b.transform).transform;
		b.imgBonus = new Image[6];
		// Six slots sit 100 from CenterPoint, 60° apart, clockwise from straight up: i = 0 is at
		// (0, 100) and i = 1 at about (86.6, 50).
		for (int i = 0; i < 6; i++) {
			double a = i * Math.PI / 3;
			b.imgBonus[i] = Make<Image>(b.CenterPoint, (float)(100 * Math.Sin(a)), (float)(100 * Math.Cos(a)));
		}
		// Lies straight above CenterPoint, in line with slot 0 while the wheel is unturned.
		b.check = Make<Image>(b.transform, 0, 150);
		b.ac = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.2f, 1), new Keyframe(1, 0));
		b.btnBonusStart = s.Add("Start", b.transform, b.StartBonusGame);
		b.btnBack = s.Add("Back", b.transform, b.BackBonusGame);

		string[] names = { "Meadow", "Harbour", "Volcano" };
		for (int i = 0; i < 3; i++) {
			// Cells are 120 apart on x; level i+1 gets 3 - i stars, and only the third is locked.
			var cell = s.levels[i] = Make<UILevel>(null, 120 * i);
			Field(cell, "btnBg", s.Add("Level" + (i + 1), cell.transform));
			Field(cell, "imgLock", Make<Image>(cell.transform));
			Field(cell, "imgStars", new[] { Make<Image>(cell.transform), Make<Image>(cell.transform), Make<Image>(cell.transform) });
			Field(cell, "txtLevel", Make<Text>(cell.transform));
			Field(cell, "txtName", Make<Text>(cell.transform));
			cell.OnClickLevel = index => Console.WriteLine("Chosen level " + index);
			cell.UpdateInfo(new Level { Index = i + 1, Name = names[i], Star = 3 - i, Lock = i == 2 });
		}
		return s;
	}

	/// <summary>
	/// Clicks only where a player could: the button and its parents shown, and the button interactable.
	/// </summary>
	public bool Click(string name) {
		// Unknown names, buttons under an inactive parent and non-interactable buttons return
		// false without invoking anything.
		if (!buttons.TryGetValue(name, out var button) || !button.gameObject.activeInHierarchy || !button.interactable) {
			return false;
		}
		button.onClick.Invoke();
		return true;
	}

	/// <summary>
	/// Frames of 1/60 s until no coroutine is left, a minute at most.
	/// </summary>
	public static void Run() {
		// Frame is called before its count is checked, so at least one frame runs even when no
		// coroutine is pending.
		for (int i = 0; i < 3600 && Engine.Frame(1 / 60f) > 0; i++) {}
	}

	public static string Describe(UILevel cell) {
		// Stars and the lock are read from which images are active, not from the Level that was
		// passed in.
		int stars = ((Image[])Field(cell, "imgStars")).Count(star => star.gameObject.activeSelf);
		bool locked = ((Image)Field(cell, "imgLock")).gameObject.activeSelf;
		return $"Level {((Text)Field(cell, "txtLevel")).text} {((Text)Field(cell, "txtName")).text}: {stars} stars{(locked ? ", locked" : "")}";
	}

	public override string ToString() {
		string panel = bonus.gameObject.activeSelf ? "open" : "closed";
		return $"Coins {coins.text}, tickets {tickets.text}, tip \"{tip.text}\", bonus panel {panel}\n" + string.Join("\n", levels.Select(Describe));
	}

	public static void Main() {
		var s = Build();
		Console.WriteLine(s);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Each trimmed line is clicked, played out by Run, and then the state is printed; end
			// of input stops the loop.
			if (!s.Click(line.Trim())) {
				Console.WriteLine("Nothing to click: " + line);
			}
			Run();
			Console.WriteLine(s);
		}
	}
}
