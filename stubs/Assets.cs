// Stand-ins for the outside assets the game uses (not served by any registry): iTween (a real
// linear value tween), UFacebook (a plain sign-in service stand-in), ClipboardHelper,
// DebugConsole, HeadLookController, ExecutionOrderController, FlyingAI, MegaMorphAnimator and the
// image effects Tonemapping, GlowEffect, MotionBlur, GrayscaleEffect (fields only, no rendering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Stand-in for iTween: ValueTo tweens a number linearly and reports through SendMessage.</summary>
public class iTween
{
    public enum EaseType
    {
        linear
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Tweens from "from" to "to" over "time" seconds (default 1), sending "onupdate" with the
    /// value (a double) each frame and, at the end, "oncomplete" with "oncompleteparams".
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTweenRunner runner = target.AddComponent<iTweenRunner>();
        runner.from = Convert.ToDouble(args["from"]);
        runner.to = Convert.ToDouble(args["to"]);
        runner.time = args.ContainsKey("time") ? Convert.ToDouble(args["time"]) : 1.0;
        runner.onupdate = args["onupdate"] as string;
        runner.oncomplete = args["oncomplete"] as string;
        runner.oncompleteparams = args["oncompleteparams"];
    }

    /// <summary>The hidden component that runs one tween on its game object.</summary>
    public class iTweenRunner : MonoBehaviour
    {
        public double from;
        public double to;
        public double time;
        public double elapsed;
        public string onupdate;
        public string oncomplete;
        public object oncompleteparams;
        private bool done;

        public void Update()
        {
            if (done)
                return;
            elapsed += Time.deltaTime;
            double t = time <= 0 ? 1.0 : Math.Min(elapsed / time, 1.0);
            if (onupdate != null)
                gameObject.SendMessage(onupdate, from + (to - from) * t, SendMessageOptions.DontRequireReceiver);
            if (t < 1.0)
                return;
            done = true;
            if (oncomplete != null)
                gameObject.SendMessage(oncomplete, oncompleteparams, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(this);
        }
    }
}

/// <summary>
/// Plain stand-in for the UFacebook sign-in service: users are registered here by token (Register),
/// and the calls answer from what was registered.
/// </summary>
public static class UFacebook
{
    private class User
    {
        public string id;
        public string name;
        public List<string> posts = new List<string>();
    }

    private static readonly Dictionary<string, User> users = new Dictionary<string, User>();

    public static string MagicToken;

    /// <summary>Registers (or replaces) the user signed in by token.</summary>
    public static void Register(string token, string id, string name)
    {
        users[token] = new User { id = id, name = name };
    }

    /// <summary>"id" or "name" of the current token's user ("me" or its id); null otherwise.</summary>
    public static string GetUserProperty(string who, string prop)
    {
        User user = Find(who);
        if (user == null)
            return null;
        if (prop == "id")
            return user.id;
        if (prop == "name")
            return user.name;
        return null;
    }

    /// <summary>Writes the user's picture as a PNG and returns its file:// address; null if unknown.</summary>
    public static string GetPicture(string who)
    {
        User user = Find(who);
        if (user == null)
            return null;
        // A 1x1 opaque grey picture.
        Texture2D picture = new Texture2D(1, 1);
        picture.SetPixel(0, 0, new Color(128 / 255f, 128 / 255f, 128 / 255f, 1));
        string path = Path.Combine(Path.GetTempPath(), "ufacebook_" + user.id + ".png");
        File.WriteAllBytes(path, picture.EncodeToPNG());
        return "file://" + path;
    }

    /// <summary>The current user's album id, or null if the token is unknown.</summary>
    public static string createAlbum()
    {
        User user = Find("me");
        if (user == null)
            return null;
        return user.id + "_album";
    }

    /// <summary>
    /// Posts the picture at folder/title; returns the new post id, or null if the file or user is
    /// missing. A relative folder is taken from the game's folder (the one holding the data folder),
    /// as the game's working directory is.
    /// </summary>
    public static string PostImage(string folder, string title, string remark)
    {
        User user = Find("me");
        if (user == null || !File.Exists(Path.Combine(Path.GetDirectoryName(Application.dataPath), folder, title)))
            return null;
        user.posts.Add(title);
        return user.id + "_" + user.posts.Count;
    }

    private static User Find(string who)
    {
        User user;
        if (MagicToken == null || !users.TryGetValue(MagicToken, out user))
            return null;
        return who == "me" || who == user.id ? user : null;
    }
}

/// <summary>Stand-in for the clipboard plugin: a settable value.</summary>
public static class ClipboardHelper
{
    private static string value = string.Empty;

    public static string clipBoard
    {
        get { return value; }
        set { ClipboardHelper.value = value; }
    }
}

/// <summary>Stand-in for the DebugConsole asset: prints to the console.</summary>
public static class DebugConsole
{
    public static void Log(string message)
    {
        Console.WriteLine(message);
    }
}

/// <summary>Stand-in for the head-look asset: fields only.</summary>
public class HeadLookController : MonoBehaviour
{
    public float maxBendingAngleX;
}

/// <summary>Stand-in for the execution-order asset: enabled flag only.</summary>
public class ExecutionOrderController : Behaviour
{
}

/// <summary>Stand-in for the flying-creature AI asset: fields only.</summary>
public class FlyingAI : MonoBehaviour
{
    public bool canFly;
}

/// <summary>Stand-in for MegaFiers' morph animator: records the clip played.</summary>
public class MegaMorphAnimator : MonoBehaviour
{
    public string playingClip;

    public void PlayClip(string name)
    {
        playingClip = name;
    }
}

/// <summary>Stand-in for the Tonemapping image effect: fields only.</summary>
public class Tonemapping : MonoBehaviour
{
    public float exposureAdjustment;
}

/// <summary>Stand-in for the Glow image effect: fields only.</summary>
public class GlowEffect : MonoBehaviour
{
    public float glowIntensity;
    public Color glowTint;
}

/// <summary>Stand-in for the Motion Blur image effect: fields only.</summary>
public class MotionBlur : MonoBehaviour
{
    public float blurAmount;
}

/// <summary>Stand-in for the Grayscale image effect: fields only.</summary>
public class GrayscaleEffect : MonoBehaviour
{
    public float effectAmount;
}
