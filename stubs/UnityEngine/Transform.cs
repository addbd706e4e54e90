// Plain stand-in of the Unity engine: the object tree, with positions as translations only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// The world position stays, as Unity's SetParent keeps it by default.
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			else
			{
				GameObject.roots.Remove(gameObject);
			}
			parentTransform = p;
			if (p != null)
			{
				p.children.Add(this);
			}
			else if (!gameObject.destroyed)
			{
				GameObject.roots.Add(gameObject);
			}
			position = world;
		}

		// "a" or "a/b": children by name, active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		List<Transform> Siblings
		{
			get { return parentTransform != null ? parentTransform.children : null; }
		}

		public int GetSiblingIndex()
		{
			return Siblings != null ? Siblings.IndexOf(this) : GameObject.roots.IndexOf(gameObject);
		}

		public void SetSiblingIndex(int index)
		{
			// On a root object this does nothing, where Unity moves the object among the scene's
			// roots.
			if (Siblings == null)
			{
				return;
			}
			Siblings.Remove(this);
			Siblings.Insert(System.Math.Min(index, Siblings.Count), this);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
