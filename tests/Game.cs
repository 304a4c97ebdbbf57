using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the host does, from a fresh engine, fresh prefs and the scripts' statics as they were at start.
public static class Game
{
	private static Dictionary<FieldInfo, object> statics;

	public static void Load(string scene)
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (System.Type t in typeof(GameSettingsScript).Assembly.GetTypes())
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters)
						statics[f] = f.GetValue(null);
				}
			}
			Host.RegisterScenes();
		}
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (KeyValuePair<FieldInfo, object> pair in statics)
			pair.Key.SetValue(null, pair.Value);
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	public static string Printed(System.Action act)
	{
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
