// Plain stand-in for the game's account server, which the menu's WWW posts to for register and
// login (fields myform_hash, myform_nick, myform_pass). It listens on localhost and remembers who
// registered for the lifetime of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class AccountServer
{
    private static readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
    private static HttpListener listener;

    /// <summary>Starts listening on baseUrl (e.g. http://localhost:8123/); does nothing if already running.</summary>
    public static void Start(string baseUrl)
    {
        lock (passwords)
        {
            if (listener != null)
                return;
            listener = new HttpListener();
            listener.Prefixes.Add(baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/");
            listener.Start();
            HttpListener current = listener;
            Thread thread = new Thread(() => Serve(current));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    public static void Stop()
    {
        lock (passwords)
        {
            if (listener == null)
                return;
            listener.Close();
            listener = null;
        }
    }

    private static void Serve(HttpListener current)
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = current.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Handle(context);
            }
            catch (Exception)
            {
                // A broken request or a client gone away ends only that request.
                context.Response.Abort();
            }
        }
    }

    private static void Handle(HttpListenerContext context)
    {
        string body;
        using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            body = reader.ReadToEnd();
        Dictionary<string, string> form = ParseForm(context.Request.ContentType, body);
        string answer = Answer(context.Request.Url.AbsolutePath, Field(form, "myform_nick"), Field(form, "myform_pass"));
        byte[] bytes = Encoding.UTF8.GetBytes(answer);
        context.Response.ContentType = "text/plain; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    private static string Answer(string path, string nick, string pass)
    {
        lock (passwords)
        {
            if (path.IndexOf("register", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (nick == string.Empty)
                    return "ERROR - EMPTY NICK";
                if (passwords.ContainsKey(nick))
                    return "ERROR - NICK ALREADY TAKEN";
                passwords[nick] = pass;
                return "REGISTER SUCCESS";
            }
            string known;
            if (!passwords.TryGetValue(nick, out known))
                return "ERROR - UNKNOWN NICK";
            return known == pass ? "LOGIN SUCCESS - PASSWORD CORRECT" : "ERROR - WRONG PASSWORD";
        }
    }

    private static string Field(Dictionary<string, string> form, string name)
    {
        string value;
        return form.TryGetValue(name, out value) ? value : string.Empty;
    }

    /// <summary>Reads fields from an application/x-www-form-urlencoded or multipart/form-data body.</summary>
    private static Dictionary<string, string> ParseForm(string contentType, string body)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        contentType = contentType ?? string.Empty;
        int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
        if (contentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && b >= 0)
        {
            string boundary = "--" + contentType.Substring(b + 9).Split(';')[0].Trim().Trim('"');
            foreach (string part in body.Split(boundary))
            {
                int split = part.IndexOf("\r\n\r\n");
                if (split < 0)
                    continue;
                string headers = part.Substring(0, split);
                int n = headers.IndexOf(" name=", StringComparison.OrdinalIgnoreCase);
                if (n < 0)
                    continue;
                string name = headers.Substring(n + 6).Split(';', '\r')[0].Trim().Trim('"');
                string value = part.Substring(split + 4);
                if (value.EndsWith("\r\n"))
                    value = value.Substring(0, value.Length - 2);
                form[name] = value;
            }
            return form;
        }
        foreach (string pair in body.Split('&'))
        {
            if (pair == string.Empty)
                continue;
            int eq = pair.IndexOf('=');
            string name = eq < 0 ? pair : pair.Substring(0, eq);
            string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
            form[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
        }
        return form;
    }
}
