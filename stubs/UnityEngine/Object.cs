// Stand-in for the Unity engine (UnityEngine): Object (name, Destroy, Instantiate, DontDestroyOnLoad, Unity's null comparison).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// Removed at the end of the frame (or t seconds of game time later).
		public static void Destroy (Object obj, float t = 0f)
		{
			if ((object)obj != null && !obj.destroyed)
				EngineHost.QueueDestroy (obj, Time.now + t);
		}

		public static Object Instantiate (Object original)
		{
			return Clone (original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Clone (original, true, position, rotation);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			// Any GameObject is marked here with no check that it is a root, while Unity keeps
			// only root objects and warns otherwise.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keepOnLoad = true;
		}

		public static bool operator == (Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed, yNull = (object)y == null || y.destroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return (object)x == (object)y;
		}

		public static bool operator != (Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		// A GameObject hierarchy (or a component's) is copied with its components; references into the original
		// hierarchy point into the copy. Scripts keep their public fields, engine components all their state.
		static Object Clone (Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : original as GameObject;
			if (source == null) {
				Object copy = (Object)original.MemberwiseClone ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject clone = CloneHierarchy (source, null, map);
			clone.name = source.name + "(Clone)";
			clone.prefab = false;
			clone.transform.localPosition = place ? position : source.transform.position;
			clone.transform.localRotation = place ? rotation : source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			if (clone.activeInHierarchy)
				EngineHost.Activate (clone);
			return component != null ? map[component] : clone;
		}

		static GameObject CloneHierarchy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject (source.name);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.activeSelfField = source.activeSelfField;
			clone.blank = source.blank;
			clone.prefab = source.prefab;
			clone.transform.SetParent (parent, false);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance (c.GetType (), true);
				clone.Attach (copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneHierarchy (child.gameObject, clone.transform, map);
			return clone;
		}

		static void CopyFields (Component source, Component copy, Dictionary<Object, Object> map)
		{
			bool script = source is MonoBehaviour;
			for (Type t = source.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value;
					// Only the public fields of scripts are copied here, while Unity also copies
					// private fields marked SerializeField.
					if ((script && !f.IsPublic) || f.IsNotSerialized || f.IsInitOnly || !CopyValue (f.GetValue (source), map, out value))
						continue;
					f.SetValue (copy, value);
				}
			if (source is Behaviour)
				((Behaviour)copy).enabledSelf = ((Behaviour)source).enabledSelf;
		}

		// Values, strings, engine objects (remapped) and 1-D arrays or lists of those; anything else isn't copied.
		static bool CopyValue (object value, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType ().IsValueType)
				return true;
			if (value is Object) {
				Object mapped;
				if (map.TryGetValue ((Object)value, out mapped))
					result = mapped;
				return true;
			}
			Type t = value.GetType ();
			IList list;
			if (t.IsArray && t.GetArrayRank () == 1)
				list = Array.CreateInstance (t.GetElementType (), ((Array)value).Length);
			else if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>))
				list = (IList)Activator.CreateInstance (t);
			else
				return false;
			int i = 0;
			foreach (object item in (IList)value) {
				object copy;
				if (!CopyValue (item, map, out copy))
					return false;
				if (t.IsArray)
					list[i++] = copy;
				else
					list.Add (copy);
			}
			result = list;
			return true;
		}
	}
}
