// Stand-in for Unity's engine part GameObject: a named, tagged object holding a Transform and components, active or not.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keepOnLoad, isAsset;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			tr = new Transform();
			tr.Attach(this);
			components.Add(tr);
			EngineHost.Register(this);
		}

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !engDestroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (active == value || engDestroyed) return;
			active = value;
			EngineHost.SyncTree(this);
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches here, unlike Unity's GameObject.Find, which also accepts
			// a hierarchy path with '/' separators.
			return EngineHost.AllObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return EngineHost.AllObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			var c = EngineHost.AddRaw(this, componentType);
			EngineHost.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.engDestroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type && !c.engDestroyed);
		}
		public T[] GetComponents<T>() where T : class { return components.Where(c => !c.engDestroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, bool inactive, List<T> list) where T : class
		{
			if (!inactive && !g.activeInHierarchy) return;
			foreach (var c in g.components) if (c is T t && !c.engDestroyed) list.Add(t);
			foreach (var child in g.tr.children) Collect(child.gameObject, inactive, list);
		}

		public void SendMessage(string methodName) { EngineHost.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { EngineHost.SendMessage(this, methodName, value, true); }
	}
}
