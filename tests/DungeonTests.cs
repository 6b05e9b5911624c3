/*
 * Checks the dungeon scene by its effects: clicking a door plays that door's sound and moves the
 * player, two torches flicker within a set range without matching each other, and the drawn cursor
 * is placed at the mouse position projected onto the near clip plane while the system cursor is
 * hidden.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    [Fact]
    public void DoorsMoveThePlayer()
    {
        var game = Play.New("VoidDungeon");
        game.Run("click door");
        Assert.True(game.Get<AudioSource>("door").isPlaying);
        Assert.Equal(new Vector3(-10, -49, 0), game["player"].transform.position);
        game.Run("click exitdoor");
        Assert.True(game.Get<AudioSource>("exitdoor").isPlaying);
        Assert.Equal(new Vector3(-54, 7, 0), game["player"].transform.position);
    }

    [Fact]
    public void TorchesFlickerBetweenTwoAndThreeOutOfStep()
    {
        var game = Play.New("VoidDungeon");
        var seen = new List<float>();
        bool outOfStep = false;
        // The loop runs 200 steps of 0.02 seconds, so about four seconds of flicker. outOfStep
        // turns true if the two torches differ at any step.
        for (int frame = 0; frame < 200; frame++)
        {
            game.Run("wait 0.02");
            seen.Add(game.Get<Light>("torch1").intensity);
            outOfStep |= seen.Last() != game.Get<Light>("torch2").intensity;
        }
        Assert.All(seen, intensity => Assert.InRange(intensity, 1.9f, 3.2f));
        Assert.True(seen.Max() - seen.Min() > 0.8f);
        Assert.True(outOfStep);
    }

    [Fact]
    public void DrawnCursorFollowsTheMouseAtTheNearClipPlane()
    {
        var game = Play.New("VoidDungeon");
        game.Run("mouse 100 200", "wait 0.02");
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(100, 200, Camera.main.nearClipPlane)), game["cursor"].transform.position);
        Assert.False(Cursor.visible);
    }
}
