// Stand-in for Photon PUN's PhotonNetwork, offline with one client: the network clock follows the frame clock,
// this client is the master client, and it is never in a room.
using System;
using UnityEngine;

public static class PhotonNetwork
{
    // The server's clock in seconds; here the frame clock.
    public static double time { get { return Time.time; } }

    // The only client is the master client.
    public static bool isMasterClient { get { return true; } }

    /// <summary>
    /// Setting this does nothing here, unlike PUN, where false pauses the dispatch of incoming
    /// messages.
    /// </summary>
    public static bool isMessageQueueRunning = true;

    // Returns false: an offline client is never in a room, so there is nothing to leave.
    public static bool LeaveRoom()
    {
        return false;
    }
}
