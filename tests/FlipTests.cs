/*
 * Tests the colour-flip and flying bombs in scene 2, levels 8 to 11, placing or tapping pieces and
 * then checking Game.View rows, Flip tile names, clone counts and logged lines at set times.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class FlipTests
{
    [Fact]
    public void ABlastFlipsEachTouchedGroupOnce()
    {
        Play.Start(2, level: 10);
        // One blast spawns 2 RedAnim and 3 GreenAnim clones and one FlipSound for each of those 5
        // flips.
        Play.Run("tap 0 1", "wait 0.9");
        Assert.Contains("  3 GGR.....\n  2 .RR.RG..", Game.View());
        Assert.Equal(2, Play.Count("RedAnim(Clone)"));
        Assert.Equal(3, Play.Count("GreenAnim(Clone)"));
        Assert.Equal(5, Play.Count("FlipSound(Clone)"));
    }

    [Fact]
    public void AFlipBombTogglesItsCrossUpToAGap()
    {
        Play.Start(2, level: 11);
        Play.Run("hold 3 0", "tap 2 1", "wait 0.18");
        Assert.Contains("  1 NNf.N..", Game.View());
        Play.Run("wait 0.04");
        Assert.Contains("  2 NNY..RT\n  1 YYY.N..\n  0 NNY.pg.", Game.View());
    }

    [Fact]
    public void APaintBombColoursItsCellEvenOverAnotherPiece()
    {
        Play.Start(2, level: 11);
        // Both paint pieces go down with nothing left in hand; 0.22 s later cells (3,1) and (6,2)
        // hold Flip tiles named R and G, and no FilpColor remains.
        Play.Run("hold 4 0", "tap 3 1", "hold 5 0", "tap 6 2");
        Assert.Null(Play.Find<PlayerBoom>().MouseTile);
        Play.Run("wait 0.22");
        Tilemap flip = Play.Find<Tilemap>("Flip");
        Assert.Equal("R", flip.GetTile(new Vector3Int(3, 1, 0)).name);
        Assert.Equal("G", flip.GetTile(new Vector3Int(6, 2, 0)).name);
        Assert.Null(Play.Find<FilpColor>());
    }

    [Fact]
    public void AFlyBombFliesAlongItsRowIntoTheTarget()
    {
        Play.Start(2, level: 8);
        Play.Run("tap 0 1", "wait 2");
        Assert.Contains("  2 ..e....T", Game.View());
        // At 2 s the flyer is in row 2; by 6.9 s the target is gone and no FlyBoom remains.
        Play.Run("wait 4.9");
        Assert.Contains("  1 ...x....", Game.View());
        Assert.DoesNotContain("T", Game.View());
        Assert.Null(Play.Find<FlyBoom>());
    }

    [Fact]
    public void ABumperSetsOffTheFlyBombThatHitsIt()
    {
        Play.Start(2, level: 9);
        // Play.Logged captures console output, where exactly three lines read "fly".
        string log = Play.Logged(() => Play.Run("tap 0 0", "wait 4"));
        Assert.Equal(3, log.Split('\n').Count(line => line == "fly"));
        Assert.Contains("  1 ....k..T", Game.View());
    }
}
