// Stand-in for Photon PUN's PhotonStream and PhotonMessageInfo: a real stream backed by a list. One side writes
// (SendNext, Serialize), ToArray hands the values over, a stream made from them for reading returns them in order
// (ReceiveNext, Serialize), as two clients connected by Photon would exchange them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhotonStream
{
    readonly bool write;
    readonly List<object> data;
    int currentItem;

    // write true: an empty stream to write; write false: a stream reading incomingData.
    public PhotonStream(bool write, object[] incomingData)
    {
        this.write = write;
        data = incomingData == null ? new List<object>() : new List<object>(incomingData);
    }

    public bool isWriting { get { return write; } }

    public void SendNext(object obj)
    {
        // PUN logs an error and ignores a send or receive in the wrong direction; this stub throws
        // instead.
        if (!write) { throw new InvalidOperationException("PhotonStream: cannot send on a stream that is reading"); }
        data.Add(obj);
    }

    public object ReceiveNext()
    {
        if (write) { throw new InvalidOperationException("PhotonStream: cannot receive from a stream that is writing"); }
        if (currentItem >= data.Count)
        {
            throw new InvalidOperationException("PhotonStream: read past the end (" + data.Count + " items)");
        }
        return data[currentItem++];
    }

    public object[] ToArray()
    {
        return data.ToArray();
    }

    public void Serialize(ref Vector3 obj)
    {
        if (write) { SendNext(obj); }
        else { obj = (Vector3)ReceiveNext(); }
    }

    public void Serialize(ref Quaternion obj)
    {
        if (write) { SendNext(obj); }
        else { obj = (Quaternion)ReceiveNext(); }
    }
}

// What PUN passes with each update; the game reads nothing from it.
public struct PhotonMessageInfo
{
}
