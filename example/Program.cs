// The host: it does Unity's part for the round. It builds the scene in code, runs the frames at 30
// a second and takes the player's input as commands on stdin, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	public const string Scene = "Fishing";
	public const float FramesPerSecond = 30f;
	const string Commands = "commands: hold S, release S, key F5, swipe right|left|up, click NAME, click CachButton BUTTON NAME";
	// The objects that the round begins with hidden.
	static readonly string[] Hidden = { "red_Panel", "danger_Sprite", "P_Light_Sprit_Obj", "tool_panel", "stop_panel",
		"faild_panel", "exit_panel", "second_bottom_Obj", "pull_label", "skill_Fire", "skill_Up_Fire", "speed_Sprite",
		"danger_bar_light", "fish_power_slider", "show_fishing_gameObj", "skill_sprite_tween", "high_Sprit", "low_Sprit",
		"go_fish", "fly_fish", "chaching_up_fishings", "ne_fish", "go_bb_fish" };

	public fishingmoveScripts round;
	public int frames;
	public bool ended;
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public Host()
	{
		Screen.SetResolution(1280, 720, false);
		Build();
	}

	// Builds the round's scene: the hook with fishingmoveScripts above the water, and an object named
	// after each of its public GameObject and component fields (13 for an array, as fish_num goes to 12).
	void Build()
	{
		Application.loadedLevelName = Scene;
		GameObject.scene.Clear();
		started.Clear();
		var hook = new GameObject("fishingmoveScripts");
		hook.transform.position = new Vector3(0f, 2f, 0f);
		round = hook.AddComponent<fishingmoveScripts>();
		foreach (var field in typeof(fishingmoveScripts).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(round, new GameObject(field.Name));
			else if (field.FieldType == typeof(GameObject[]))
				field.SetValue(round, Enumerable.Range(0, 13).Select(i => new GameObject(field.Name + " " + i)).ToArray());
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(round, new GameObject(field.Name).AddComponent(field.FieldType));
		}
		new GameObject("switchCamera").AddComponent<switchCamera>();
		new GameObject("MegaBend").AddComponent<MegaBend>();
		new GameObject("TweenRotation").AddComponent<TweenRotation>();
		round.ropeObj.AddComponent<MegaRope>();
		round.main_Camera.AddComponent<FullScreenOption>();
		foreach (var name in Hidden)
		{
			var value = typeof(fishingmoveScripts).GetField(name).GetValue(round);
			var objects = value as GameObject[] ?? new[] { value as GameObject ?? ((Component)value).gameObject };
			foreach (var go in objects) go.SetActive(false);
		}
		round.Danger_Bar_Slider.value = 0.5f;
	}

	// One frame: Start on each behaviour before its first Update, then Update on each behaviour
	// whose GameObject is active, then the level load that a script asked for.
	public string Frame()
	{
		Time.deltaTime = Time.timeScale / FramesPerSecond;
		var behaviours = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		foreach (var behaviour in behaviours.Where(started.Add).ToList()) Call(behaviour, "Start");
		foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf)) Call(behaviour, "Update");
		Input.keysDown.Clear();
		frames++;
		return Load();
	}

	static void Call(MonoBehaviour behaviour, string message)
	{
		behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
	}

	string Load()
	{
		var name = Application.requestedLevel;
		if (name == null) return "";
		Application.requestedLevel = null;
		if (name == Scene)
		{
			Build();
			return "scene " + name + " loaded\n";
		}
		ended = true;
		return "scene " + name + " is asked for; it is not part of this project\n";
	}

	// The reel button held, or not, for the given seconds.
	public string Hold(bool held, float seconds)
	{
		round.btcolor.pressWhat = held;
		var said = "";
		for (int i = 0; i < Math.Round(seconds * FramesPerSecond) && !ended; i++) said += Frame();
		return said;
	}

	// A drag on the skill sprite, delivered as a touch is: only while the sprite is shown.
	public string Swipe(string way)
	{
		bool up = way == "up";
		var sprite = up ? round.skill_Up_Fire : round.skill_Fire;
		if (!sprite.activeSelf) return sprite.name + " is not shown, so the swipe goes nowhere\n";
		float from = way == "left" ? 300f : 100f, to = 400f - from;
		Input.mousePosition = up ? new Vector3(0f, from, 0f) : new Vector3(from, 0f, 0f);
		if (up) round.Skill_Drag_Up_In_Func(); else round.Skill_Drag_Int_Func();
		Input.mousePosition = up ? new Vector3(0f, to, 0f) : new Vector3(to, 0f, 0f);
		if (up) round.skill_Drag_UP_out_Func(); else round.Skill_Drag_Out_Func();
		return "";
	}

	public string Click(string name, string button)
	{
		if (name == "CachButton") round.CachButton(new GameObject(button).AddComponent<UIButton>());
		else typeof(fishingmoveScripts).GetMethod(name, Type.EmptyTypes).Invoke(round, null);
		return Load();
	}

	// Carries out one command line and answers with what happened and the status line.
	public string Run(string line)
	{
		var words = line.Trim().Split(' ', 2);
		var argument = words.Length > 1 ? words[1] : "";
		float seconds;
		switch (words[0])
		{
			case "hold":
			case "release":
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) break;
				return Hold(words[0] == "hold", seconds) + Status();
			case "key":
				KeyCode key;
				if (!Enum.TryParse(argument, out key)) break;
				Input.keysDown.Add(key);
				return Frame() + Status();
			case "swipe":
				if (argument != "right" && argument != "left" && argument != "up") break;
				return Swipe(argument) + Status();
			case "click":
				var parts = argument.Split(' ', 2);
				if (parts[0] == "CachButton" ? parts.Length < 2 : typeof(fishingmoveScripts).GetMethod(parts[0], Type.EmptyTypes) == null) break;
				return Click(parts[0], parts.Length > 1 ? parts[1] : null) + Status();
		}
		return Commands;
	}

	public string Status()
	{
		var hook = round.transform.position;
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:0.00}s scene={1} timeScale={2} power={3:0.00} distance={4} cast={5} hook y={6:0.00} z={7:0.00} fishPower={8} {9:0.00} tension={10:0.00} skill={11:0.00} bend={12:0.00} failed={13} catch={14} window={15}x{16} fullScreen={17}",
			frames / FramesPerSecond, Application.loadedLevelName, Time.timeScale, round.throw_Bar_Slider.value, round.meter_uiLabel.text,
			GlovalScripts.ThrowBoolFlag, hook.y, hook.z, round.fish_power_slider.gameObject.activeSelf ? "shown" : "hidden", round.fish_power_slider.value,
			round.Danger_Bar_Slider.value, round.Skill_Bar_Slider.value, GlovalScripts.megaBend_Fishing_Stick_Angle,
			round.faild_panel.activeSelf, round.show_fishing_gameObj.activeSelf, Screen.width, Screen.height, Screen.fullScreen);
	}

	static void Main()
	{
		var host = new Host();
		Console.WriteLine(host.Status());
		string line;
		while (!host.ended && (line = Console.ReadLine()) != null) Console.WriteLine(host.Run(line));
	}
}
