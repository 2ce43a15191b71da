// Stand-in for Stan's Assets Android Native AndroidSocialGate: the share intent is not started; each call is
// written down in a public list and does nothing else.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidSocialGate
{
    public class ShareIntent
    {
        public string caption;
        public string message;
        public Texture2D texture;
        public string packageNamePattern;
    }

    public static readonly List<ShareIntent> Shared = new List<ShareIntent>();

    static AndroidSocialGate()
    {
        Engine.Reset += () => Shared.Clear();
    }

    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
    {
        ShareIntent s = new ShareIntent();
        s.caption = caption;
        s.message = message;
        s.texture = texture;
        s.packageNamePattern = packageNamePattern;
        Shared.Add(s);
    }
}
