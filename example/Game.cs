/*
 * Builds the scene objects and turns text commands into engine events on them. The constructor
 * resets the host, registers Build as the host's scene builder and asks for a scene. The host's
 * EndFrame then performs the load and calls Build, which fills the name-keyed objects and buttons
 * dictionaries, and StartPending sends Start to the new scripts. Play parses one line: click,
 * enter and exit run inside a frame with no time passing, wait advances simulated time frame by
 * frame, mouse sets the input position and look reports state. Any load a script asks for during a
 * command or a wait rebuilds both dictionaries through Build.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Does the engine's and the scenes' part: builds the objects of the scene that is loaded, with the
/// fields the scenes set in the Inspector, and plays the player's commands on them.
/// </summary>
public class Game
{
    /// <summary>
    /// Returned by Play for an unknown command or for one whose arguments fail to parse, such as
    /// "wait soon" or "mouse 10".
    /// </summary>
    public const string Usage = "commands: click NAME, enter NAME, exit NAME, mouse X Y, wait SECONDS, look NAME";

    /// <summary>The objects of the loaded scene, by name.</summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    // The UI buttons: what their onClick names, and what must be shown for them to be clicked.
    readonly Dictionary<string, (Action onClick, GameObject[] shown)> buttons = new Dictionary<string, (Action, GameObject[])>();
    /// <summary>
    /// Numbers are parsed with the invariant culture, so "4.9" reads as four point nine whatever
    /// the machine's locale.
    /// </summary>
    static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

    public Game(string scene = "VoidGalleryScene")
    {
        Host.Reset();
        Host.buildScene = Build;
        // Only records the scene as pending; nothing is built until the EndFrame below calls Build
        // with this name.
        SceneManager.LoadScene(scene);
        Host.EndFrame();
        // Sends Start to the scripts Build added, so the first command finds them started.
        Host.StartPending();
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name the current scene did not make; an object destroyed
    /// since then stays in the dictionary.
    /// </summary>
    public GameObject this[string name] => objects[name];

    public T Get<T>(string name) where T : Component => objects[name].GetComponent<T>();

    /// <summary>Plays one command line; returns what it answers, or null.</summary>
    public string Play(string line)
    {
        // Empty entries are dropped, so "click   coin1" still gives two words; tabs are not
        // separators.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        // Only the second word is the name, and click, enter, exit and look ignore any further
        // words; a missing name becomes the empty string, which matches no object.
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click": return InFrame(() => Click(name));
            case "enter": return InFrame(() => Trigger(name, "OnTriggerEnter"));
            case "exit": return InFrame(() => Trigger(name, "OnTriggerExit"));
            case "look": return Look(name);
            // A wait needs exactly one number; each frame is 0.02 simulated seconds, so "wait 0.1"
            // runs five frames of Start, Update and due coroutines.
            case "wait" when words.Length == 2 && double.TryParse(name, NumberStyles.Float, invariant, out var seconds):
                Host.Wait(seconds);
                return null;
            // A mouse command needs exactly two numbers: "mouse 400 300" sets (400, 300, 0), the
            // middle of the camera's default 800 by 600 screen, which ScreenToWorldPoint maps to
            // the camera's own x and y.
            case "mouse" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, invariant, out var x)
                                                 && float.TryParse(words[2], NumberStyles.Float, invariant, out var y):
                Input.mousePosition = new Vector3(x, y, 0f);
                return null;
            default: return Usage;
        }
    }

    // Input comes within a frame: new scripts have had Start before it, and a scene it loads replaces this one at the frame's end.
    static string InFrame(Func<string> input)
    {
        Host.StartPending();
        string answer = input();
        // Time does not advance here, so no Update runs for the command; the answer was taken
        // before EndFrame, which may already have rebuilt objects and buttons for a new scene.
        Host.EndFrame();
        return answer;
    }

    string Click(string name)
    {
        // Buttons are checked before colliders, so a registered name takes the button path.
        if (buttons.TryGetValue(name, out var button))
        {
            // Every object in the shown array must be active: beer1 needs both itself and the
            // board, so clicking it with the board hidden answers "beer1 is not shown".
            if (!button.shown.All(shown => shown.activeSelf)) return name + " is not shown";
            button.onClick();
            return null;
        }
        // Any other object is clickable only while active and holding some Collider; OnMouseDown
        // then goes to each script on it, private methods included.
        if (objects.TryGetValue(name, out var target) && target.activeSelf && target.GetComponent<Collider>() != null)
        {
            Host.SendMessage(target, "OnMouseDown");
            return null;
        }
        return name + " can't be clicked";
    }

    // The player walks into or out of a trigger, which needs the object's collider.
    string Trigger(string name, string message)
    {
        if (!objects.TryGetValue(name, out var target) || !target.activeSelf || target.GetComponent<Collider>() == null)
            return name + " has no trigger";
        // The player's collider is the single argument, so only trigger methods with one parameter
        // are called; a scene without an object named player would throw here.
        Host.SendMessage(target, message, objects["player"].GetComponent<Collider>());
        return null;
    }

    string Look(string name)
    {
        if (!objects.TryGetValue(name, out var target)) return "no " + name + " here";
        // The implicit bool conversion is false once the object was destroyed, though it is still
        // in the dictionary.
        if (!target) return name + ": destroyed";
        // Visibility and position come first, then one entry for each listed component the object
        // has, in this fixed order.
        var seen = new List<string> { target.activeSelf ? "shown" : "hidden", "position " + target.transform.position };
        if (target.GetComponent<Light>() is Light light) seen.Add("intensity " + light.intensity.ToString("0.00", invariant));
        if (target.GetComponent<AudioSource>() is AudioSource audio)
            seen.Add((audio.isPlaying ? "playing" : "not playing") + ", pitch " + audio.pitch.ToString("0.00", invariant));
        if (target.GetComponent<Rigidbody>() is Rigidbody body) seen.Add("velocity " + body.velocity);
        if (target.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) seen.Add("text \"" + text.text + "\"");
        if (target.GetComponent<VideoPlayer>() is VideoPlayer video) seen.Add("video " + video.url);
        if (target.GetComponent<Animator>() is Animator animator) seen.Add("DwarfEventStart " + (animator.GetBool("DwarfEventStart") ? "true" : "false"));
        return name + ": " + string.Join(", ", seen);
    }

    void Build(string scene)
    {
        // Build runs on every scene load, including loads that scripts start mid-game, so no entry
        // from the old scene may survive.
        objects.Clear();
        buttons.Clear();
        // Setting a scene up shows the player nothing yet.
        var listener = Host.listener;
        // With the listener unset, hiding objects in Make and other setup tells reach no one; it
        // is restored before the music starts, so that play is heard.
        Host.listener = null;
        if (scene == "VoidGalleryScene") BuildGallery();
        if (scene == "VoidDungeon") BuildDungeon();
        Host.listener = listener;
        // The music plays as the scene wakes.
        if (objects.TryGetValue("music", out var music)) music.GetComponent<AudioSource>().Play();
    }

    void BuildGallery()
    {
        var player = Make("player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();

        // The coin text starts hidden, and the counter gets both its object and its text
        // component.
        var text = Make("cointext", false).AddComponent<TextMeshProUGUI>();
        var counter = Make("coincounter").AddComponent<coinmainscript>();
        counter.VoidCoinText = text.gameObject;
        counter.textObject = text;
        var coinClip = Clip("coin");
        // Seven coins, and the phone's three, make the door keeper's ten.
        for (int i = 1; i <= 7; i++)
        {
            var coin = Make("coin" + i);
            coin.AddComponent<AudioSource>();
            coin.AddComponent<BoxCollider>();
            coin.AddComponent<MeshRenderer>();
            var collect = coin.AddComponent<CollectCoin>();
            collect.playthissound = coinClip;
            collect.other = counter.gameObject;
        }

        // The phone rings in its own zone: its source is the one the zone plays and the call stops.
        var phone = Make("phone");
        var ringing = phone.AddComponent<AudioSource>();
        ringing.clip = Clip("ringing");
        phone.AddComponent<BoxCollider>();
        phone.AddComponent<phoneAudioZone>();
        // Clips fills the phone script's empty clip fields; the ringing source is assigned to it
        // afterwards.
        var call = Clips(phone.AddComponent<phoneScript>());
        call.playthissound = ringing;
        call.other = counter.gameObject;

        var doorkeeper = Make("doorkeeper");
        doorkeeper.AddComponent<AudioSource>();
        doorkeeper.AddComponent<BoxCollider>();
        // The two animators, one on the keeper and one on a separate dungeondoor object, are wired
        // into non-public fields by reflection.
        var keeper = Clips(doorkeeper.AddComponent<DungeonDoorDwarfScript>());
        Serialized(keeper, "myAnimationController", doorkeeper.AddComponent<Animator>());
        Serialized(keeper, "myAnimationController2", Make("dungeondoor").AddComponent<Animator>());

        var trampoline = Make("trampoline");
        trampoline.AddComponent<BoxCollider>();
        var jump = Clips(trampoline.AddComponent<trampolinScript>());
        jump.thePlayer = player;
        jump.playthissound = trampoline.AddComponent<AudioSource>();

        var screen = Make("screen");
        screen.AddComponent<VideoPlayer>().url = "voidgallery.mp4";
        screen.AddComponent<webglvidplayscript>();

        // The texture is named so that a cursor change is told as "cursor image pixelcursor".
        Make("pixelcursor").AddComponent<pixelMauszeiger>().mouseCursor = new Texture2D { name = "pixelcursor" };
    }

    void BuildDungeon()
    {
        var player = Make("player");
        player.AddComponent<BoxCollider>();
        Make("camera").AddComponent<Camera>();
        Make("cursor").AddComponent<nuCursorScript>();
        var music = Make("music").AddComponent<AudioSource>();
        music.clip = Clip("dungeonmusic");

        var door = Make("door");
        door.AddComponent<AudioSource>().clip = Clip("dooropens");
        door.AddComponent<BoxCollider>();
        door.AddComponent<DungeonDoorScript>().PlayerTransform = player.transform;
        var exitdoor = Make("exitdoor");
        exitdoor.AddComponent<AudioSource>().clip = Clip("dooropens");
        exitdoor.AddComponent<BoxCollider>();
        exitdoor.AddComponent<ExitDungeonDoorScript>().PlayerTransform = player.transform;

        for (int i = 1; i <= 2; i++)
        {
            var torch = Make("torch" + i);
            torch.AddComponent<Light>();
            torch.AddComponent<torch_script>();
        }

        // The bar: the barkeeper speaks for it, and opens the board with the beers.
        var barkeeperFace = Make("barkeeperface", false);
        var board = Make("board", false);
        var barkeeper = Make("barkeeper");
        barkeeper.AddComponent<AudioSource>();
        var dwarf = Clips(barkeeper.AddComponent<dwarfScript>());
        dwarf.talkFace = barkeeperFace;
        dwarf.tafel = board;
        // The barkeeper is a button, not a collider target, so clicking him only needs him shown.
        Button(barkeeper, dwarf.ClickDwarf);

        var bar = Clips(Make("bar").AddComponent<BB1script>());
        bar.tafel = board;
        bar.dwarf = barkeeper;
        bar.talkFace = barkeeperFace;
        bar.theMusic = music;
        bar.brightBeerSprite = Make("brightbeer", false);
        bar.mediumBeerSprite = Make("mediumbeer", false);
        bar.darkBeerSprite = Make("darkbeer", false);
        bar.emptyBeerSprite = Make("emptybeer", false);
        bar.drunkByBeer = Make("drunk", false);
        bar.coinstealHider = Make("stealhider", false);
        bar.coinstealButton = Make("steal");
        // Passing the board makes these buttons clickable only while the board is shown.
        Button(Make("beer1"), bar.ClickBeer1, board);
        Button(Make("beer2"), bar.ClickBeer2, board);
        Button(Make("beer3"), bar.ClickBeer3, board);
        var close = Make("close").AddComponent<closeBeer>();
        close.tafel = board;
        Button(close.gameObject, close.CloseTafelFunc, board);
        // The beer sprites start hidden, so their buttons refuse clicks until a script shows them.
        Button(bar.brightBeerSprite, bar.DrinkBrightBeer);
        Button(bar.mediumBeerSprite, bar.DrinkMediumBeer);
        Button(bar.darkBeerSprite, bar.DrinkDarkBeer);
        Button(bar.emptyBeerSprite, bar.RemoveEmptyBeer);
        Button(bar.coinstealButton, bar.StealCoins);

        var goblin = Make("goblin");
        goblin.AddComponent<AudioSource>();
        var goblinTalk = Clips(goblin.AddComponent<goblinScript>());
        goblinTalk.talkFace = Make("goblinface", false);
        Button(goblin, goblinTalk.ClickGoblin);

        var joanna = Make("joanna");
        joanna.AddComponent<AudioSource>();
        var joannaTalk = Clips(joanna.AddComponent<joannaScript>());
        joannaTalk.talkFace = Make("joannaface", false);
        Button(joanna, joannaTalk.ClickJoanna);
        Button(Make("jamon"), joannaTalk.ClickJamon);

        var leave = Make("leave");
        Button(leave, leave.AddComponent<leaveDungeonBarScript>().ExitDungeonBar);
    }

    /// <summary>
    /// Registers the object under its name, replacing any earlier one of that name; shown true
    /// changes nothing, and false hides it.
    /// </summary>
    GameObject Make(string name, bool shown = true)
    {
        var made = objects[name] = new GameObject(name);
        made.SetActive(shown);
        return made;
    }

    /// <summary>
    /// Keyed by the object's name; the shown array holds the button and, when given, its panel.
    /// </summary>
    void Button(GameObject button, Action onClick, GameObject panel = null) =>
        buttons[button.name] = (onClick, panel == null ? new[] { button } : new[] { button, panel });

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Gives each sound field still empty a clip named after it, as the Inspector holds the sound files.
    static T Clips<T>(T script)
    {
        foreach (var field in typeof(T).GetFields().Where(field => field.FieldType == typeof(AudioClip)))
            if (field.GetValue(script) == null) field.SetValue(script, Clip(field.Name.Replace("Clip", "")));
        return script;
    }

    /// <summary>
    /// When no non-public instance field of that name is found, GetField returns null and the
    /// SetValue call throws NullReferenceException.
    /// </summary>
    static void Serialized(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
