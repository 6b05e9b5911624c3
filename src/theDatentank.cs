using UnityEngine;

/// <summary>
/// Static game state shared by the gallery and the dungeon and kept across scene loads.
/// </summary>
public static class theDatentank
{
    public static int anzahlVoidcoins = 0;
    public static bool GoblinCoinsStolen = false;
    public static bool GoblinCallReceived = false;
    public static bool hasEnteredTheDungeonBefore = false;
    public static bool hasJustCalled = false;
    /// <summary>
    /// The phone story begins at call 1.
    /// </summary>
    public static int phoneStoryState = 1;
}
