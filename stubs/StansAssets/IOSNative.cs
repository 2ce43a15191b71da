// Stand-in for Stan's Assets iOS Native: ReplayKit (ISN_ReplayKit, ReplayKitVideoShareResult), results and errors
// (ISN_Result, ISN_Error), native pop-ups (IOSNativePopUpManager) and media sharing (IOSSocialManager).
// Nothing is recorded on screen or shared: each call is written down in a public list and does nothing else.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ISN_Error
{
    public ISN_Error(int code, string description)
    {
        Code = code;
        Description = description;
    }

    public int Code { get; private set; }
    public string Description { get; private set; }
}

public class ISN_Result
{
    public bool IsSucceeded { get; private set; }
    public ISN_Error Error { get; private set; }
}

public class ReplayKitVideoShareResult
{
    // The services the video was shared to.
    public string[] Sources { get; private set; }
}

public class ISN_ReplayKit : ISN_Singleton<ISN_ReplayKit>
{
    // What the game asked of ReplayKit, by method name, in order.
    public static readonly List<string> Requests = new List<string>();

    static ISN_ReplayKit()
    {
        Engine.Reset += () => Requests.Clear();
    }

    public static event Action<ISN_Result> ActionRecordStarted;
    public static event Action<ISN_Result> ActionRecordStoped;
    public static event Action<ISN_Error> ActionRecordInterrupted;
    public static event Action<ReplayKitVideoShareResult> ActionShareDialogFinished;
    public static event Action<bool> ActionRecorderDidChangeAvailability;
    public static event Action ActionRecordDiscard;

    public void ShowVideoShareDialog()
    {
        Requests.Add("ShowVideoShareDialog");
    }

    public void DiscardRecording()
    {
        Requests.Add("DiscardRecording");
    }
}

public static class IOSNativePopUpManager
{
    public class Message
    {
        public string title;
        public string message;
    }

    public static readonly List<Message> Shown = new List<Message>();

    static IOSNativePopUpManager()
    {
        Engine.Reset += () => Shown.Clear();
    }

    public static void showMessage(string title, string message)
    {
        Message m = new Message();
        m.title = title;
        m.message = message;
        Shown.Add(m);
        UnityEngine.Debug.Log("message box: " + title + ": " + message);
    }
}

public class IOSSocialManager : ISN_Singleton<IOSSocialManager>
{
    public class Share
    {
        public string text;
        public Texture2D media;
    }

    public static readonly List<Share> Shared = new List<Share>();

    static IOSSocialManager()
    {
        Engine.Reset += () => Shared.Clear();
    }

    public void ShareMedia(string text, Texture2D media)
    {
        Share s = new Share();
        s.text = text;
        s.media = media;
        Shared.Add(s);
    }
}
