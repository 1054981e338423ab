/*
 * Each test feeds Program.Main a command script through standard input and reads its report lines.
 * "click Play" goes first, so the first line reports the freshly built level. Main returns when
 * input ends or Quit is clicked.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class GameTests
{
    private static string[] Play(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader("click Play\n" + commands));
        Console.SetOut(output);
        Program.Main();
        // One line per command, including the leading click.
        return output.ToString().Trim().Split('\n');
    }

    [Fact]
    public void MenuButtons()
    {
        string[] lines = Play("click MainMenu\nW 30\nclick MainMenu\nclick Quit\nclick Play\n");
        Assert.Equal(new[] { "player", "player", "player", "menu", "menu" }, lines.Select(l => l.Split(' ')[0]));
    }

    [Fact]
    public void Walk()
    {
        string[] lines = Play("W 10\nS 5\nA 10\nD 5\nX 5\n");
        // Word 4 of each line after the first is the direction: 1 to 4 for W, S, A, D and 0 for an
        // unheld key.
        Assert.Equal("1 2 3 4 0", string.Join(" ", lines[1..].Select(l => l.Split(' ')[4])));
        Assert.StartsWith("player (69.4, -19.4)", lines[5]);
    }

    [Fact]
    public void CoinsCountOnce()
    {
        string[] lines = Play("D 20\nD 20\nA 40\n");
        Assert.Contains("coins 1/1", lines[1]);
        Assert.Contains("coins 2/2", lines[3]);
    }

    [Fact]
    public void BoulderHidesOnlyBoxes()
    {
        Assert.Contains("(70, -21.2) direction 0 coins 0/0 boulder x 82.91 boxes 0 Blocker True Boulder True", Play("S 10\n- 200\n")[2]);
    }

    [Fact]
    public void CaughtResetsTheLevel()
    {
        string[] lines = Play("S 35\n- 40\n- 20\n");
        Assert.Contains("boulder x 67.52 boxes 7", lines[2]);
        // The player back at its start point shows the level was rebuilt.
        Assert.StartsWith("player (70, -20)", lines[3]);
        Assert.Contains("boulder x 60 boxes 10 Blocker False Boulder False", lines[3]);
    }

    [Fact]
    public void FinishFadesIn()
    {
        string[] lines = Play("W 30\n- 5\n");
        Assert.EndsWith("blackFader True wintext True wintext2 True backbutton True", lines[1]);
        Assert.Contains("alpha 0.019", lines[2]);
    }
}
