/*
 * Checks the gallery scene's scripts by their effects on theDatentank's shared static fields, on
 * the one-shot clips heard, on animators, on Host.loadedScene and on the cursor. Each test starts
 * from Play.New, which resets that state, and then issues commands such as enter, exit, click and
 * wait. Run fails on any command the game refuses, while game.Play returns the refusal text.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class GalleryTests
{
    [Fact]
    public void CoinPickupCountsShowsTheCountAndRemovesTheCoin()
    {
        var game = Play.New();
        game.Run("enter coin1");
        Assert.Equal(1, theDatentank.anzahlVoidcoins);
        Assert.Equal("You own 1 Void Coins", game.Get<TextMeshProUGUI>("cointext").text);
        Assert.True(game["cointext"].activeSelf);
        Assert.Equal(new[] { "coin" }, game.Heard("coin1"));
        Assert.Null(game.Get<MeshRenderer>("coin1"));
        // Play is called directly here because Run would fail on this refusal. Once the coin is
        // taken, its trigger is gone.
        Assert.Equal("coin1 has no trigger", game.Play("enter coin1"));
        // Two seconds after the pickup the count text is hidden again. The coin object still
        // exists then and is gone only after eight more seconds.
        game.Run("enter coin2", "wait 2");
        Assert.Equal(2, theDatentank.anzahlVoidcoins);
        Assert.False(game["cointext"].activeSelf);
        Assert.True(game["coin1"]);
        game.Run("wait 8");
        Assert.False(game["coin1"]);
    }

    [Fact]
    public void PhoneZoneRingsWhileThePlayerIsInside()
    {
        var game = Play.New();
        // The flag is set beforehand so the test can show that entering the zone clears it.
        theDatentank.hasJustCalled = true;
        game.Run("enter phone");
        Assert.True(game.Get<AudioSource>("phone").isPlaying);
        Assert.False(theDatentank.hasJustCalled);
        game.Run("exit phone");
        Assert.False(game.Get<AudioSource>("phone").isPlaying);
    }

    [Fact]
    public void PhoneStoryCallsComeInTurnEachAfterEnteringTheZoneAgain()
    {
        var game = Play.New();
        // From story state 1, the call plays pickupPhone, congratulations and hangupPhone, then
        // three coin sounds. That gives three coins and moves the state to 2.
        game.Run("enter phone", "click phone", "wait 1", "click phone", "wait 11");
        Assert.False(game.Get<AudioSource>("phone").isPlaying);
        Assert.Equal(new[] { "pickupPhone", "congratulations", "hangupPhone", "coin", "coin", "coin" }, game.Heard("phone"));
        Assert.Equal(3, theDatentank.anzahlVoidcoins);
        Assert.Equal(2, theDatentank.phoneStoryState);

        // Clicking without entering the zone again gives only a dial tone and leaves both the
        // coins and the state as they were. Skip(6) drops the six clips heard in the first call.
        game.Run("click phone", "wait 6");
        Assert.Equal(new[] { "pickupPhone", "dialtone", "hangupPhone" }, game.Heard("phone").Skip(6));
        Assert.Equal(3, theDatentank.anzahlVoidcoins);
        Assert.Equal(2, theDatentank.phoneStoryState);

        // From state 2 the pleasewait call moves the state to 3, and from state 3 the insurance
        // call moves it back to 2.
        game.Run("enter phone", "click phone", "wait 26");
        Assert.Contains("pleasewait", game.Heard("phone"));
        Assert.Equal(3, theDatentank.phoneStoryState);
        game.Run("enter phone", "click phone", "wait 9");
        Assert.Contains("insurance", game.Heard("phone"));
        Assert.Equal(2, theDatentank.phoneStoryState);
    }

    [Fact]
    public void GoblinCallComesFirstAndOnlyOnceAfterTheTheft()
    {
        var game = Play.New();
        // A stolen-coins flag makes the goblin call play before the story call. It sets
        // GoblinCallReceived and leaves phoneStoryState at 1 until the next call in the zone.
        theDatentank.GoblinCoinsStolen = true;
        game.Run("click phone", "wait 8");
        Assert.Equal(new[] { "pickupPhone", "iknow", "hangupPhone" }, game.Heard("phone"));
        Assert.True(theDatentank.GoblinCallReceived);
        Assert.Equal(1, theDatentank.phoneStoryState);
        game.Run("enter phone", "click phone", "wait 12");
        Assert.Contains("congratulations", game.Heard("phone"));
        Assert.Equal(2, theDatentank.phoneStoryState);
    }

    [Fact]
    public void DoorKeeperRefusesUnderTenCoinsAndIgnoresClicksMeanwhile()
    {
        var game = Play.New(coins: 9);
        game.Run("click doorkeeper", "wait 1");
        Assert.True(game.Get<Animator>("doorkeeper").GetBool("DwarfEventStart"));
        Assert.True(game.Get<Animator>("dungeondoor").GetBool("DwarfEventStart"));
        // This click falls inside the running event and adds no clips. The event ends without a
        // scene change and with the door's animator flag cleared.
        game.Run("click doorkeeper", "wait 18");
        Assert.Equal(new[] { "windowsound", "dwarftalk", "windowsound" }, game.Heard("doorkeeper"));
        Assert.False(game.Get<Animator>("dungeondoor").GetBool("DwarfEventStart"));
        Assert.Equal("VoidGalleryScene", Host.loadedScene);
        game.Run("click doorkeeper", "wait 2");
        // The count goes from three to five, which shows that a click after the event has ended
        // starts a new one.
        Assert.Equal(5, game.Heard("doorkeeper").Length);
    }

    [Fact]
    public void DoorKeeperLetsTenCoinsInAndGreetsTheReturningPlayer()
    {
        var game = Play.New(coins: 10);
        game.Run("click doorkeeper", "wait 18");
        Assert.Equal(new[] { "windowsound", "dwarftalkallcoins", "windowsound", "dwarfdooropens" }, game.Heard("doorkeeper"));
        Assert.Equal("VoidGalleryScene", Host.loadedScene);
        game.Run("wait 1");
        Assert.Equal("VoidDungeon", Host.loadedScene);
        Assert.Equal(10, theDatentank.anzahlVoidcoins);

        // After a visit to the dungeon, zero coins still earns the itsyouagain greeting and an
        // open door.
        theDatentank.anzahlVoidcoins = 0;
        game.Run("click leave", "click doorkeeper", "wait 10");
        Assert.Equal(new[] { "windowsound", "itsyouagain", "windowsound", "dwarfdooropens" }, game.Heard("doorkeeper"));
        game.Run("wait 1");
        Assert.Equal("VoidDungeon", Host.loadedScene);
    }

    [Fact]
    public void TrampolinePushesThePlayer()
    {
        var game = Play.New();
        game.Run("enter trampoline");
        Assert.Equal(new Vector3(10, 160, 0), game.Get<Rigidbody>("player").velocity);
        Assert.Equal(new[] { "trampolin" }, game.Heard("trampoline"));
    }

    [Fact]
    public void VideoPlaysFromTheStreamingAssetsLooping()
    {
        var video = Play.New().Get<VideoPlayer>("screen");
        // The URL is built from Application.streamingAssetsPath.
        Assert.Equal(Path.Combine(Application.streamingAssetsPath, "voidgallery.mp4"), video.url);
        Assert.True(video.isPlaying);
        Assert.True(video.isLooping);
    }

    [Fact]
    public void PixelCursorReplacesTheSystemCursor()
    {
        Play.New();
        Assert.True(Cursor.visible);
        Assert.Equal("pixelcursor", Cursor.texture.name);
        Assert.Equal(Vector2.zero, Cursor.hotspot);
    }
}
