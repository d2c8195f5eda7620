// Stand-in for the game's score web service (a game's server, not here): answers the three paths
// the scripts call, whatever the host, on 127.0.0.1, keeping users and scores in memory. Its
// answers are JSON strings with their quotes, as the scripts compare them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class ScoreServer
{
    class User
    {
        public string Name;

        public string Password;

        public int? Score;
    }

    /// <summary>The port is the first argument, 5080 when none is given.</summary>
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        Start(port);
        Console.WriteLine("score service on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        Dictionary<string, User> users = new Dictionary<string, User>();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request, users));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static string Answer(HttpListenerRequest request, Dictionary<string, User> users)
    {
        string path = request.Url.AbsolutePath;
        string email = request.QueryString["email"] ?? string.Empty;
        string password = request.QueryString["password"];
        if (path.EndsWith("/registeruser"))
        {
            users[email] = new User { Name = request.QueryString["name"], Password = password };
            return "\"Registrationsuccess\"";
        }
        if (path.EndsWith("/submittornadoScore"))
        {
            int score = int.Parse(request.QueryString["score"] ?? "0");
            if (!users.TryGetValue(email, out User user) || user.Password != password)
                return "\"loginFailed\"";
            if (user.Score > score)
                return "\"HigherScore\"";
            string answer = user.Score == null ? "\"success\"" : "\"updated\"";
            user.Score = score;
            return answer;
        }
        if (path.EndsWith("/toptentornadoscores"))
        {
            var best = users.Values.Where(u => u.Score != null).OrderByDescending(u => u.Score).Take(10);
            return JsonSerializer.Serialize(best.Select(u => new { Name = u.Name, score = u.Score }));
        }
        return "\"unknown\"";
    }
}
