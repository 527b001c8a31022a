// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only what the game's scripts call, run by the stand-in player loop in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static Object Instantiate (Object original)
		{
			Component c = original as Component;
			GameObject source = c != null ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = GameObject.copy (source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component)
					remap (o, map);
			Engine.wake (copy);
			return map[original];
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.localRotation = rotation;
			return copy;
		}

		// Fields that point inside the original point at the copy's parts.
		static void remap (Object o, Dictionary<Object, Object> map)
		{
			for (System.Type type = o.GetType (); type != typeof (Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Object value = f.GetValue (o) as Object;
					if (value is not null && map.ContainsKey (value))
						f.SetValue (o, map[value]);
				}
		}

		internal Object copyFields ()
		{
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj)
		{
			Engine.destroyLater (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			// A child marks its whole root as kept, whereas Unity's DontDestroyOnLoad works only
			// on root objects and warns for others.
			go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept, asset;
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			attach (transform);
			Engine.created (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			Engine.wake (this);
		}

		void attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			attach (c);
			Engine.wake (this);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default (T);
		}

		/// <summary>Calls the method by name on every script of this object, as Unity does.</summary>
		public void SendMessage (string methodName)
		{
			// A method that no script has is skipped silently, whereas Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Engine.send (c, methodName);
		}

		internal static GameObject copy (GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (source.name);
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				// Every field is copied as it stands, private unserialized ones included, and list
				// or array fields stay shared with the original. Unity's Instantiate copies
				// serialized fields only and gives the clone its own lists.
				Component clone = (Component)c.copyFields ();
				if (clone is Behaviour)
					((Behaviour)clone).fresh ();
				go.attach (clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform)
				copy (child.gameObject, map).transform.setParent (go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		/// <summary>This object's component first, then its children's, depth first.</summary>
		public T GetComponentInChildren<T> ()
		{
			// Inactive objects are searched too, whereas Unity's GetComponentInChildren without
			// includeInactive returns components on active objects only.
			T found = GetComponent<T> ();
			if (found != null)
				return found;
			foreach (Transform child in transform) {
				found = child.GetComponentInChildren<T> ();
				if (found != null)
					return found;
			}
			return default (T);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				setParent (value);
				position = world;
			}
		}

		internal void setParent (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		// Rotation is left out of world positions: no script rotates a parent.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set {
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
				localPosition = new Vector3 (offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, onEnabled, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.wake (gameObject);
			}
		}

		internal void fresh ()
		{
			awoken = onEnabled = started = false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.invoke (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.cancelInvoke (this, methodName);
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.isInvoking (this, methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.startCoroutine (this, routine);
		}
	}
}
