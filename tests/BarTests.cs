/*
 * Plays the dungeon bar through command lines and checks what follows: which objects are shown,
 * the coin count kept in theDatentank, the static talkRequest flags and the clip names a speaker
 * played. Timing rests on simulated seconds, so paired waits bracket the moment a speech or effect
 * ends. Some tests set static flags directly before the first click, to start from a chosen story
 * state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BarTests
{
    [Fact]
    public void BarkeeperOpensTheBoardAfterHisSpeech()
    {
        var game = Play.New("VoidDungeon");
        // The 4.9 and then 0.1 seconds bracket the barkeeper's speech: his face is still shown
        // just before five seconds, and the board has taken its place at five.
        game.Run("click barkeeper", "wait 4.9");
        Assert.True(game["barkeeperface"].activeSelf);
        Assert.False(game["board"].activeSelf);
        game.Run("wait 0.1");
        Assert.False(game["barkeeperface"].activeSelf);
        Assert.True(game["board"].activeSelf);
        Assert.Equal(new[] { "dwarfOrder" }, game.Heard("barkeeper"));
    }

    [Fact]
    public void BarkeeperTauntsWhileABeerStandsOnTheBar()
    {
        var game = Play.New("VoidDungeon");
        // The flag is set on the static class before the click, so the barkeeper taunts instead of
        // opening the board.
        talkRequest.BeerOnBar = true;
        game.Run("click barkeeper", "wait 5");
        Assert.Equal(new[] { "dwarfYDS" }, game.Heard("barkeeper"));
        Assert.False(game["board"].activeSelf);
    }

    [Fact]
    public void OrderingABeerChargesAtOnceAndServesIt()
    {
        // Starting with five coins and keeping three shows that the medium beer costs two, charged
        // at the click, before the beer is served.
        var game = Play.New("VoidDungeon", coins: 5);
        game.Run("click barkeeper", "wait 5", "click beer2");
        Assert.Equal(3, theDatentank.anzahlVoidcoins);
        Assert.False(game["board"].activeSelf);
        game.Run("wait 5");
        Assert.True(game["mediumbeer"].activeSelf);
        Assert.True(talkRequest.BeerOnBar);
        // Skip(1) leaves out the dwarfOrder speech from opening the board.
        Assert.Equal(new[] { "beer2", "einschenken" }, game.Heard("barkeeper").Skip(1));
    }

    [Fact]
    public void TooFewCoinsForABeerChargeNothingAndKeepTheBoardOpen()
    {
        // Four coins fall short for the dark beer while five suffice in the next test, so it costs
        // five.
        var game = Play.New("VoidDungeon", coins: 4);
        game.Run("click barkeeper", "wait 5", "click beer3");
        Assert.Equal("noMoreCoins", game.Heard("barkeeper").Last());
        Assert.Equal(4, theDatentank.anzahlVoidcoins);
        Assert.True(game["board"].activeSelf);
        // Six more seconds show that no beer appears and no talk flag stays set after the refusal.
        game.Run("wait 6");
        Assert.False(talkRequest.isTalkingPx);
        Assert.False(game["darkbeer"].activeSelf);
    }

    [Fact]
    public void DarkBeerMakesThePlayerDrunkAndJoannaSaysSheToldYou()
    {
        var game = Play.New("VoidDungeon", coins: 5);
        talkRequest.JoannaToldYou = true;
        var music = game.Get<AudioSource>("music");
        game.Run("click barkeeper", "wait 5", "click beer3", "wait 8", "click darkbeer");
        Assert.False(game["darkbeer"].activeSelf);
        Assert.True(game["emptybeer"].activeSelf);
        Assert.False(talkRequest.BeerOnBar);
        Assert.Equal(6, talkRequest.JoannaTalkStatus);
        // At 6.2 seconds after drinking, the player is drunk and the music pitch is about 0.5; 9.5
        // seconds later both are back to normal.
        game.Run("wait 6.2");
        Assert.True(game["drunk"].activeSelf);
        Assert.InRange(music.pitch, 0.49f, 0.51f);
        game.Run("wait 9.5");
        Assert.False(game["drunk"].activeSelf);
        Assert.Equal(1f, music.pitch);
        Assert.False(talkRequest.isTalkingPx);
        game.Run("click joanna", "wait 6");
        Assert.Equal(new[] { "joannaToldYou" }, game.Heard("joanna"));
        Assert.Equal(3, talkRequest.JoannaTalkStatus);
    }

    [Fact]
    public void EmptyGlassBreaksUnlessThePlayerIsDrunk()
    {
        var game = Play.New("VoidDungeon", coins: 6);
        // Six coins pay for the bright beer and then the five-coin dark one.
        game.Run("click barkeeper", "wait 5", "click beer1", "wait 5", "click brightbeer", "click emptybeer");
        Assert.False(game["emptybeer"].activeSelf);
        Assert.Equal("breakGlass", game.Heard("barkeeper").Last());
        game.Run("click barkeeper", "wait 5", "click beer3", "wait 8", "click darkbeer", "click emptybeer");
        Assert.True(game["emptybeer"].activeSelf);
        Assert.Equal("burp", game.Heard("barkeeper").Last());
    }

    [Fact]
    public void StealingAddsThreeOnceAndTheButtonStaysHiddenOnReturn()
    {
        var game = Play.New("VoidDungeon");
        game.Run("click steal");
        Assert.Equal(3, theDatentank.anzahlVoidcoins);
        Assert.True(theDatentank.GoblinCoinsStolen);
        Assert.True(game["stealhider"].activeSelf);
        Assert.Equal("steal is not shown", game.Play("click steal"));
        // The asserts read the steal objects of the rebuilt dungeon; the extra 0.02-second frame
        // gives its new scripts Start and one Update.
        game.Run("click leave", "click doorkeeper", "wait 11", "wait 0.02");
        Assert.False(game["steal"].activeSelf);
        Assert.True(game["stealhider"].activeSelf);
        Assert.Equal(3, theDatentank.anzahlVoidcoins);
    }

    [Fact]
    public void ClosingTheBoardHidesItAndClearsTheTalkFlag()
    {
        var game = Play.New("VoidDungeon");
        game.Run("click barkeeper", "wait 5");
        // Set by hand, so the test sees close clear it.
        talkRequest.isTalkingPx = true;
        game.Run("click close");
        Assert.False(game["board"].activeSelf);
        Assert.False(talkRequest.isTalkingPx);
    }

    [Fact]
    public void GoblinShowsHisFaceWhileHeTalks()
    {
        var game = Play.New("VoidDungeon");
        // The 7.9 and 0.1 seconds bracket the goblin's eight-second speech.
        game.Run("click goblin", "wait 7.9");
        Assert.True(game["goblinface"].activeSelf);
        Assert.Equal(new[] { "goblin" }, game.Heard("goblin"));
        game.Run("wait 0.1");
        Assert.False(game["goblinface"].activeSelf);
    }

    [Fact]
    public void JoannaGoesThroughHerStatusesAndJamonKeepsThem()
    {
        var game = Play.New("VoidDungeon");
        // Each pair gives the seconds to wait after a click and the status expected then; the
        // fifth click, two seconds long, finds her back at 3.
        foreach (var (seconds, status) in new[] { (10, 2), (7, 3), (7, 4), (8, 5), (2, 3) })
        {
            game.Run("click joanna", "wait " + seconds);
            Assert.Equal(status, talkRequest.JoannaTalkStatus);
        }
        Assert.True(talkRequest.JoannaToldYou);
        game.Run("click jamon", "wait 6");
        Assert.Equal(3, talkRequest.JoannaTalkStatus);
        Assert.Equal(new[] { "joannaWelcome", "joannaVisitorMyself", "joannaCourtMagician", "joannaBeerExquisite", "joannaHeyShort", "joannaForYears" },
            game.Heard("joanna"));
    }

    [Fact]
    public void LeavingTheBarLoadsTheGalleryClearsTheFlagsAndShowsTheCursor()
    {
        var game = Play.New("VoidDungeon");
        talkRequest.BeerOnBar = true;
        // One frame passes before the click; the load then happens at the end of the click's
        // frame.
        game.Run("wait 0.02", "click leave");
        Assert.Equal("VoidGalleryScene", Host.loadedScene);
        Assert.False(talkRequest.BeerOnBar);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void WhileAnyoneTalksTheBarIgnoresClicks()
    {
        var game = Play.New("VoidDungeon", coins: 10);
        // The goblin starts talking right after the board opens, and all the clicks that follow
        // fall within his speech.
        game.Run("click barkeeper", "wait 5", "click goblin");
        game.Run("click barkeeper", "click beer1", "click beer2", "click beer3", "click steal", "click joanna", "click jamon", "click leave", "click goblin");
        Assert.Equal(new[] { "dwarfOrder" }, game.Heard("barkeeper"));
        Assert.Equal(new[] { "goblin" }, game.Heard("goblin"));
        Assert.Empty(game.Heard("joanna"));
        // None of the ten coins is spent or stolen while he talks.
        Assert.Equal(10, theDatentank.anzahlVoidcoins);
        Assert.True(game["board"].activeSelf);
        Assert.True(game["steal"].activeSelf);
        Assert.Equal("VoidDungeon", Host.loadedScene);
    }
}
