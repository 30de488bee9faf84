// Stands in for UnityEngine.Object, GameObject and Component: scene objects, their lifetime, lookups and copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed, yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object exists) => exists != null;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj)
		{
			if (obj != null && !Host.toDestroy.Contains(obj)) Host.toDestroy.Add(obj);
		}
		public static void DontDestroyOnLoad(Object target) { }
		public static Object FindObjectOfType(Type type) => FindAll(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => FindAll(typeof(T)).Cast<T>().ToArray();
		static IEnumerable<Object> FindAll(Type type) =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Cast<Object>().Prepend(g)).Where(type.IsInstanceOfType).ToList();

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			if (!(original is GameObject) && !(original is Component))
			{
				T asset = (T)original.MemberwiseClone();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = GameObject.CopyTree(source, map);
			foreach (object c in map.Values.ToArray())
				if (c is Component && !(c is Transform)) CopyFields(c, c.GetType(), map);
			copy.name = source.name + "(Clone)";
			copy.selfActive = false;
			copy.transform.SetParent(parent, false);
			copy.SetActive(source.selfActive);
			return (T)map[original];
		}

		static void CopyFields(object target, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(target, CopyValue(f.GetValue(target), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Delegate || v.GetType().IsValueType) return v;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			if (v is Object) return v;
			Type type = v.GetType();
			if (v is Events.UnityEventBase) return Activator.CreateInstance(type);
			if (v is Array array)
			{
				var copy = (Array)array.Clone();
				map[v] = copy;
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(type);
				map[v] = copy;
				foreach (object item in (IList)v) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				map[v] = copy;
				CopyFields(copy, type, map);
				return copy;
			}
			return v;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true, dying;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { go = this };
			comps.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && !dying && !destroyed && (transform.parentT == null || transform.parentT.go.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (was != activeInHierarchy) Propagate(value);
		}

		internal void Propagate(bool on)
		{
			foreach (Component c in comps.ToArray())
			{
				if (activeInHierarchy != on) return;
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					if (on) mb.Wake();
					else mb.Sleep();
				}
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.go.selfActive) child.go.Propagate(on);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Wake();
			return c;
		}

		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
		public T GetComponentInParent<T>() => GetComponentsInParent<T>().FirstOrDefault();
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			for (Transform t = transform; t != null; t = t.parentT)
				if (includeInactive || t.go.activeInHierarchy) found.AddRange(t.go.comps.OfType<T>());
			return found.ToArray();
		}

		IEnumerable<GameObject> Tree(bool includeInactive)
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				if (includeInactive || child.go.selfActive)
					foreach (GameObject g in child.go.Tree(includeInactive)) yield return g;
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.PathIs(parts, name.StartsWith("/")));
		}

		bool PathIs(string[] parts, bool rooted)
		{
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parentT)
				if (t == null || t.name != parts[i]) return false;
			return !rooted || t == null;
		}

		internal static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			var g = new GameObject(source.name) { selfActive = source.selfActive };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.CopyFrom(source.transform);
			foreach (Component c in source.comps)
			{
				if (c is Transform) continue;
				Component copy = c.CopyFor(g);
				g.comps.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.go, map).transform.Attach(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go?.name; set => go.name = value; }

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);

		internal Component CopyFor(GameObject g)
		{
			var copy = (Component)MemberwiseClone();
			copy.go = g;
			copy.destroyed = false;
			copy.ResetCopy();
			return copy;
		}
		internal virtual void ResetCopy() { }
	}
}
