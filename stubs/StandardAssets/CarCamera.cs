// Stand-in for the car's camera script CarCamera (outside code, not in the game's sources): a component that
// Vehicle and ThirdPersonNetwork enable and disable, and whose static ShiftUp DriverInput sets on a shift.
// State only: nothing renders.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public static bool ShiftUp;

    static CarCamera()
    {
        Engine.Reset += () => ShiftUp = false;
    }
}
