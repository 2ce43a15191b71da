// Stand-in for FingerGestures' TBOrbit camera script (outside code): only its static FullScreen flag, which
// ColorPicker sets while the colour picker is open.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TBOrbit : MonoBehaviour
{
    public static bool FullScreen;

    static TBOrbit()
    {
        Engine.Reset += () => FullScreen = false;
    }
}
