// Stand-in for Unity standard assets' WheelEffects (namespace UnityStandardAssets.Vehicles.Car): tyre smoke and
// skid trail of a wheel, as Vehicle calls them. State only: whether the wheel is skidding and how many smoke
// puffs it gave.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class WheelEffects : MonoBehaviour
    {
        public bool skidding { get; private set; }
        public int smokeEmitted { get; private set; }

        public void EmitTyreSmoke()
        {
            smokeEmitted++;
            skidding = true;
        }

        public void EndSkidTrail()
        {
            skidding = false;
        }
    }
}
