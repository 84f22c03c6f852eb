/*
 * Runs the example program's Main through reflection, with console input replaced by the given
 * commands and console output captured, and compares the exact text a user would see. Start swaps
 * Console.In and Console.Out and restores both in a finally block, so a run that throws still
 * leaves the real console in place for later tests. Carriage returns are removed so the expected
 * strings can use \n alone.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The start (example/) run on typed commands, as a user would.</summary>
public class StartTests : SceneTest
{
    /// <summary>What the start prints for those commands, one a line.</summary>
    static string Start(params string[] commands)
    {
        var (input, output) = (Console.In, Console.Out);
        var printed = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(printed);
        try
        {
            // Main is found as a non-public static method and invoked with no arguments.
            Assembly.Load("Example").GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        return printed.ToString().Replace("\r", "");
    }

    [Fact]
    public void CallEndScene_BeforeEveryFrameUntilLevel0Loads()
    {
        var printed = Start("add Fade FadeScreen", "call Fade Nothing", "wait 5", "call Fade EndScene 4", "print Fade");
        // An unknown method prints one line and the run carries on; once level 0 has loaded, the
        // Fade object is gone and print reports it as unknown.
        Assert.Equal("unknown method: Fade Nothing\n[3.98] Fade GUITexture off\n[5.00] Fade GUITexture on\n[7.96] load 0\n"
            + "unknown object: Fade\n", printed);
    }

    [Fact]
    public void Off_ComponentStartsAsTheSceneHoldsIt()
    {
        var printed = Start("add Note WorldNote GUINote=Note1Screen", "off Note1Screen GUITexture", "press e", "off Note Transform");
        // Pressing e prints nothing, and switching off a Transform is refused as an unknown
        // component.
        Assert.Equal("[0.00] Note1Screen GUITexture off\nunknown component: Note Transform\n", printed);
    }

    [Fact]
    public void AWordWhereANumberBelongs_PrintsOneLineAndTheRunGoesOn()
    {
        var printed = Start("wait x", "axis Mouse X", "move Ship 1 y 3", "add Ship MoveAround MoveSpeed=fast", "spawn Ship Player 1 2 3",
            "wait 0.02", "print Ship");
        // Each command with a word where a number belongs prints one "unknown" line and is
        // skipped, yet the ship still spawns at (1, 2, 3) and prints after 0.02 s.
        Assert.Equal("unknown command: wait x\nunknown command: axis Mouse X\nunknown command: move Ship 1 y 3\n"
            + "unknown field: MoveSpeed=fast\nShip shown at (1.00, 2.00, 3.00) facing (0.00, 0.00, 1.00)\n", printed);
    }
}
