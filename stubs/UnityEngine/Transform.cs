// Stand-in for UnityEngine.Transform: position, scale and Euler rotation over a parent chain (no rotation is applied to positions), children, Find and Translate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localEuler = Vector3.zero;

		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		// World position = parent position + local position scaled by the parent's world scale.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(localPosition, parentTransform.lossyScale); }
			set { localPosition = parentTransform == null ? value : Unscale(value - parentTransform.position, parentTransform.lossyScale); }
		}

		// Rotations are Euler angles added along the parent chain and read back in [0, 360).
		public Vector3 eulerAngles
		{
			get { return Normalized(WorldEuler()); }
			set { localEuler = parentTransform == null ? value : value - parentTransform.WorldEuler(); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(WorldEuler()); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEuler); }
			set { localEuler = value.eulerAngles; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		Vector3 WorldEuler()
		{
			return parentTransform == null ? localEuler : parentTransform.WorldEuler() + localEuler;
		}

		static Vector3 Unscale(Vector3 v, Vector3 scale)
		{
			return new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
		}

		static Vector3 Normalized(Vector3 e)
		{
			return new Vector3(Angle(e.x), Angle(e.y), Angle(e.z));
		}

		static float Angle(float a)
		{
			a %= 360f;
			return (a < 0f ? a + 360f : a) + 0f;
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPos = position;
				Vector3 worldEuler = WorldEuler();
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPos;
				eulerAngles = worldEuler;
				localScale = value == null ? worldScale : Unscale(worldScale, value.lossyScale);
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform != null)
					t = t.parentTransform;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		// A child by name or "child/grandchild" path, active or not.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		// Moves along the world axes in either space: nothing is turned here.
		public void Translate(Vector3 translation) { position = position + translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z)); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
