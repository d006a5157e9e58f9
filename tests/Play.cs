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
