// Part of the plain stand-in for the Unity engine (see README.md): objects, components, the
// transform hierarchy, Instantiate and Destroy. Scene objects live in Engine.objects; a root
// GameObject with isPrefab set stays outside the scene, as a prefab asset does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Deep-copies a GameObject (or a component's GameObject) into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation.Normalized();
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					foreach (Type t in Chain(c.GetType()))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (Object o in map.Values)
				if (o is Component c) Engine.Call(c, "Awake");
			return map[original];
		}

		static IEnumerable<Type> Chain(Type t)
		{
			for (; t != typeof(Component); t = t.BaseType) yield return t;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = c.Clone();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		// References into the copied hierarchy point at the copies; lists and arrays are copied.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) n.Add(Remap(item, map));
				return n;
			}
			return value;
		}

		/// <summary>Destroys the object at the end of the frame, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj == null) return;
			float due = Time.time + t;
			if (!Engine.destroys.TryGetValue(obj, out float old) || due < old) Engine.destroys[obj] = due;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		internal virtual void DestroyNow() => destroyed = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		/// <summary>Stand-in only: marks a root object as a prefab asset, outside the scene.</summary>
		public bool isPrefab;
		internal bool dontDestroyOnLoad;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !destroyed && !transform.root.gameObject.isPrefab;
		internal bool live => inScene && activeInHierarchy;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default;
		}
		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.FindAll(o => o.tag == tag && o.live).ToArray();

		/// <summary>Calls the named method on every script of this object, as Unity's SendMessage does; an inactive object gets none.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			base.DestroyNow();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			transform.SetParent(null, false);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		internal virtual Component Clone() => (Component)MemberwiseClone();

		internal override void DestroyNow()
		{
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.started = false;
			return c;
		}

		public static void print(object message) => Debug.Log(message);

		/// <summary>Calls the named method of this script after time seconds of scaled time (0: next frame).</summary>
		public void Invoke(string methodName, float time) =>
			Engine.Schedule(this, time, () => Engine.Call(this, methodName));

		/// <summary>Runs the routine to its first yield now, then on: null resumes next frame, WaitForSeconds after its time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			void Step()
			{
				if (routine.MoveNext()) Engine.Schedule(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, Step);
			}
			Step();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get => parentTransform; set => SetParent(value, true); }
		public Transform root => parentTransform == null ? this : parentTransform.root;

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (!worldPositionStays) return;
			position = p;
			rotation = r;
			Vector3 ps = newParent == null ? new Vector3(1, 1, 1) : newParent.lossyScale;
			localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), s = parentTransform.lossyScale;
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
	}
}
