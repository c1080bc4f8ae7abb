/*
 * Tests the two puzzle scenes: scene 4 answers taps on cells and scene 5 answers W, A, S and D
 * keys, each checked through Game.View rows and the scene index.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class PuzzleTests
{
    [Fact]
    public void AClickTogglesACrossAndTheSolvedPuzzleLoadsTheNextScene()
    {
        Play.Start(4);
        Play.Run("tap 1 2");
        Assert.Contains("  2 .O.\n  1 xOx\n  0 .x.", Game.View());
        Assert.False(Play.Find<Tilemap>("PlayerTile").HasTile(new Vector3Int(0, 2, 0)));
        // A tap off the board at (7,7) changes nothing; the second tap on (1,2) solves it, yet the
        // scene stays 4 until a tap on (1,1).
        Play.Run("tap 7 7");
        Assert.Contains("  2 .O.\n  1 xOx\n  0 .x.", Game.View());
        Play.Run("tap 1 2");
        Assert.Contains("  2 .x.\n  1 xxx\n  0 .x.", Game.View());
        Assert.Equal(4, Play.Scene);
        Play.Run("tap 1 1");
        Assert.Equal(5, Play.Scene);
    }

    [Fact]
    public void PiecesMoveTogetherUnlessBlockedAndWinOnTheTargets()
    {
        Play.Start(5);
        Play.Run("key D");
        Assert.Contains("  2 P#.T\n  1 ....\n  0 TP..", Game.View());
        Play.Run("key A");
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void APieceThatStepsOffTheBaseComesInAtTheFarEnd()
    {
        Play.Start(5);
        Play.Run("key S");
        Assert.Contains("  2 P#.T\n  1 P...\n  0 T...", Game.View());
        Play.Run("key W");
        Assert.Contains("  2 P#.T\n  1 ....\n  0 P...", Game.View());
        // Four D presses from here leave both the view and the scene unchanged.
        Play.Run("key D", "key D", "key D", "key D");
        Assert.Contains("  2 P#.T\n  1 ....\n  0 P...", Game.View());
        Assert.Equal(5, Play.Scene);
        Play.Run("key D", "key S");
        Assert.Contains("  2 .#.T\n  1 P...\n  0 TP..", Game.View());
    }
}
