/*
 * Fill walks every script under a root, inactive ones included, and gives each null engine-type
 * field a value: an AudioClip named after the field, or a new child from Child carrying the
 * field's type.
 */
using System;
using System.Reflection;
using UnityEngine;

// Blank stand-ins for the art, sounds and UI that the scenes' scripts reference and the commit does not hold.
public static class Placeholders
{
	public static void Fill(GameObject root)
	{
		Assembly engine = typeof(GameObject).Assembly;
		foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true))
		{
			// Climbs from the script's type to its first base type in the engine assembly, reading
			// each level's own fields, so private base-class fields are reached too.
			for (Type t = script.GetType(); t.Assembly != engine; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type type = f.FieldType;
					if (type.IsArray || type.Assembly != engine || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(script) != null)
						continue;
					if (type == typeof(AudioClip))
						f.SetValue(script, new AudioClip { name = f.Name });
					else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
						f.SetValue(script, Child(script.transform, f.Name, type));
				}
			}
		}
	}

	public static object Child(Transform parent, string name, Type type)
	{
		// UI types get a RectTransform, so a Text field named title yields a child title with a
		// RectTransform and a Text.
		bool rect = type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI";
		GameObject child = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		child.transform.SetParent(parent);
		if (type == typeof(GameObject))
			return child;
		return typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
	}
}
