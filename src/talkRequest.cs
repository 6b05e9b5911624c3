/*
 * Static flags shared across the bar scripts: the talk lock, beer on the bar and Joanna's dialogue
 * state.
 */
using UnityEngine;

public static class talkRequest
{
    public static bool isTalkingPx = false;
    public static bool BeerOnBar = false;
    public static bool JoannaToldYou = false;
    public static int JoannaTalkStatus = 1;
}
