using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the start joins it: its scene, its commands, its frames.</summary>
public class GameTests {

    /// <summary>Runs the start's commands and returns what they print.</summary>
    static string Run(params string[] commands) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            foreach (string command in commands)
                Program.Command(command);
        }
        finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static readonly string[] Seed12345 = { "click 1", "click 2", "click 3", "click 4", "click 5" };

    [Fact]
    public void SeedPadTakesFiveDigitsThenHandsOverAfterTwoSeconds() {
        Program.Build();

        string typed = Run(Seed12345);
        Assert.Equal("12345", typed.Trim());
        Assert.Contains("pad: 1 2 3 4 5", Run("look"));

        string played = Run("wait 2.1", "look");
        Assert.DoesNotContain("pad:", played);
        Assert.Contains("controller on", played);
        Assert.Contains("cursor hidden", played);
    }

    [Fact]
    public void KeyXLogsTheWallPicksThatTheRoomShows() {
        Program.Build();
        Run(Seed12345);

        string[] shown = Regex.Matches(Run("look"), @"wall0[1-4]: wall0[1-4]-m(\d+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(4, shown.Length);
        Assert.Equal("Walls: " + string.Join(",", shown), Run("key x").Trim());
    }
}
