// Stand-in for Unity's built-in components. There is no physics, rendering or sound here: each holds its values;
// CharacterController moves its transform, AudioSource plays for its clip's length of simulated time.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true, receiveShadows = true;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		/// <summary>
		/// A box the size of the transform's lossy scale at its position, unlike Unity, which
		/// bounds the mesh itself in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.LossyScale); } }
	}
	public class MeshRenderer : Renderer { }

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}
	public class MeshCollider : Collider { }

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}
	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.1f, mass = 1;
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
	}

	public class Rigidbody : Component
	{
		public float mass = 1, angularDrag = 0.05f;
		public bool isKinematic;
		public Vector3 velocity, centerOfMass;
		public int solverIterationCount = 6;
		public void Sleep() { velocity = Vector3.zero; }
	}

	public struct SoftJointLimit
	{
		public float limit;
	}
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
		public float breakForce = float.PositiveInfinity;
	}
	public class HingeJoint : Joint { }
	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Vector3 relativeVelocity;
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public class CharacterController : Collider
	{
		public Vector3 velocity;
		// moves the transform; the ground is the plane y = 0
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (p.y < 0) { p.y = 0; flags = CollisionFlags.CollidedBelow; }
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
			return flags;
		}
	}

	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60, farClipPlane = 1000;
		public RenderTexture targetTexture;
		public Color backgroundColor;
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;
		public void ResetWorldToCameraMatrix() { }
		public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.identity; }
		// the camera of the object named "Main Camera", or the first enabled camera
		public static Camera main
		{
			// Found by the object name Main Camera, with a fallback to the first enabled camera,
			// unlike Unity, which looks for the MainCamera tag and gives null where no camera
			// carries it.
			get
			{
				Camera first = null;
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled || !go.activeInHierarchy) continue;
					if (go.name == "Main Camera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30;
		public LightShadows shadows;
		public bool attenuate = true;
		public float shadowObjectSizeBias;
	}

	public static class GL
	{
		public static void SetRevertBackfacing(bool revert) { }
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, rolloffFactor = 1;
		public bool loop;
		float startedAt = -1;
		public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1; }
	}
}
