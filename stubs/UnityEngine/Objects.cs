// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): a real hierarchy, components by type and by class name, Find by name or path suffix, and
// Unity's null semantics for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o == null ? IsNull(this) : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { if ((object)obj != null) Engine.destroyQueue.Add(obj); }
		public static void Destroy(Object obj, float t) { Engine.Delayed(t, () => Destroy(obj)); }
		internal virtual void DestroyNow() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = go.Clone(null);
			clone.name = go.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Activate(clone);
			return original is GameObject ? clone : (Object)clone.GetComponent(original.GetType());
		}
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, go.transform.position, go.transform.rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeField = true;
		internal bool inScene;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			Add(typeof(Transform));
			if (scene) { inScene = true; Engine.objects.Add(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool active
		{
			get { return activeField; }
			set { activeField = value; if (value) Engine.Activate(this); }
		}
		internal bool activeInHierarchy
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.activeField) return false; return true; }
		}

		Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			Component c = Add(type);
			if (inScene) Engine.Awaken(c);
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> all = new List<Component>(GetComponents(type));
			foreach (Transform t in transform) all.AddRange(t.gameObject.GetComponentsInChildren(type));
			return all.ToArray();
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Finds an active object by name, or by a path suffix such as "route_1/p3".
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (ok) return go;
			}
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name, true);
			copy.activeField = activeField; copy.tag = tag;
			copy.transform.CopyFrom(transform);
			copy.transform.SetParentRaw(parent);
			foreach (Component c in components.Skip(1))
			{
				if (c.destroyed) continue;
				// A shallow copy: fields that point at other objects in the original's hierarchy
				// keep pointing at the originals here, while Unity's Instantiate points them at
				// the matching objects in the copy.
				Component n = (Component)c.Copy();
				n.go = copy; n.awoken = false; n.started = false; n.routines = new List<Coroutine>();
				copy.components.Add(n);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			transform.SetParentRaw(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal object Copy() { return MemberwiseClone(); }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		internal override void DestroyNow()
		{
			// Destroying a Transform here destroys its whole GameObject; Unity refuses to destroy
			// a Transform and logs an error instead.
			if (this is Transform) { go.DestroyNow(); return; }
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string method) { return Engine.Start(this, (IEnumerator)Engine.Call(this, method)); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }
		internal void SetParentRaw(Transform p)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 pos = position; Quaternion rot = rotation;
				SetParentRaw(value);
				position = pos; rotation = rot;
			}
		}
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal Vector3 LossyScale { get { Vector3 s = localScale; for (Transform p = _parent; p != null; p = p._parent) s = Vector3.Scale(s, p.localScale); return s; } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { p = localPosition + localRotation * Vector3.Scale(localScale, p); return _parent == null ? p : _parent.TransformPoint(p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(localRotation) * ((_parent == null ? p : _parent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }

		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(Vector3 t, Space space) { position += space == Space.Self ? rotation * t : t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
		public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.rotation * t : t; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
	}
}

namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		/// <summary>
		/// The type is ignored: AddComponent here adds only the component asked for, while Unity
		/// also adds the required component when it is missing.
		/// </summary>
		public RequireComponent(System.Type type) { }
	}
}
