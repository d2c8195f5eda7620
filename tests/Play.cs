using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands from a freshly loaded level.</summary>
public abstract class Play
{
    /// <summary>Sets back what outlives a level load, as a new run of the game has it, and loads the level.</summary>
    protected static string Start(int level = 7)
    {
        GUI_OnPause.GLOBEL_MUTE = GUI_OnPause.isMuted = false;
        size_reduce.ZERO_SIZE = false;
        Input.axes.Clear();
        Input.acceleration = Vector3.zero;
        PlayerPrefs.SetInt("HighScore", 0);
        return Program.Run("load " + level);
    }

    protected static string Run(params string[] lines)
    {
        string output = string.Empty;
        foreach (string line in lines)
            output = Program.Run(line);
        return output;
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.Find(g => g.name == name);
    }
}
