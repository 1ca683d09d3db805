// The host: does the engine's and the scenes' part for the scripts in src/.
// Steps: key=value, script, script:Button, .method, touch, Escape (see README.md).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The static state below lasts for the whole process, so each later run reuses the scene objects
/// and the last button from earlier runs.
/// </summary>
public static class host
{
	/// <summary>
	/// Scene objects made on demand, keyed by name; a public GameObject or Component field in any
	/// script gets the one object of its field name, so two scripts that name it share it.
	/// </summary>
	static Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
	/// <summary>
	/// last is the object of the latest script step and button is its GUITexture; the .method,
	/// touch and Escape steps act on them, so a script step must come before any of these.
	/// </summary>
	static GameObject last;
	static GUITexture button;

	/// <summary>
	/// Objects that scripts look up with GameObject.Find are made here, active, once per process;
	/// objects made by find start inactive, so Find misses them until a script shows them.
	/// </summary>
	static host()
	{
		new GameObject("admobPrefab").AddComponent<admob>();
		new GameObject("adbuddizPrefab").AddComponent<adbuddiz>();
		new GameObject("Share_game").AddComponent<share_game>();
		new GameObject("mainmenu/abtn_QuickPlay").AddComponent<Animation>();
		new GameObject("mainmenu/abtn_tournament").AddComponent<Animation>();
		new GameObject("mainmenu/abtn_setting").AddComponent<Animation>();
	}

	public static void Main(string[] steps)
	{
		run(steps);
	}

	// The scene's object of that name; inactive until a script shows it.
	static GameObject find(string name)
	{
		if (!scene.ContainsKey(name))
			scene[name] = new GameObject(name) { activeSelf = false };
		return scene[name];
	}

	static Component part(string name, Type type)
	{
		GameObject o = find(name);
		// Reuses a component of that type already on the object, so two fields of the same name
		// and type share one component.
		return o.GetComponent(type) ?? o.AddComponent(type);
	}

	// A touch over the middle of the last button.
	static Touch[] tap(TouchPhase phase)
	{
		Rect r = button.pixelInset;
		// With the inset that make sets, (0, 0, 100, 50), the touch lands at (50, 25), inside
		// HitTest's range.
		return new Touch[] { new Touch { phase = phase, position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) } };
	}

	// One frame (Update) of the last script with these touches and this key down.
	static void frame(Touch[] touches, KeyCode key)
	{
		Input.touches = touches;
		Input.key = key;
		last.SendMessage("Update");
		// Cleared after the frame, so later Update calls see no touch and no key.
		Input.touches = new Touch[0];
		Input.key = KeyCode.None;
	}

	static void make(string step)
	{
		// "mainmenu:Share" splits into the type name mainmenu and the value Share, which make
		// parses into the script's enum fields.
		string[] parts = step.Split(':');
		Type type = typeof(splash).Assembly.GetType(parts[0]);
		// The whole step, such as mainmenu:Share, becomes the object's name, and so the prefix of
		// the log lines its components write.
		last = new GameObject(step);
		button = last.AddComponent<GUITexture>();
		button.pixelInset = new Rect(0, 0, 100, 50);
		last.AddComponent<AudioSource>();
		Component script = last.AddComponent(type);
		// Only fields the script itself declares are filled, by type; bool, int and other fields
		// keep the script's own values.
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			object value = null;
			if (f.FieldType == typeof(GameObject))
				value = find(f.Name);
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
				value = part(f.Name, f.FieldType);
			else if (f.FieldType == typeof(Texture2D))
				value = new Texture2D { name = f.Name };
			else if (f.FieldType == typeof(Texture2D[]) || f.FieldType == typeof(string[]))
			{
				// Eight items: a string[] gets team_0 to team_7, a Texture2D[] gets textures named
				// flag_0 to flag_7.
				Array a = Array.CreateInstance(f.FieldType.GetElementType(), 8);
				for (int i = 0; i < 8; i++)
					a.SetValue(f.FieldType == typeof(string[]) ? "team_" + i : new Texture2D { name = "flag_" + i }, i);
				value = a;
			}
			else if (f.FieldType.IsEnum && parts.Length > 1)
				value = Enum.Parse(f.FieldType, parts[1]);
			if (value != null)
				f.SetValue(script, value);
		}
		last.SendMessage("Start");
		// A step with a button value then plays one mouse click, after Start: enter, release,
		// leave.
		if (parts.Length > 1)
		{
			last.SendMessage("OnMouseEnter");
			last.SendMessage("OnMouseUp");
			last.SendMessage("OnMouseExit");
		}
	}

	public static void run(params string[] steps)
	{
		foreach (string step in steps)
		{
			// The check for '=' comes first, so "sound=1" sets the pref sound to 1, and a script
			// name may not contain '='.
			if (step.Contains("="))
				PlayerPrefs.SetInt(step.Split('=')[0], int.Parse(step.Split('=')[1]));
			else if (step.StartsWith("."))
				last.SendMessage(step.Substring(1));
			else if (step == "touch")
			{
				// A tap is two frames, press then release, over the middle of the last button.
				frame(tap(TouchPhase.Began), KeyCode.None);
				frame(tap(TouchPhase.Ended), KeyCode.None);
			}
			else if (step == "Escape")
				frame(new Touch[0], KeyCode.Escape);
			else
				make(step);
		}
	}
}
