/*
 * Runs Program.Main end to end on scripted console input and checks the printed labels and
 * positions. Play resets the static scores and the quit flag, feeds the lines through Console and
 * returns all that Main writes. Each test then looks for a fragment of that text, such as the
 * score after a caught ball or the menu's scores after a round ends.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Play(string input, int highScore = 0)
    {
        (Application.quit, MainMenuController.lastScore, MainMenuController.highScore) = (false, 1, highScore);
        var output = new StringWriter();
        // Main reads lines until this reader runs out, so it returns once the scripted input ends.
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    [Fact]
    public void IntroOpensMenu() => Assert.Equal("High score: 2\nLast score: 1\n", Play("\n", 2));

    [Fact]
    public void StartShowsScoreAndCountdown() => Assert.Contains("SCORE: 0\nCar at 0.0, -3.0 scale 1\nNext ball: NEXT BALL IN: 1", Play("start\n60"));

    [Fact]
    public void AxesDriveCar() => Assert.Contains("Car at -2.9, -1.3 scale -1", Play("start\n20 left up"));

    [Fact]
    public void CaughtBallScores() => Assert.Contains("SCORE: 100\nCar at 0.0, -3.0", Play("start\n160"));

    [Theory]
    [InlineData("start\n110\n10 right\n330", 0, 100)]
    [InlineData("start\n110\nescape\n\n", 0, 100)]
    [InlineData("start\n110\nescape\n\n", 200, 200)]
    public void RoundEndRegistersScore(string input, int best, int newBest)
    {
        Assert.EndsWith($"High score: {newBest}\nLast score: 100\n", Play(input, best));
    }

    [Theory]
    [InlineData("exit")]
    [InlineData("escape")]
    public void QuitEndsPlay(string word) => Assert.DoesNotContain("SCORE", Play(word + "\nstart"));

    // Balls at 2, 7, 11.5 … 28 s, then every 1 s: 16 by 35.5 s.
    [Fact]
    public void SpawnerGapsShrinkToOneSecond() => Assert.Contains("SCORE: 1600", Play("start\n1775"));

    [Fact]
    public void CarOnGroundEndsNothing() => Assert.Contains("SCORE: 0\nCar at 0.0, -5.7", Play("start\n30 down"));
}
