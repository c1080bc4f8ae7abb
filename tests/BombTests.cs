/*
 * Tests the bomb level, scene 2, end to end. Each test calls Play.Start with scene 2 and a level,
 * then drives the game through Play.Run text commands: hold or tap a cell, wait some seconds, or
 * click a named button. It then checks rows of Game.View, counts of named clones, sprites, sounds
 * and the static PlayerBoom and SoundSett values. Play.Start resets those statics and gives each
 * start its own save folder, so a test can start several levels in turn, and the assembly-wide
 * CollectionBehavior keeps tests from running in parallel over that shared state. Wait times sit
 * just before and just after the moments the game is expected to act.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

public class BombTests
{
    /// <summary>
    /// Looked up anew on each read, so after a restart or level load it gives the new scene's
    /// PlayerBoom, or null when none is present.
    /// </summary>
    static PlayerBoom Player
    {
        get { return Play.Find<PlayerBoom>(); }
    }

    [Fact]
    public void TheLevelLoadsItsPiecesAndHidesItsTileMaps()
    {
        Play.Start(2);
        Assert.Contains("  1 .o.bT..", Game.View());
        // LevelData must end up with exactly three child transforms, and the Target clone must
        // carry the Target tag.
        Assert.Equal(3, Player.LevelData.transform.Cast<Transform>().Count());
        Assert.Equal("Target", Play.Find<SpriteRenderer>("Target(Clone)").tag);
        // The Target, ItemSave and BaseItem tilemaps are made fully transparent (alpha 0) while
        // Base keeps alpha 1.
        foreach (string map in new[] { "Target", "ItemSave", "BaseItem" })
        {
            Assert.Equal(0, Play.Find<Tilemap>(map).color.a);
        }
        Assert.Equal(1, Play.Find<Tilemap>("Base").color.a);
        // LevelText shows the level number, here the default 1 passed through Play.Start.
        Assert.Equal("1", Player.LevelText.text);
    }

    [Fact]
    public void AHeldPieceIsPutOnTheTappedCellAndShowsItsRange()
    {
        Play.Start(2);
        // Holding cells (1,1) and (4,1) leaves MouseTile null; only holding (3,1) lifts a piece, a
        // Boom clone.
        Play.Run("hold 1 1", "hold 4 1");
        Assert.Null(Player.MouseTile);
        Play.Run("hold 3 1");
        GameObject bomb = Player.MouseTile;
        Assert.Equal("Boom(Clone)", bomb.name);
        // Tapping (1,1) keeps the same piece in hand, while tapping (2,1) drops it at (2.5, 1.5,
        // 0), the centre of that cell, spawns one PutAnim and starts the Put clip.
        Play.Run("tap 1 1");
        Assert.Same(bomb, Player.MouseTile);
        Play.Run("tap 2 1");
        Assert.Null(Player.MouseTile);
        Assert.Equal(new Vector3(2.5f, 1.5f, 0), bomb.transform.position);
        Assert.Equal(1, Play.Count("PutAnim(Clone)"));
        Assert.Equal("Put", Player.AudioSource.clip.name);
        Assert.True(Player.AudioSource.isPlaying);
        // No Range clone is left after the drop, nor after the piece is moved again.
        Assert.Equal(0, Play.Count("Range(Clone)"));
        // 0.1 s later the piece shows in column 2 of row 1; holding (2,1) and tapping (2,0) then
        // moves it away, changing that column of row 1.
        Play.Run("wait 0.1");
        Assert.Contains("  1 .ob*T..", Game.View());
        Play.Run("hold 2 1", "tap 2 0");
        Assert.Equal(0, Play.Count("Range(Clone)"));
        Play.Run("wait 0.1");
        Assert.Contains("  1 .o*.T..", Game.View());
    }

    [Fact]
    public void FireRunsThroughEveryRelayToTheBombAndTheTargets()
    {
        Play.Start(2, level: 2);
        // A bare object at the centre of cell (0,0) is the origin for RayUp with 2, which must
        // find exactly one object, a BoomButton clone.
        GameObject origin = new GameObject("Origin");
        origin.transform.position = new Vector3(0.5f, 0.5f, 0);
        Assert.Equal("BoomButton(Clone)", Assert.Single(new RayUp(origin, 2).GetAroundObject()).name);
        // Tapping (0,2) sets off the chain: at 7 s the targets still show, by 8 s no T is left,
        // and 0.6 s later the cleanup check runs.
        Play.Run("tap 0 2", "wait 7");
        Assert.Contains("  1 .~.+b.T", Game.View());
        Play.Run("wait 1");
        Assert.Contains("  1 .~.....", Game.View());
        Assert.DoesNotContain("T", Game.View());
        Play.Run("wait 0.6");
        // Every top-level clone without a Grid must be gone by then; clones under a parent or
        // holding a Grid are not counted.
        Assert.DoesNotContain(Engine.Objects, g => g.name.EndsWith("(Clone)") && g.transform.parent == null && g.GetComponent<Grid>() == null);
    }

    [Fact]
    public void EachBombSetsOffItsOwnKind()
    {
        // Levels 3, 4 and 5 are each started fresh and set off from (0,1), and after 3 s each
        // shows its own result in rows 1 and 2.
        Play.Start(2, level: 3);
        Play.Run("tap 0 1", "wait 3");
        Assert.Contains("  2 .r......\n  1 .......T", Game.View());
        Play.Start(2, level: 4);
        Play.Run("tap 0 1", "wait 3");
        Assert.Contains("  2 .b......\n  1 .......T", Game.View());
        Play.Start(2, level: 5);
        Play.Run("tap 0 1", "wait 3");
        Assert.Contains("  2 ........\n  1 .l.....T", Game.View());
        // On level 5 the LoonBoom starts with its UnDown sprite on layer 0.
        LoonBoom loon = Play.Find<LoonBoom>();
        Assert.Same(loon.UnDown, loon.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, loon.gameObject.layer);
        // A copy of the loon goes on the centre of cell (2,1) under the same parent; 0.02 s later
        // the original's Boom call must turn the copy to Down within 0.6 s, and 2 s after that
        // both are back to UnDown.
        SpriteRenderer next = Object.Instantiate(loon.gameObject, new Vector3(2.5f, 1.5f, 0), Quaternion.identity, loon.transform.parent).GetComponent<SpriteRenderer>();
        Play.Run("wait 0.02");
        loon.Boom();
        Play.Run("wait 0.6");
        Assert.Same(loon.Down, next.sprite);
        Play.Run("wait 2");
        Assert.Same(loon.UnDown, loon.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(loon.UnDown, next.sprite);
    }

    [Fact]
    public void AContinuousFuseFiresAgainAfterTwoAndAHalfSeconds()
    {
        Play.Start(2, level: 6);
        // The fuse is driven through its IeTransmit type. Times from the first transmit: t=0 shows
        // Down by 0.6; the transmit at 1.0 must leave the loon at UnDown by 1.6; the one at 3.0,
        // past 2.5 s, shows Down again by 3.6.
        IeTransmit fuse = Play.Find<Continuoustransmission>();
        LoonBoom loon = Play.Find<LoonBoom>();
        fuse.transmit();
        Play.Run("wait 0.6");
        Assert.Same(loon.Down, loon.GetComponent<SpriteRenderer>().sprite);
        Play.Run("wait 0.4");
        fuse.transmit();
        Play.Run("wait 0.6");
        Assert.Same(loon.UnDown, loon.GetComponent<SpriteRenderer>().sprite);
        Play.Run("wait 1.4");
        fuse.transmit();
        Play.Run("wait 0.6");
        Assert.Same(loon.Down, loon.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void ADelayedFuseWaitsOneAndAHalfSecondsThenGoes()
    {
        Play.Start(2, level: 7);
        Boom boom = Play.Find<Boom>();
        // After the tap the Boom sprite is not yet BoomDown at 1.9 s but is at 2.0 s;
        // Delayedignition still exists then and is gone 0.5 s later.
        Play.Run("tap 0 1", "wait 1.9");
        Assert.NotSame(boom.BoomDown, boom.GetComponent<SpriteRenderer>().sprite);
        Play.Run("wait 0.1");
        Assert.Same(boom.BoomDown, boom.GetComponent<SpriteRenderer>().sprite);
        Assert.True(Play.Find<Delayedignition>() != null);
        Play.Run("wait 0.5");
        Assert.Null(Play.Find<Delayedignition>());
    }

    [Fact]
    public void ClearingTheTargetsLoadsTheNextLevelAndSaves()
    {
        Play.Start(2);
        // Holding (3,1), tapping (2,1) then (1,1) clears level 1: at 2 s the text reads "Loading."
        // while LevelGrade is still 1, and by 2.7 s level 2 is running.
        Play.Run("hold 3 1", "tap 2 1", "tap 1 1", "wait 2");
        Assert.Equal("Loading.", Player.LoadText.text);
        Assert.Equal(1, PlayerBoom.LevelGrade);
        Play.Run("wait 0.7");
        Assert.Equal(2, PlayerBoom.LevelGrade);
        // Both static unlock values and the save file now hold 2.
        Assert.Equal(2, PlayerBoom._UnlockLevel);
        Assert.Equal(2, PlayerBoom.UnlockLevel);
        Assert.Contains("\"UnlockLevel\":2,", File.ReadAllText(Play.SaveFile));
        Assert.Contains("  2 o>v....", Game.View());
        Play.Start(2);
        // With _UnlockLevel raised to 5 before the same clear, UnlockLevel ends at 5, so clearing
        // level 1 does not lower an unlock already past it.
        PlayerBoom._UnlockLevel = 5;
        Play.Run("hold 3 1", "tap 2 1", "tap 1 1", "wait 2.7");
        Assert.Equal(5, PlayerBoom.UnlockLevel);
    }

    [Fact]
    public void ClearingTheLastLevelLoadsTheEnd()
    {
        Play.Start(2, level: 30);
        // The same clear on level 30, the last of the 30 select entries, loads scene 3 instead of
        // another level.
        Play.Run("hold 3 1", "tap 2 1", "tap 1 1", "wait 2");
        Assert.Equal(3, Play.Scene);
    }

    [Fact]
    public void RestartReloadsTheLevelAndBackLoadsTheLevelSelect()
    {
        Play.Start(2);
        // Restart undoes the placed piece, so 0.04 s later row 1 reads as at load; Back then loads
        // scene 1 within 0.3 s.
        Play.Run("hold 3 1", "tap 2 1", "click Restart", "wait 0.04");
        Assert.Contains("  1 .o.bT..", Game.View());
        Play.Run("click Back", "wait 0.3");
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void ABlastSoundPlaysOnlyWithSoundOnAndRemovesItself()
    {
        Play.Start(2, level: 3);
        // The blast spawns a BoomSound clone that is playing at 1 s and has removed itself by 2.5
        // s; with SoundSett.Sound off the clone still appears but is not playing.
        Play.Run("tap 0 1", "wait 1");
        Assert.True(Play.Find<AudioSource>("BoomSound(Clone)").isPlaying);
        Play.Run("wait 1.5");
        Assert.Null(Play.Find<AudioSource>("BoomSound(Clone)"));
        Play.Start(2, level: 3);
        SoundSett.Sound = false;
        Play.Run("tap 0 1", "wait 1");
        Assert.False(Play.Find<AudioSource>("BoomSound(Clone)").isPlaying);
    }
}
