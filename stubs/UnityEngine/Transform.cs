// Stand-in for the Unity engine (UnityEngine.dll): Transform, the scene's hierarchy of positions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		[System.NonSerialized] internal List<Transform> children = new List<Transform>();

		internal Transform Root { get { return parentTransform == null ? this : parentTransform.Root; } }

		Vector3 LossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.LossyScale, localScale); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Host.Refresh(gameObject);
			}
		}

		internal void SetParentLocal(Transform value)
		{
			parentTransform = value;
			value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(LossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = LossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}

		/// <summary>
		/// Only direct children whose name matches exactly are found; Unity's Find and FindChild
		/// also follow a slash-separated path to deeper children.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}
	}
}
