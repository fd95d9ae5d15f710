// Stands in for the Unity engine: Transform and the maths types, turning about z alone as this 2D game does.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as SetParent does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value){
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Set(this, value);
			position = worldPosition;
			rotation = worldRotation;
		}

		internal void Set(Transform original, Transform value){
			localPosition = original.localPosition;
			localRotation = original.localRotation;
			localScale = original.localScale;
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add(this);
			}
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
					Vector3 scale = parent.lossyScale;
					localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
				}
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation){
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulers){
			localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 Scale(Vector3 a, Vector3 b){
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A rotation about z alone, kept as its angle in degrees.
	/// </summary>
	public struct Quaternion {
		float angle;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z){
			return new Quaternion { angle = z };
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection){
			return Euler(0, 0, (MathF.Atan2(toDirection.y, toDirection.x) - MathF.Atan2(fromDirection.y, fromDirection.x)) * 180f / MathF.PI);
		}

		public static Quaternion Inverse(Quaternion rotation){
			return Euler(0, 0, -rotation.angle);
		}

		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, (angle % 360f + 360f) % 360f); }
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return Euler(0, 0, a.angle + b.angle);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point){
			float cos = MathF.Cos(rotation.angle * Mathf.Deg2Rad), sin = MathF.Sin(rotation.angle * Mathf.Deg2Rad);
			return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180f;

		public static float Cos(float f){
			return MathF.Cos(f);
		}

		public static float Sin(float f){
			return MathF.Sin(f);
		}
	}

	public struct Bounds {
		public Vector3 center, extents;

		public Vector3 min {
			get { return center - extents; }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}
}
