// Stand-in for the Unity engine (UnityEngine): Transform, with Unity's meanings for position, rotation
// (Euler angles applied z, then x, then y), scale and the parent chain. Not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		internal Quaternion mLocalRotation = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				Quaternion worldRotation = rotation;
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
				position = world;
				rotation = worldRotation;
			}
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		internal Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : mParent.rotation.Inverse() * value; }
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform t = mParent; t != null; t = t.mParent)
					s = Vector3.Scale(s, t.localScale);
				return s;
			}
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			for (Transform t = this; t != null; t = t.mParent)
				point = t.mLocalRotation * Vector3.Scale(point, t.localScale) + t.localPosition;
			return point;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (mParent != null)
				point = mParent.InverseTransformPoint(point);
			Vector3 local = mLocalRotation.Inverse() * (point - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		/// <summary>Turns by these Euler angles about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler(eulerAngles);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		/// <summary>The direct child of that name, or null.</summary>
		public Transform FindChild(string name)
		{
			return mChildren.Find(c => c.name == name);
		}
	}

	public class RectTransform : Transform
	{
	}
}
