/*
 * Tests the score screens, level 6 for submitting and registering and level 5 for the top ten,
 * against a local ScoreServer. Each test gets its own server on a free loopback port, and
 * WWW_REDIRECT sends every WWW request there while keeping path and query. Dispose closes the
 * server and clears the variable. Results are read from the drawn labels after clicks, typing and
 * a frame or two.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The submit, register and top-ten screens against the score service stand-in.</summary>
public class ScoreServiceTests : Play, IDisposable
{
    readonly HttpListener server;

    public ScoreServiceTests()
    {
        int port = FreePort();
        server = ScoreServer.Start(port);
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "http://127.0.0.1:" + port);
    }

    public void Dispose()
    {
        server.Close();
        Environment.SetEnvironmentVariable("WWW_REDIRECT", null);
    }

    static int FreePort()
    {
        // Binding port 0 lets the system choose an unused port, which is read back and released
        // for the server to take.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static string Drawn()
    {
        // Joining with " | " lets one Contains check that rank, name and score are drawn next to
        // each other and in order.
        return string.Join(" | ", GUI.drawn);
    }

    static void Register(string name, string email, string password)
    {
        // Goes from the submit form to the register form and back, leaving the e-mail and password
        // typed for a later Submit.
        Run("click Create Account", "type Name " + name, "type e-mail " + email, "type Passowrd " + password, "click Register", "click Continue");
    }

    [Fact]
    public void RegisterUser()
    {
        Start(6);
        Run("click Create Account", "type Name Ann", "type e-mail ann@example.org", "click Register");
        Assert.Contains("Fill form properly", GUI.drawn);
        Run("type Passowrd pw1", "click Register");
        Assert.Contains("Registration successful!", GUI.drawn);
        Run("click Continue");
        Assert.Contains("Submit Score", GUI.drawn);
        Assert.DoesNotContain("Register User", GUI.drawn);
    }

    [Fact]
    public void SubmitScore()
    {
        Start(6);
        PlayerPrefs.SetInt("HighScore", 640);
        Run("click Submit");
        Assert.Contains("Please Fill Fields", GUI.drawn);
        Register("Ann", "ann@example.org", "pw1");
        // The two frames give the coroutine that yields the finished WWW time to resume and act on
        // the reply.
        Run("type Passowrd other", "click Submit", "frames 2");
        Assert.Contains("Username or Password incorrect", GUI.drawn);
        Assert.Equal(6, Engine.level);
        Run("type Passowrd pw1", "click Submit", "frames 2");
        Assert.Equal(5, Engine.level);
        Assert.Contains("1 | Ann | 640", Drawn());

        // The same account sending a lower high score is refused, and Cancel then goes to level 0.
        PlayerPrefs.SetInt("HighScore", 90);
        Run("load 6", "type e-mail ann@example.org", "type Passowrd pw1", "click Submit");
        Assert.Contains("User already have a higher score!", GUI.drawn);
        Run("click Cancel");
        Assert.Equal(0, Engine.level);
    }

    [Fact]
    public void TopTenListsRankedScores()
    {
        Start(6);
        PlayerPrefs.SetInt("HighScore", 5);
        Register("Ann", "ann@example.org", "pw1");
        Run("click Submit");
        PlayerPrefs.SetInt("HighScore", 320);
        Run("load 6");
        // The # in the name and password has to pass through URL escaping for the ranking to show
        // "Bob #2".
        Register("Bob #2", "bob@example.org", "pw#2");
        Run("click Submit", "frames 2");
        // Ranks run by score, highest first: Bob's 320 comes above Ann's 5.
        Assert.Contains("1 | Bob #2 | 320 | 2 | Ann | 5", Drawn());
        Assert.Contains("My Best Score | 320", Drawn());

        // A freshly probed port with no server behind it makes the request fail, so the list shows
        // the error and no rank.
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "http://127.0.0.1:" + FreePort());
        Run("load 5", "frames 1");
        Assert.Contains("Network Error!", GUI.drawn);
        Assert.DoesNotContain("1", GUI.drawn);
    }
}
