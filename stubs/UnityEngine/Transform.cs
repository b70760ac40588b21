// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, local and world position, rotation, scale, Find by path).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		internal Transform ()
		{
			localRotation = Quaternion.identity;
			localScale = Vector3.one;
		}

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }

		// Setting it keeps the world position, rotation and scale.
		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		internal void SetParent (Transform p, bool worldPositionStays)
		{
			if ((object)p == (object)parentTransform)
				return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				localScale = p == null ? scale : Divide (scale, p.lossyScale);
			}
			EngineHost.ActiveChanged (gameObject, was);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			point = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parentTransform == null ? point : parentTransform.TransformPoint (point);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			if (parentTransform != null)
				point = parentTransform.InverseTransformPoint (point);
			return Divide (Quaternion.Inverse (localRotation) * (point - localPosition), localScale);
		}

		static Vector3 Divide (Vector3 v, Vector3 s)
		{
			return new Vector3 (s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation (direction, Vector3.up);
		}

		// A direct child by name, or a path "a/b/c", inactive children included. On a blank placeholder the
		// asked-for child is made on demand, as a model with that bone would have it.
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part) {
						next = child;
						break;
					}
				if (next == null && t.gameObject.blank)
					next = EngineHost.BlankPart (t, part);
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}
}
