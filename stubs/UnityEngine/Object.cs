// Stand-in for the Unity engine's Object: a destroyed object compares equal to null, Instantiate
// copies a whole object tree and Destroy takes effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.doomed.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.All<T>().ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, position, rotation, false);
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, Vector3.zero, Quaternion.identity, true);
		}

		/// <summary>
		/// Copies the tree inactive, then copies the public fields, pointing
		/// references into the tree at their copies, and wakes the copy as an active root.
		/// </summary>
		static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool keepPlace)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				CopyFields(pair.Key, pair.Value, map);
			}
			if (!keepPlace)
			{
				copy.transform.localPosition = position;
				copy.transform.localRotation = rotation;
			}
			copy.SetActive(true);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActive(false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c != source.transform)
				{
					map[c] = copy.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Copy(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.SetActive(child.gameObject.activeSelf);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Transform t = from as Transform;
			if (t != null)
			{
				Transform tt = (Transform)to;
				tt.localPosition = t.localPosition;
				tt.localRotation = t.localRotation;
				tt.localScale = t.localScale;
				return;
			}
			if (from is Behaviour)
			{
				((Behaviour)to).on = ((Behaviour)from).on;
			}
			// Only public fields are copied, while Unity also copies private fields marked
			// SerializeField. Lists and plain objects are shared, where Unity copies them.
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(GameObject); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsPublic)
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped))
			{
				return mapped;
			}
			Array array = value as Array;
			if (array != null)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return array;
			}
			return value;
		}
	}
}
