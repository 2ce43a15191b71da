// Stand-in for Photon PUN's PhotonView, PunRPC, PhotonTargets and Photon.MonoBehaviour, offline with one client.
// An RPC to a target that includes this client runs the [PunRPC] method on the components of the view's
// GameObject; to the others it reaches nobody, as there are none. SerializeView / DeserializeView call the
// components' OnPhotonSerializeView, which PUN does at its send rate when other clients are in the room.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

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
        set { id = value; }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
        {
            return;
        }
        if (target == PhotonTargets.AllViaServer || target == PhotonTargets.AllBufferedViaServer)
        {
            // Comes back from the server: on the next frame.
            Engine.Post(() => ExecuteRpc(methodName, parameters));
            return;
        }
        ExecuteRpc(methodName, parameters);
    }

    // Writes (stream.isWriting) this object's state through its components' OnPhotonSerializeView.
    public void SerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (!stream.isWriting) { throw new InvalidOperationException("SerializeView needs a stream for writing"); }
        CallSerialize(stream, info);
    }

    // Reads (stream.isReading) another client's state into this object through OnPhotonSerializeView.
    public void DeserializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (!stream.isReading) { throw new InvalidOperationException("DeserializeView needs a stream for reading"); }
        CallSerialize(stream, info);
    }

    void CallSerialize(PhotonStream stream, PhotonMessageInfo info)
    {
        foreach (UnityEngine.MonoBehaviour c in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
        {
            MethodInfo m = c.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new Type[] { typeof(PhotonStream), typeof(PhotonMessageInfo) }, null);
            if (m != null) { m.Invoke(c, new object[] { stream, info }); }
        }
    }

    void ExecuteRpc(string methodName, object[] parameters)
    {
        if (parameters == null) { parameters = new object[0]; }
        bool found = false;
        foreach (UnityEngine.MonoBehaviour c in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != methodName || m.GetCustomAttribute<PunRPC>() == null) { continue; }
                object[] args = Arguments(m, parameters);
                if (args == null) { continue; }
                m.Invoke(c, args);
                found = true;
                break;
            }
        }
        if (!found)
        {
            Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with [PunRPC] that takes "
                + parameters.Length + " parameter(s)");
        }
    }

    // The call's arguments for m, with a PhotonMessageInfo appended where m takes one last; null when they do not fit.
    object[] Arguments(MethodInfo m, object[] parameters)
    {
        ParameterInfo[] p = m.GetParameters();
        object[] args = parameters;
        if (p.Length == parameters.Length + 1 && p[p.Length - 1].ParameterType == typeof(PhotonMessageInfo))
        {
            args = new object[p.Length];
            Array.Copy(parameters, args, parameters.Length);
            args[p.Length - 1] = new PhotonMessageInfo(PhotonNetwork.time, this);
        }
        if (p.Length != args.Length) { return null; }
        for (int i = 0; i < p.Length; i++)
        {
            if (args[i] == null ? p[i].ParameterType.IsValueType : !p[i].ParameterType.IsInstanceOfType(args[i])) { return null; }
        }
        return args;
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
