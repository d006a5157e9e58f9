// The start: one game run on the console. Type commands, one a line (see README.md).
using System;

public static class Program
{
    public static int Main()
    {
        var host = new Host(Console.Out);
        host.Start(Environment.TickCount);
        Console.WriteLine("Commands: show, click/down/up NAME, drag NAME dx dy, pick NAME i, key KEY, tilt X, wait SECONDS, touch/leave A B, quit");
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
            host.Run(line);
        return 0;
    }
}
