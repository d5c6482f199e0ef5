/*
 * Runs the console program end to end. Run points standard input at a script of commands, captures
 * everything written to the console, and calls Program.Main with the scene name. Each theory row
 * gives a scene, commands joined by newlines, and text that must appear in the output, and the
 * constants are command sequences the rows concatenate. Console redirection is process-wide, which
 * works because xUnit runs the tests of one class one after another.
 */
using System;
using System.IO;
using Xunit;

public class Tests
{
    /// <summary>
    /// Holds Fire1 from looking at Soup1 until looking at Microwave.
    /// </summary>
    const string soup1In = "look Soup1\npress Fire1\nlook Microwave\nrelease Fire1\n";
    /// <summary>
    /// Presses Fire1 on OpenButton, moves both soups over the way soup1In moves Soup1, then presses
    /// OpenButton again.
    /// </summary>
    const string soupsIn = "look OpenButton\npress Fire1\n" + soup1In + "look Soup2\npress Fire1\nlook Microwave\nrelease Fire1\nlook OpenButton\npress Fire1\n";
    /// <summary>
    /// Three Fire1 presses on BigWheel, two on LittleWheel, then one on SendButton.
    /// </summary>
    const string send320 = "look BigWheel\npress Fire1\npress Fire1\npress Fire1\nlook LittleWheel\npress Fire1\npress Fire1\nlook SendButton\npress Fire1\n";

    /// <summary>
    /// Main returns once the string reader is exhausted, so the returned text is the whole run's
    /// output.
    /// </summary>
    static string Run(string scene, string actions)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(actions));
        Program.Main(new[] { scene });
        return output.ToString();
    }

    [Theory]
    [InlineData("Menu", "button Play", "scene Main loaded")]
    [InlineData("Menu", "button Quit", "quit")]
    [InlineData("Menu", "press Fire1", "scene Main loaded")]
    [InlineData("Menu", "look Exit\npress Fire1", "quit")]
    [InlineData("Main", "look OpenButton\npress Fire1\npress Fire1", "sound openDoor\nMicrowaveBody trigger Button\nsound openDoor\nMicrowaveBody trigger Door")]
    [InlineData("Main", "look BigWheel\npress Fire1\nwhere BigWheel\nlook LittleWheel\npress Fire1\npress Fire2\nwhere LittleWheel", "TimerText: 100\nBigWheel at (1.5, 0.2, 2) turned (0, 0, 37)\nTimerText: 110\nTimerText: 100\nLittleWheel at (1.5, -0.2, 2) turned (0, 0, 0)")]
    [InlineData("Main", "look Soup1\npress Fire1\nlook OpenButton\npress Fire1\nwhere Soup1\nrelease Fire1\nlook Fridge\nwhere Soup1", "TimerText: 0\nSoup1 at (1.17, 0.47, 1.56) turned (0, 0, 0)\nSoup1 at (1.17, 0.47, 1.56)")]
    [InlineData("Main", soup1In + "look Pie1\npress Fire1\nlook Microwave\nlook Fridge\nrelease Fire1\nlook Soup2\npress Fire1\nlook Microwave\nrelease Fire1\n" + send320, "Money made")]
    [InlineData("Main", soupsIn + "look Pie1\npress Fire1\nlook Microwave\nrelease Fire1\n" + send320 + "wait 2\nwhere Pie1", "Soup1 destroyed\nSoup2 destroyed\nPie1 at (0, 0, 2)")]
    [InlineData("Main", soupsIn + send320 + "wait 1.9\nwhere Soup1\nwait 0.1", "sound selection\nsound itemSent\nMoney made at (0, 1, 2)\nTimerText: 0\nSoup1 at (0, 0, 2) turned (0, 0, 0)\nSoup1 destroyed\nSoup2 destroyed")]
    [InlineData("Main", "look FridgeDoor\npress Fire1", "Fridge trigger Open")]
    [InlineData("Main", "look Soup1\npress Fire1\nlook Bin\nrelease Fire1\nwhere Soup1", "Soup1 at (-1.5, 0, 3)")]
    [InlineData("Main", soupsIn + "look OpenButton\npress Fire1\n" + send320, "sound selection\nTimerText: 0")]
    [InlineData("Main", soupsIn + "look BigWheel\npress Fire1\nlook SendButton\npress Fire1", "TimerText: 100\nsound selection\nTimerText: 0")]
    [InlineData("Main", soup1In + "look Pie1\npress Fire1\nlook Microwave\nrelease Fire1\n" + send320, "TimerText: 320\nsound selection\nTimerText: 0")]
    [InlineData("Main", "look OpenButton\npress Fire2\nlook SendButton\npress Fire2\nlook Soup1\npress Fire2\nlook Fridge\nwhere Soup1", "TimerText: 0\nSoup1 at (-1.5, 0, 3)")]
    [InlineData("Anim", "press Fire1", "Fridge trigger Open")]
    [InlineData("Anim", "press Fire1", "Microwave trigger Button")]
    [InlineData("Anim", "press Fire2", "Microwave trigger Door")]
    [InlineData("Anim", "press Fire1\nwhere Dial", "Dial at (0, 0, 2) turned (0, 0, 37)")]
    public void JobShowsItsResult(string scene, string actions, string shown)
    {
        // This is a substring check, so the expected lines must appear together and in order, and
        // any other output is ignored.
        Assert.Contains(shown, Run(scene, actions));
    }
}
