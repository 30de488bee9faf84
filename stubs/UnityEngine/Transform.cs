// Stands in for UnityEngine.Transform and RectTransform: the hierarchy; world position = parent world position + local position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 position
		{
			// World position here is only the sum of local positions up the chain; unlike Unity,
			// parent rotation and scale are ignored.
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentT)) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = null;
			if (p != null) Attach(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (was != go.activeInHierarchy) go.Propagate(!was);
		}

		internal void Attach(Transform p)
		{
			parentT = p;
			p.children.Add(this);
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/', StringSplitOptions.RemoveEmptyEntries))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}

		/// <summary>
		/// The relativeTo argument is ignored in this stub, so Space.World turns about the local
		/// axes, unlike Unity.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);

		public void SetAsLastSibling()
		{
			if (parentT == null) return;
			parentT.children.Remove(this);
			parentT.children.Add(this);
		}

		internal void CopyFrom(Transform source)
		{
			localPosition = source.localPosition;
			localRotation = source.localRotation;
			localScale = source.localScale;
			((RectTransform)this).sizeDelta = ((RectTransform)source).sizeDelta;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}
}
