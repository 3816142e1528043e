// Stand-in for the Unity engine (not Unity itself): the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPos, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => parentTransform is null ? localPos : parentTransform.TransformPoint(localPos);
			set => localPos = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform is null ? localRot : parentTransform.rotation * localRot;
			set => localRot = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;

		// Setting the parent keeps the world position and rotation.
		public Transform parent { get => parentTransform; set => SetParent(value); }
		/// <summary>
		/// World scale is not kept here, since localScale stays as it was; Unity's SetParent also
		/// adjusts the scale.
		/// </summary>
		public void SetParent(Transform value)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			SetParentRaw(value);
			position = pos;
			rotation = rot;
		}
		internal void SetParentRaw(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
		internal void CopyFrom(Transform t) { localPos = t.localPos; localRot = t.localRot; scale = t.scale; }

		public bool IsChildOf(Transform p) => this == p || (parentTransform is not null && parentTransform.IsChildOf(p));

		/// <summary>
		/// Only this transform's own scale is applied to p; Unity's TransformPoint also applies
		/// every parent's scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(scale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(Vector3 euler) => localRot = localRot * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Vector3 point) => LookAt(point, Vector3.up);
		public void LookAt(Vector3 point, Vector3 up)
		{
			if (point != position) rotation = Quaternion.LookRotation(point - position, up);
		}
	}
}
