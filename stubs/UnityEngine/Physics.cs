// Stand-in for Unity's physics, plain: Rigidbody (mass, forces and gravity integrated per fixed step, drag,
// constraints, kinematic), the ground carrying a body through its wheel colliders (sideways grip, rolling resistance), Physics.Raycast against box
// colliders, and OnTriggerEnter/Stay/Exit sent to both objects while a collider overlaps a trigger collider.
// Forces act at the centre of mass: bodies turn only by the angular velocity set on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Moves rigidbodies, stands them on their wheels' ray hits and sends trigger messages each
    /// fixed step; ForceMode here lacks Unity's VelocityChange.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse }

    /// <summary>
    /// The values match Unity's, but FreezeRotationX is absent and Step reads only the position
    /// flags, so the rotation flags have no effect.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;
        internal Vector3 force, torque;
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) { force += f; }
            else if (mode == ForceMode.Acceleration) { force += f * mass; }
            else if (mode == ForceMode.Impulse) { velocity += f / mass; }
            else { velocity += f; }
        }
        public void AddForceAtPosition(Vector3 f, Vector3 position) { AddForceAtPosition(f, position, ForceMode.Force); }
        public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode)
        {
            AddForce(f, mode);
            torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), f);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Bounds bounds { get { Vector3 p = transform.position; return new Bounds { min = p, max = p }; } }
        public Rigidbody attachedRigidbody { get { Transform t = transform; while (t != null) { Rigidbody r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) { return r; } t = t.parent; } return null; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds bounds
        {
            get
            {
                List<Vector3> corners = new List<Vector3>();
                for (int i = 0; i < 8; i++)
                {
                    corners.Add(transform.TransformPoint(center + Vector3.Scale(size / 2f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                }
                return Bounds.Around(corners);
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Bounds bounds
        {
            get
            {
                Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
                float r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
                return new Bounds { min = c - Vector3.one * r, max = c + Vector3.one * r };
            }
        }
    }

    public struct JointSpring { public float spring, damper, targetPosition; }

    public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public JointSpring suspensionSpring = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
        public WheelFrictionCurve sidewaysFriction;
        public float steerAngle, rpm;
        public bool isGrounded;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        const float RollingResistance = 0.015f;
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Restart() { touching = new HashSet<KeyValuePair<Collider, Collider>>(); }

        static List<T> Live<T>() where T : Component
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();
        }

        // a ray against the solid box colliders; one that starts inside a box does not hit it
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            bool found = false;
            direction = direction.normalized;
            foreach (BoxCollider box in Live<BoxCollider>())
            {
                if (!box.enabled || box.isTrigger) { continue; }
                Vector3 o = box.transform.InverseTransformPoint(origin) - box.center;
                Vector3 d = box.transform.InverseTransformDirection(direction);
                Vector3 s = box.transform.lossyScale;
                d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
                float scale = d.magnitude;
                d = d / scale;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool inside = true, misses = false;
                for (int i = 0; i < 3; i++)
                {
                    float half = box.size[i] / 2f;
                    if (Math.Abs(o[i]) > half) { inside = false; }
                    if (Math.Abs(d[i]) < 1e-8f) { if (Math.Abs(o[i]) > half) { misses = true; } continue; }
                    float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
                }
                if (inside || misses || near > far || near < 0f) { continue; }
                float distance = near / scale;
                if (distance > maxDistance || (found && distance >= hit.distance)) { continue; }
                found = true;
                hit.distance = distance; hit.point = origin + direction * distance; hit.collider = box;
            }
            return found;
        }

        /// <summary>One fixed step: bodies moved, the ground under their wheels, then the trigger messages.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                if (body.isKinematic) { body.force = Vector3.zero; body.torque = Vector3.zero; continue; }
                Vector3 v = body.velocity + (body.force / body.mass + (body.useGravity ? gravity : Vector3.zero)) * dt;
                v = v * Mathf.Clamp01(1f - body.drag * dt);
                if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) { v.x = 0f; }
                if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) { v.y = 0f; }
                if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) { v.z = 0f; }
                Transform t = body.transform;
                t.position = t.position + v * dt;
                Vector3 w = body.angularVelocity;
                if (w.sqrMagnitude > 1e-10f) { t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * t.rotation; }
                body.angularVelocity = w * Mathf.Clamp01(1f - body.angularDrag * dt);

                // the wheels stand on what their rays hit: the body is lifted to the ride height, its fall and slide stopped
                float lift = float.NegativeInfinity;
                foreach (WheelCollider wheel in body.GetComponentsInChildren<WheelCollider>())
                {
                    if (!wheel.enabled) { continue; }
                    Vector3 center = wheel.transform.TransformPoint(wheel.center);
                    // The body is set straight to this rest height rather than pushed by a spring,
                    // and suspensionSpring's spring and damper are never read, unlike Unity's
                    // WheelCollider.
                    float rest = wheel.radius + wheel.suspensionDistance * (1f - wheel.suspensionSpring.targetPosition);
                    RaycastHit h;
                    wheel.isGrounded = Raycast(center, -wheel.transform.up, out h, wheel.suspensionDistance + wheel.radius);
                    if (!wheel.isGrounded) { continue; }
                    lift = Math.Max(lift, rest - h.distance);
                    wheel.rpm = Vector3.Dot(v, wheel.transform.forward) / (2f * Mathf.PI * wheel.radius) * 60f;
                }
                if (lift > float.NegativeInfinity)
                {
                    if (lift > 0f) { t.position = t.position + new Vector3(0f, lift, 0f); }
                    if (v.y < 0f) { v.y = 0f; }
                    // All sideways speed is taken away at once and sidewaysFriction is not read,
                    // where Unity's wheels slip along their friction curve.
                    v = v - t.right * Vector3.Dot(v, t.right);
                    // the tyres' rolling resistance
                    float along = Vector3.Dot(v, t.forward), loss = RollingResistance * -gravity.y * dt;
                    v = v - t.forward * (Math.Abs(along) <= loss ? along : Math.Sign(along) * loss);
                }
                body.velocity = v;
                body.force = Vector3.zero; body.torque = Vector3.zero;
            }

            // triggers
            List<Collider> colliders = Live<Collider>().Where(c => c.enabled && !(c is WheelCollider)).ToList();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                Bounds a = trigger.bounds;
                foreach (Collider other in colliders)
                {
                    if (other == trigger || other.isTrigger && other.attachedRigidbody == null) { continue; }
                    if (trigger.attachedRigidbody == null && other.attachedRigidbody == null) { continue; }
                    if (a.Intersects(other.bounds)) { now.Add(new KeyValuePair<Collider, Collider>(trigger, other)); }
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in now) { Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter"); }
            foreach (KeyValuePair<Collider, Collider> pair in touching) { if (!now.Contains(pair)) { Send(pair, "OnTriggerExit"); } }
            touching = now;
        }

        static void Send(KeyValuePair<Collider, Collider> pair, string message)
        {
            foreach (KeyValuePair<Collider, Collider> to in new[] { pair, new KeyValuePair<Collider, Collider>(pair.Value, pair.Key) })
            {
                if (to.Key.destroyed) { continue; }
                foreach (Component c in to.Key.gameObject.components.ToArray())
                {
                    // Disabled behaviours get no message here, while Unity sends trigger messages
                    // to disabled MonoBehaviours as well.
                    if (c is MonoBehaviour && ((Behaviour)c).enabled && !c.destroyed) { Engine.Call(c, message, new object[] { to.Value }); }
                }
            }
        }
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public bool Intersects(Bounds o) { return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z; }
        internal static Bounds Around(IEnumerable<Vector3> points)
        {
            Bounds b = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue) };
            foreach (Vector3 p in points)
            {
                b.min = new Vector3(Math.Min(b.min.x, p.x), Math.Min(b.min.y, p.y), Math.Min(b.min.z, p.z));
                b.max = new Vector3(Math.Max(b.max.x, p.x), Math.Max(b.max.y, p.y), Math.Max(b.max.z, p.z));
            }
            return b;
        }
    }
}
