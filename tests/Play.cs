using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>A new game in the scene, with the shared state at its start values.</summary>
    public static Game New(string scene = "VoidGalleryScene", int coins = 0)
    {
        talkRequest.isTalkingPx = false;
        talkRequest.BeerOnBar = false;
        talkRequest.JoannaToldYou = false;
        talkRequest.JoannaTalkStatus = 1;
        theDatentank.anzahlVoidcoins = coins;
        theDatentank.GoblinCoinsStolen = false;
        theDatentank.GoblinCallReceived = false;
        // Only the door keeper lets the player into the dungeon.
        theDatentank.hasEnteredTheDungeonBefore = scene == "VoidDungeon";
        theDatentank.hasJustCalled = false;
        theDatentank.phoneStoryState = 1;
        Cursor.visible = true;
        Cursor.texture = null;
        return new Game(scene);
    }

    /// <summary>Plays the commands, each of which must be taken without a word.</summary>
    public static void Run(this Game game, params string[] lines)
    {
        foreach (var line in lines) Assert.Null(game.Play(line));
    }

    /// <summary>The clips the object's audio source played.</summary>
    public static string[] Heard(this Game game, string name) =>
        game.Get<AudioSource>(name).oneShots.Select(clip => clip.name).ToArray();
}
