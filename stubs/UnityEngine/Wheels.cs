// Stand-in for the Unity engine (not Unity itself): wheel colliders against a flat ground at y = 0
// or a collider below.
namespace UnityEngine
{
	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		internal override float Radius => radius;

		public bool isGrounded => GetGroundHit(out _);
		// The ground under the wheel within its radius and suspension: a collider below, else y = 0.
		public bool GetGroundHit(out WheelHit hit)
		{
			float reach = radius + suspensionDistance;
			Vector3 p = transform.position;
			hit = default;
			bool was = enabled;
			enabled = false;
			bool below = Physics.Raycast(p, Vector3.down, out RaycastHit ray, reach);
			enabled = was;
			if (below) { hit = new WheelHit { point = ray.point }; return true; }
			if (p.y < 0 || p.y > reach) return false;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return true;
		}
	}
}
