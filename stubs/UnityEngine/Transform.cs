// Stand-in for Unity's Transform: position, z rotation and scale, local to the parent, so that
// moving a parent moves its children. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal float localAngle;

		// Keeps the local position: the host places children after parenting them.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform is not null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(0, 0, parentTransform is null ? localAngle : parentTransform.rotation.z + localAngle); }
			set { localAngle = parentTransform is null ? value.z : value.z - parentTransform.rotation.z; }
		}

		public Transform FindChild(string name) {
			return children.Find(child => child.gameObject.name == name);
		}

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 scaled = new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
			Vector3 local = Quaternion.Euler(0, 0, localAngle) * scaled + localPosition;
			return parentTransform is null ? local : parentTransform.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 point) {
			if (parentTransform is not null) point = parentTransform.InverseTransformPoint(point);
			Vector3 p = Quaternion.Euler(0, 0, -localAngle) * (point - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		// Moves along the object's own axes, as Unity's default Space.Self does.
		public void Translate(float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}
	}
}
