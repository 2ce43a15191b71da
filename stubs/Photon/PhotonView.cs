// Stand-in for Photon PUN's PhotonView, PunRPC, PhotonTargets and Photon.MonoBehaviour, offline with one client.
// An RPC to all runs the [PunRPC] method on the components of the view's GameObject; to the others it reaches
// nobody, as there are none.
using System;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets { Others, OthersBuffered }

public class PhotonView : UnityEngine.MonoBehaviour
{
    // View ids as PUN hands them to player 1: 1001, 1002, ...
    static int lastViewId = 1000;

    static PhotonView()
    {
        Engine.Reset += () => lastViewId = 1000;
    }

    int id;

    // True for what this client created; a test sets it false for another client's copy.
    public bool isMine = true;

    // The data passed to PhotonNetwork.Instantiate for this object.
    public object[] instantiationData;

    public int viewID
    {
        get
        {
            if (id == 0) { id = ++lastViewId; }
            return id;
        }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
        {
            return;
        }
        if (parameters == null) { parameters = new object[0]; }
        foreach (UnityEngine.MonoBehaviour c in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name == methodName && m.GetCustomAttribute<PunRPC>() != null && Fits(m, parameters))
                {
                    m.Invoke(c, parameters);
                    return;
                }
            }
        }
        Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with [PunRPC] that takes "
            + parameters.Length + " parameter(s)");
    }

    static bool Fits(MethodInfo m, object[] parameters)
    {
        ParameterInfo[] p = m.GetParameters();
        if (p.Length != parameters.Length) { return false; }
        for (int i = 0; i < p.Length; i++)
        {
            if (parameters[i] == null ? p[i].ParameterType.IsValueType : !p[i].ParameterType.IsInstanceOfType(parameters[i])) { return false; }
        }
        return true;
    }
}

namespace Photon
{
    // PUN's base class for scripts on networked objects.
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }
}
