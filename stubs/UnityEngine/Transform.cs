// Stand-in for Unity's Transform: a hierarchy with local position, scale and z-angle. Rotation does
// not move children; world position = parent position + parent scale x local position.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = value - parent.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		// Each angle is kept in 0..360, as Unity reports it.
		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles = eulerAngles + new Vector3(x, y, z);
		}

		public void Translate(Vector3 translation)
		{
			// Moves along world axes, unlike Unity, whose Translate without a space argument moves
			// along the object's own rotated axes.
			position = position + translation;
		}
	}
}
