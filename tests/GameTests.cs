/*
 * Runs the program through Program.Build and Program.Command and checks what the seed pad, walls,
 * sequencer keys, platforms, sound players and waves print or where they move. Each test starts
 * with Build, which resets the engine's static lists, so no test sees another's scene. Play also
 * types a seed and waits past the pad's two seconds. Output swaps Console.Out around one action,
 * and Run feeds it a list of commands in order. State is read back from the printed "look" lines
 * or from objects found by name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the start joins it: its scene, its commands, its frames.</summary>
public class GameTests {

    /// <summary>Returns what the action prints.</summary>
    static string Output(Action action) {
        // Keep the real writer so that it can be put back even if the action throws; otherwise
        // later tests would print into a StringWriter nobody reads.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        }
        finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Runs the start's commands and returns what they print.</summary>
    static string Run(params string[] commands) {
        // Each command advances its own frames, and the outputs of all of them are joined in
        // order.
        return Output(() => Array.ForEach(commands, Program.Command));
    }

    static readonly string[] Seed12345 = { "click 1", "click 2", "click 3", "click 4", "click 5" };

    /// <summary>A new scene with the seed typed in and the pad's two seconds passed.</summary>
    static void Play(params string[] clicks) {
        Program.Build();
        Run(clicks);
        // 2.1 seconds at 1/64 s a frame rounds 134.4 to 134 frames, which is 2.094 s.
        Run("wait 2.1");
    }

    // The seed pad.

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
    public void SeedPadIgnoresLaterClicksAndKeepsTheFullTwoSeconds() {
        Program.Build();
        Run(Seed12345);

        Assert.Equal("", Run("click 9"));
        Assert.Equal(12345, GameObject.Find("GameLogic").GetComponent<GameLogicScript>().userSeed);

        // 1.9 s rounds 121.6 to 122 frames and 0.2 s rounds 12.8 to 13, so the two waits straddle
        // the two-second mark.
        string early = Run("wait 1.9", "look");
        Assert.Contains("pad: 1 2 3 4 5", early);
        Assert.Contains("controller off", early);
        Assert.Contains("cursor shown", early);
        Assert.DoesNotContain("pad:", Run("wait 0.2", "look"));
    }

    // The room.

    [Fact]
    public void KeyXLogsTheWallPicksThatTheRoomShows() {
        Play(Seed12345);

        // Captures only the material index of the four walls, which key x is expected to log in
        // the same order, joined by commas.
        string[] shown = Regex.Matches(Run("look"), @"wall0[1-4]: wall0[1-4]-m(\d+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(4, shown.Length);
        Assert.Equal("Walls: " + string.Join(",", shown), Run("key x").Trim());
    }

    [Fact]
    public void RoomPicksFromEachBankTheSameForTheSameSeedOnly() {
        string[] Room(params string[] clicks) {
            Play(clicks);
            // Materials are named for their own object, so each pick must come from its own bank.
            return Regex.Matches(Run("look"), @"(\w+): \1-m\d+").Select(m => m.Value).ToArray();
        }

        string[] room = Room(Seed12345);
        Assert.Equal(12, room.Length);
        Assert.Equal(room, Room(Seed12345));
        // The reversed digits make a different seed, so at least one pick is expected to differ.
        Assert.NotEqual(room, Room("click 5", "click 4", "click 3", "click 2", "click 1"));
    }

    // The sequencer keys.

    [Fact]
    public void SequencerKeyPlaysItsClipEveryFiveSecondsUntilSwitchedOff() {
        Play(Seed12345);

        // Key 3 is expected to print "rc:N" first, and N is the clip number in the sound03 line
        // checked below.
        int clip = int.Parse(Regex.Match(Run("key 3"), @"^rc:(\d+)").Groups[1].Value);
        Assert.DoesNotContain("plays", Run("wait 4.9"));
        // 314 frames (4.906 s) then 13 more (5.109 s) put the first play between those two times.
        Assert.Equal("sound03 plays snd" + clip.ToString("00"), Run("wait 0.2").Trim());
        Assert.Single(Regex.Matches(Run("wait 5"), "sound03 plays"));

        Run("key 3");
        Assert.DoesNotContain("plays", Run("wait 10"));

        // Seed 11111 gives slot 5 the lowest pick, which must still be a clip of its own.
        Play("click 1", "click 1", "click 1", "click 1", "click 1");
        Assert.Equal("rc:1", Run("key 5").Trim());
        Assert.Equal("sound05 plays snd01", Run("wait 5.1").Trim());
    }

    [Fact]
    public void SequencerClipComesFromTheSeedWhateverTheOrderOfFirstSwitches() {
        Play(Seed12345);
        string[] forward = Run("key 1", "key 2").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Play(Seed12345);
        string[] backward = Run("key 2", "key 1").Split('\n', StringSplitOptions.RemoveEmptyEntries);

        Assert.NotEqual(forward[0], forward[1]);
        // Reversed so that key 1's line comes first; equality means each slot's clip does not
        // depend on which slot was switched first.
        Assert.Equal(forward, backward.Reverse());
    }

    // The platforms.

    [Fact]
    public void SteppingOnAPlatformSwitchesItsSlot() {
        Play(Seed12345);

        Assert.Matches(@"^rc:\d+$", Run("enter cyl02").Trim());
        Assert.Contains("sound02 plays", Run("exit cyl02", "wait 5"));
    }

    [Fact]
    public void PlatformSwitchTakesOnlyTheFirstEnterUntilAnExit() {
        Play(Seed12345);
        Run("enter cyl02");

        Assert.Equal("", Run("enter cyl02", "enter cyl03"));
        Assert.Contains("sound02 plays", Run("wait 5"));

        Run("exit cyl02");
        // wall01 has a Collider too, so it becomes the held object, and cyl03 is ignored until
        // wall01 exits.
        Assert.Equal("", Run("enter wall01", "enter cyl03"));
        Assert.Matches(@"^rc:\d+$", Run("exit wall01", "enter cyl03").Trim());
    }

    // The sound players.

    [Fact]
    public void SoundPlayerPlaysTheIdsClipReplaysOnOtherIdsAndStops() {
        Program.Build();
        AudioPlayer player = GameObject.Find("sound01").GetComponent<AudioPlayer>();

        for (int id = 1; id <= 25; id++)
            Assert.Equal("sound01 plays snd" + id.ToString("00"), Output(() => player.PlaySound(id)).Trim());

        // Ids 0 and 26 fall outside 1 to 25, and the clip that played last is expected again.
        Assert.Equal("sound01 plays snd25", Output(() => player.PlaySound(0)).Trim());
        Assert.Equal("sound01 plays snd25", Output(() => player.PlaySound(26)).Trim());
        Assert.Equal("sound01 stops", Output(player.StopPlaying).Trim());
    }

    // The waves.

    [Fact]
    public void PlatformBobsUpByItsHeightOverItsTimeAndBack() {
        Program.Build();
        GameObject platform = GameObject.Find("cyl04");
        WaveScript wave = platform.GetComponent<WaveScript>();
        float start = platform.transform.position.y;
        // The invariant culture writes the time with a dot, as Command parses it.
        string waitTime = "wait " + wave.time.ToString(CultureInfo.InvariantCulture);

        Run(waitTime);
        // With the iTween easing, leg 1 gives (1 - cos π) / 2 = 1, the full height, and leg 2
        // gives part 0, back at the start; 0.01 allows for float sums.
        Assert.Equal(start + wave.height, platform.transform.position.y, 0.01f);
        Run(waitTime);
        Assert.Equal(start, platform.transform.position.y, 0.01f);
    }
}
