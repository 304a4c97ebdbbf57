/*
 * Registers the three scenes, loads home, runs two frames, then treats each standard-input line as
 * one command until input ends, echoing it after > first. Command finds the object named by the
 * second word and dispatches on the first; tap, button, key, touch and scene run frames
 * themselves, while show, list and ad only read or set state. Button and Show work by reflection,
 * and Format writes every value in invariant culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: registers the scenes built in code, loads home, then plays the commands read from standard input.
public static class Host
{
	public static void Main()
	{
		RegisterScenes();
		SceneManager.LoadScene("home");
		Engine.Frame();
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void RegisterScenes()
	{
		Engine.RegisterScene("home", HomeScene.Build);
		Engine.RegisterScene("loading_raft", BuildLoadingRaft);
		Engine.RegisterScene("raft", RaftScene.Build);
	}

	private static void BuildLoadingRaft()
	{
		GameObject screen = new GameObject("LoadingScreen");
		screen.AddComponent<LoadingScreenScript>().name_scene = "raft";
		Placeholders.Fill(screen);
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine("> " + line);
		// The second word is looked up for every command, but only tap, button and show need an
		// object; without one they print a message and do nothing.
		GameObject target = words.Length > 1 ? Find(words[1]) : null;
		if (target == null && (words[0] == "tap" || words[0] == "button" || words[0] == "show"))
		{
			Console.WriteLine("no object " + (words.Length > 1 ? words[1] : ""));
			return;
		}
		switch (words[0])
		{
			case "wait":
				// Seconds use the invariant culture, so wait 0.5 means half a second whatever the
				// machine's locale.
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "tap":
				// The mouse goes to the target's world position; Fire1 is pressed, a frame runs,
				// then it is released and another frame runs.
				Engine.mousePosition = target.transform.position;
				Engine.PressButton("Fire1");
				Engine.Frame();
				Engine.ReleaseButton("Fire1");
				Engine.Frame();
				break;
			case "button":
				// For example, button fishes SelectFish 2 calls FishScript.SelectFish(2); the
				// fourth word is the single argument.
				Button(target, words[2], words.Length > 3 ? words[3] : null);
				Engine.Frame();
				break;
			case "key":
				Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
				Engine.Frame();
				break;
			case "touch":
				Engine.Touch();
				Engine.Frame();
				break;
			case "scene":
				SceneManager.LoadScene(words[1]);
				Engine.Frame();
				break;
			case "show":
				Show(target);
				break;
			case "ad":
				Engine.adResult = Enum.Parse<UnityEngine.Advertisements.ShowResult>(words[1]);
				break;
			case "list":
				foreach (IGrouping<string, GameObject> group in Engine.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy).GroupBy(o => o.name))
					Console.WriteLine(group.Key + (group.Count() > 1 ? " x" + group.Count() : ""));
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	private static GameObject Find(string name)
	{
		// OrderBy on !activeInHierarchy puts active objects first and keeps the Engine.Objects
		// order among equals.
		return Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
	}

	private static void Button(GameObject target, string methodName, string arg)
	{
		string scriptName = methodName.Contains('.') ? methodName.Split('.')[0] : null;
		methodName = methodName.Split('.').Last();
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>().Where(s => scriptName == null || s.GetType().Name == scriptName))
		{
			// The method is chosen by name and by parameter count, none or one depending on
			// whether an argument was given; a Type.Method prefix limits the scripts searched, and
			// only the first script with a match is called.
			MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (method == null)
				continue;
			// Conversion happens before the try, so only exceptions thrown inside the invoked
			// method are caught and printed.
			object[] args = arg == null ? null : new object[] { Convert(arg, method.GetParameters()[0].ParameterType) };
			try
			{
				object result = method.Invoke(script, args);
				if (method.ReturnType != typeof(void))
					Console.WriteLine(methodName + " returned " + Format(result));
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + methodName + ": " + e.InnerException.Message);
			}
			return;
		}
		Console.WriteLine("no method " + methodName + " on " + target.name);
	}

	private static object Convert(string value, Type type)
	{
		// Enum arguments parse by member name; others go through ChangeType, turning 2 into an int
		// or 0.5 into a float.
		return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	private static void Show(GameObject target)
	{
		Console.WriteLine(target.name + (target.activeInHierarchy ? " active" : " inactive") + " at " + Format(target.transform.position) + " turned " + Format(target.transform.eulerAngles));
		foreach (Component c in target.GetComponents<Component>())
		{
			if (c is Transform)
				continue;
			List<string> values = new List<string>();
			Type type = c.GetType();
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			// Lists public fields declared on Component subclasses, readable non-indexed
			// properties not from Component or Object, and parameterless Get, Is or is methods
			// returning a value type or string, which are actually called.
			foreach (FieldInfo f in type.GetFields(flags).Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))))
				values.Add(f.Name + "=" + Format(f.GetValue(c)));
			foreach (PropertyInfo p in type.GetProperties(flags).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0 && p.CanRead))
				values.Add(p.Name + "=" + Format(p.GetValue(c)));
			foreach (MethodInfo m in type.GetMethods(flags).Where(m => (m.Name.StartsWith("Get") || m.Name.StartsWith("Is") || m.Name.StartsWith("is")) && m.GetParameters().Length == 0 && !m.IsGenericMethod && (m.ReturnType.IsValueType || m.ReturnType == typeof(string)) && m.DeclaringType.IsSubclassOf(typeof(Component))))
				values.Add(m.Name + "()=" + Format(m.Invoke(c, null)));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
		}
	}

	private static string Format(object value)
	{
		if (value == null || (value is UnityEngine.Object o && !o))
			return "null";
		if (value is UnityEngine.Object named)
			return named.name;
		// Vectors keep up to two decimals, so (1.256, 0, -6) prints as (1.26, 0, -6); floats keep
		// three.
		if (value is Vector3 v)
			return "(" + v.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + v.y.ToString("0.##", CultureInfo.InvariantCulture) + ", " + v.z.ToString("0.##", CultureInfo.InvariantCulture) + ")";
		if (value is float f)
			return f.ToString("0.###", CultureInfo.InvariantCulture);
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(" ", list.Cast<object>().Take(12).Select(Format)) + (list.Cast<object>().Count() > 12 ? " ..." : "") + "]";
		return System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
