using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game through the example's host; Do types commands and returns what they printed.</summary>
public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Host Host;

    public Play(params string[] commands)
    {
        System.Console.SetOut(output);
        Host = new Host(output);
        Host.Start(1);
        Assert.DoesNotContain("Error", output.ToString());
        Do(commands);
    }

    public string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var c in commands) Host.Run(c);
        Assert.DoesNotContain("Error", output.ToString());
        return output.ToString();
    }

    public string Screen => Do("show");

    public static Player Player => PlayerManager.Instance.player;
}

public static class Race
{
    /// <summary>From the garage to career map i (opened first), racing.</summary>
    public static Play Career(int map, params string[] commands)
    {
        var play = new Play();
        MapManager.Instance.mapList[map].Locked = false;
        play.Do("click btnNext", "click btnNext", "click " + map, "click btnPlay", "wait 0.1");
        play.Do(commands);
        return play;
    }

    /// <summary>From the garage to a race in ENDLESS, TIMETRIAL or FREERIDE on the one-way road.</summary>
    public static Play Mode(string mode, params string[] commands)
    {
        var play = new Play();
        Play.Player.TimeOneWayLocked = false;
        play.Do("click btnNext", "click btn" + mode, "click btnOneWay", "click btnNext", "click btnPlay", "wait 0.1");
        play.Do(commands);
        return play;
    }
}
