// Stand-in for Unity's physics: Rigidbody, colliders (BoxCollider, WheelCollider with the fields the game sets),
// Physics.Raycast and trigger messages. State for now; the step is run by Engine.PhysicsStep.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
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
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddForceAtPosition(Vector3 f, Vector3 position) { AddForceAtPosition(f, position, ForceMode.Force); }
        public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode)
        {
            AddForce(f, mode);
            torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), f);
        }
        public void AddTorque(Vector3 t) { torque += t; }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { Transform t = transform; while (t != null) { Rigidbody r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) { return r; } t = t.parent; } return null; } }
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

    public struct JointSpring { public float spring, damper, targetPosition; }

    public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }

    public struct WheelHit { public Vector3 point, normal, forwardDir, sidewaysDir; public float force, forwardSlip, sidewaysSlip; public Collider collider; }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;
        public float mass = 20f;
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public bool isGrounded;
        internal WheelHit hit;
        public bool GetGroundHit(out WheelHit h) { h = hit; return isGrounded; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit h; return Raycast(origin, direction, out h, maxDistance);
        }
    }
}
