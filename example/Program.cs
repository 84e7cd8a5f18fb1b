/*
 * Reads standard input until it ends and runs one command per line against the scene that
 * MenuScene keeps in static fields. A line naming a Button member taps that button, while "slide "
 * before the name presses it and lets go at an empty point; either way the button's sprite, the
 * settings panel, the music mute and the time scale are printed. A line naming a parameterless
 * method declared on AnimationsController calls it, and "wait" sleeps instead; both then print
 * every character's track 0.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Button = ButtonController.Button;

// The start: builds the menu scene, plays its first frame, then runs a command a line.
MenuScene.Build();
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null) {
    string name = line.StartsWith("slide ") ? line.Substring(6) : line;
    // The method is looked up by the whole line, so a "slide " line never finds one, and
    // DeclaredOnly keeps out methods inherited from MonoBehaviour and its bases.
    MethodInfo job = typeof(AnimationsController).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    // Enum.IsDefined with a string matches a member name exactly, case included, so "play" or a
    // number is not a button.
    if (Enum.IsDefined(typeof(Button), name)) {
        ButtonController button = MenuScene.Buttons[Enum.Parse<Button>(name)];
        if (name == line) MenuScene.Tap(button);
        else MenuScene.Slide(button);
        Console.WriteLine(name + ": " + button.GetComponent<SpriteRenderer>().sprite.name
            + ", settings " + (MenuController.Instance.settings_panel.activeSelf ? "open" : "closed")
            + ", music " + (AudioController.Instance.music.mute ? "muted" : "on") + ", time scale " + Time.timeScale);
    }
    else if (line == "wait" || job != null && job.GetParameters().Length == 0) {
        if (job != null) job.Invoke(MenuScene.Animations, null);
        else Thread.Sleep(1100);
        foreach (SkeletonAnimation skeleton in MenuScene.Skeletons())
            Console.WriteLine(skeleton.gameObject.name + ": " + MenuScene.Track(skeleton));
    }
    else Console.WriteLine("'" + line + "' is not a command");
}

/// <summary>The menu scene, made in code as a scene file would make it, and a finger on the screen.</summary>
public static class MenuScene {
    public static Dictionary<Button, ButtonController> Buttons;
    public static AnimationsController Animations;
    /// <summary>
    /// Each name plus "Animator" must be a public field of AnimationsController, because Build and
    /// Skeletons reach it by reflection; for an unknown name GetField gives null and the call on it
    /// throws.
    /// </summary>
    static readonly string[] Characters = { "Alex", "George", "Peppa", "Rabbit", "Zebra" };
    /// <summary>
    /// No button covers this point: button centres sit at x = ±1, ±3 and ±5, so x = 0 is one unit
    /// from the nearest, beyond the 0.75 half width.
    /// </summary>
    public static readonly Vector2 Empty = new Vector2(0f, 4f);

    /// <summary>
    /// Order counts: NewScene drops the earlier objects first, and AddComponent runs Awake at once,
    /// so each Instance is set as it is made and the audio sources are assigned before Start. Build
    /// plays no frame, so the caller must call Engine.Frame for Start to run.
    /// </summary>
    public static void Build() {
        Engine.NewScene();
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("InputManager").AddComponent<InputManager>();
        AudioController audio = new GameObject("AudioController").AddComponent<AudioController>();
        audio.music = new GameObject("Music").AddComponent<AudioSource>();
        audio.sounds = new GameObject("Sounds").AddComponent<AudioSource>();
        new GameObject("GameManager").AddComponent<GameManager>();
        GameObject panel = new GameObject("SettingsPanel");
        panel.SetActive(false);
        new GameObject("MenuController").AddComponent<MenuController>().settings_panel = panel;

        Animations = new GameObject("AnimationsController").AddComponent<AnimationsController>();
        foreach (string name in Characters)
            typeof(AnimationsController).GetField(name + "Animator").SetValue(Animations, new GameObject(name).AddComponent<SkeletonAnimation>());

        Sprite[] sprites = { new Sprite { name = "up-on" }, new Sprite { name = "down-on" }, new Sprite { name = "up-off" }, new Sprite { name = "down-off" } };
        AudioClip click = new AudioClip { name = "click" };
        Buttons = new Dictionary<Button, ButtonController>();
        foreach (Button type in Enum.GetValues<Button>()) {
            GameObject item = new GameObject(type.ToString());
            item.AddComponent<SpriteRenderer>();
            // Six a row, two units apart.
            Collider2D box = item.AddComponent<Collider2D>();
            // Value 7, for instance, gives x = 7 % 6 * 2 - 5 = -3 and y = 7 / 6 * 2 - 2 = 0; value
            // 0 sits at (-5, -2).
            box.center = new Vector2((int)type % 6 * 2 - 5, (int)type / 6 * 2 - 2);
            // A 1.5 square leaves 0.5 between neighbours, so a point lies on at most one button.
            box.size = new Vector2(1.5f, 1.5f);
            ButtonController button = Buttons[type] = item.AddComponent<ButtonController>();
            button.type = type;
            button.sprites = sprites;
            button.click_sound = click;
            button.radio = type == Button.Sounds || type == Button.Music;
        }
    }

    /// <summary>Sets the mouse at a world point for the next frame, then plays that frame.</summary>
    public static void Touch(Vector2 point, bool press, bool release) {
        // The world point goes to screen space because InputManager turns the mouse back into
        // world space; the press and release flags hold for this frame only, since Frame clears
        // them.
        Input.SetMouse(Camera.main.WorldToScreenPoint(point), press, release);
        Engine.Frame();
    }

    public static void Tap(ButtonController button) {
        Touch(button.GetComponent<Collider2D>().center, true, false);
        Touch(button.GetComponent<Collider2D>().center, false, true);
    }

    public static void Slide(ButtonController button) {
        Touch(button.GetComponent<Collider2D>().center, true, false);
        Touch(Empty, false, false);
        Touch(Empty, false, true);
    }

    public static SkeletonAnimation[] Skeletons() {
        return Array.ConvertAll(Characters, name => (SkeletonAnimation)typeof(AnimationsController).GetField(name + "Animator").GetValue(Animations));
    }

    /// <summary>Track 0: its animation, whether it loops, and what is queued after it.</summary>
    public static string Track(SkeletonAnimation skeleton) {
        // Follows Next from the current entry of track 0, so Bump queued before a looping Dead
        // reads "Bump once, then Dead looping", and an empty track gives "nothing".
        string text = "";
        for (Spine.TrackEntry entry = skeleton.state.GetCurrent(0); entry != null; entry = entry.Next)
            text += (text == "" ? "" : ", then ") + entry.Animation + (entry.Loop ? " looping" : " once");
        return text == "" ? "nothing" : text;
    }
}
