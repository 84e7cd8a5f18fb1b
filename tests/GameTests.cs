/*
 * Drives the menu through MenuScene's Touch and Tap, one frame per call, and checks what the scene
 * then holds or what went to the captured console. xUnit makes a new instance for each test, so
 * the constructor gives every test its own output writer and a rebuilt scene. Both settings are
 * turned on again each time because the stub's PlayerPrefs is static and would otherwise carry one
 * test's changes into the next.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static MenuScene;
using Button = ButtonController.Button;

/// <summary>Each test builds the menu scene as the start does, with sounds and music on.</summary>
public class GameTests {
    readonly StringWriter output = new StringWriter();

    public GameTests() {
        Console.SetOut(output);
        Build();
        // This must run after Build because EnableMusic sets the mute on Instance.music, which
        // Build creates.
        AudioController.EnableSounds(true);
        AudioController.EnableMusic(true);
        // Plays the first frame, where Start reads the stored settings.
        Engine.Frame();
    }

    static string Sprite(Button type) { return Buttons[type].GetComponent<SpriteRenderer>().sprite.name; }
    static Vector2 Centre(Button type) { return Buttons[type].GetComponent<Collider2D>().center; }
    static void Tap(Button type) { MenuScene.Tap(Buttons[type]); }
    static bool SettingsOpen() { return MenuController.Instance.settings_panel.activeSelf; }

    [Fact]
    public void TapOnPlayLoadsPlayground() {
        // The press alone already shows the down sprite, and the release brings the up sprite back
        // and loads Playground.
        Touch(Centre(Button.Play), true, false);
        Assert.Equal("down-on", Sprite(Button.Play));
        Touch(Centre(Button.Play), false, true);
        Assert.Equal("up-on", Sprite(Button.Play));
        Assert.Contains("Scene loaded: Playground", output.ToString());
    }

    [Fact]
    public void OnlyAReleaseOverThePressedButtonFires() {
        Touch(Centre(Button.Settings), true, false);
        // Moving off while still held brings the up sprite back before any release.
        Touch(Empty, false, false);
        Assert.Equal("up-on", Sprite(Button.Settings));
        Touch(Empty, false, true);
        // A press on empty ground focuses nothing, so the later release over Settings reaches no
        // button and the panel stays closed.
        Touch(Empty, true, false);
        Touch(Centre(Button.Settings), false, true);
        Assert.False(SettingsOpen());
        // A second finger on Settings takes focus from Play.
        Touch(Centre(Button.Play), true, false);
        // SetFocus sends OnTouchExit to Play, whose sprite goes back up and whose release never
        // comes, so no scene is loaded.
        Touch(Centre(Button.Settings), true, false);
        Touch(Centre(Button.Settings), false, true);
        Assert.Equal("up-on", Sprite(Button.Play));
        Assert.True(SettingsOpen());
        Assert.DoesNotContain("Scene loaded", output.ToString());
    }

    [Fact]
    public void SoundsToggleClicksOnlyWhileOn() {
        // The click is expected on the tap that turns sounds off but not on the one that turns
        // them on, so it follows the setting as it stood before the tap.
        Tap(Button.Sounds);
        Assert.Equal((false, "up-off", true), (AudioController.IsSoundsEnabled(), Sprite(Button.Sounds), output.ToString().Contains("Sound: click")));
        // Clearing the writer keeps the first tap's click out of the second check.
        output.GetStringBuilder().Clear();
        Tap(Button.Sounds);
        Assert.Equal((true, "up-on", false), (AudioController.IsSoundsEnabled(), Sprite(Button.Sounds), output.ToString().Contains("Sound: click")));
    }

    [Fact]
    public void MusicToggleMutesTheMusic() {
        Tap(Button.Music);
        Assert.Equal((false, "up-off", true), (AudioController.IsMusicEnabled(), Sprite(Button.Music), AudioController.Instance.music.mute));
        Tap(Button.Music);
        Assert.Equal((true, "up-on", false), (AudioController.IsMusicEnabled(), Sprite(Button.Music), AudioController.Instance.music.mute));
    }

    [Fact]
    public void NewSceneShowsTheStoredSettings() {
        // Storing both switches as off before Build shows that PlayerPrefs outlive a rebuilt
        // scene: Start then mutes the music, and both buttons are expected to show the off sprite.
        AudioController.EnableSounds(false);
        AudioController.EnableMusic(false);
        Build();
        Engine.Frame();
        Assert.Equal(("up-off", "up-off", true), (Sprite(Button.Sounds), Sprite(Button.Music), AudioController.Instance.music.mute));
    }

    [Theory]
    [InlineData(Button.Restart, "Scene loaded: Playground")]
    [InlineData(Button.Menu, "Scene loaded: Menu")]
    [InlineData(Button.Purchase, "Purchase SKU_ADMOB: not paid, nothing unlocked")]
    [InlineData(Button.FirePatrol, "songgame\nAnalytics: MoreGames / OpenURL: com.example.songgame / '' / 0")]
    [InlineData(Button.HippoCar, "cargame\nAnalytics: MoreGames / OpenURL: com.example.cargame / '' / 0")]
    [InlineData(Button.HippoMiniGames, "minigames\nAnalytics: MoreGames / OpenURL: com.example.minigames / '' / 0")]
    [InlineData(Button.HippoCafe, "airportgame\nAnalytics: MoreGames / OpenURL: com.example.airportgame / '' / 0")]
    [InlineData(Button.HippoCarnival, "talkingphone\nAnalytics: MoreGames / OpenURL: com.example.talkingphone / '' / 0")]
    [InlineData(Button.HippoBoloto, "puddlesgame\nAnalytics: MoreGames / OpenURL: com.example.puddlesgame / '' / 0")]
    [InlineData(Button.YouTube, "list=PLAYLIST_ID\nAnalytics: YouTubeVideo / hippo peppa / '' / 0")]
    [InlineData(Button.OBTAVEL, "Open URL: http://www.studio.example/")]
    public void ButtonsPrintWhatTheyDoLast(Button type, string printed) {
        Tap(type);
        // EndsWith checks the tail of all output, so where two lines are expected the first only
        // needs to end with the given text, and each button must print these lines last.
        Assert.EndsWith(printed + "\n", output.ToString());
    }

    [Fact]
    public void SettingsOpensAndClosesThePanelWithOrWithoutAClickSound() {
        // A missing click sound is expected to print a warning naming the button, while the panel
        // still toggles.
        Buttons[Button.Settings].click_sound = null;
        Tap(Button.Settings);
        Assert.True(SettingsOpen());
        Assert.Contains("WARNING: Click sound is not attached to button 'Settings'", output.ToString());
        Tap(Button.Settings);
        Assert.False(SettingsOpen());
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt() {
        Tap(Button.Pause);
        Assert.Equal(0f, Time.timeScale);
        Tap(Button.Resume);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CharacterAnimations() {
        // These calls are made directly with no frame, so the tracks are checked at once;
        // RabbitBump is expected to queue a looping Dead after a single Bump.
        Animations.ZebraJump();
        Animations.GeorgeSad();
        Animations.RabbitBump();
        Assert.Equal(("Jump looping", "Dance2Bad looping", "Bump once, then Dead looping"), (Track(Animations.ZebraAnimator), Track(Animations.GeorgeAnimator), Track(Animations.RabbitAnimator)));
        Animations.AllWalk();
        Assert.All(Skeletons(), s => Assert.Equal("Walk looping", Track(s)));
    }

    [Fact]
    public void AllJumpHasEveryoneJumpingWithinASecond() {
        Animations.AllJump();
        // Waits 1.2 seconds of real time, because the DOVirtual stub fires delayed calls on a
        // timer that no frame drives.
        Thread.Sleep(1200);
        Assert.All(Skeletons(), s => Assert.Equal("Jump looping", Track(s)));
    }

    [Fact]
    public void SetSpineAnimationIgnoresAnEmptyNameAndWarnsOfAMissingSkeleton() {
        Animations.AlexJump();
        // An empty name is expected to change nothing, leaving Jump looping.
        Animations.SetSpineAnimation(Animations.AlexAnimator, string.Empty, "Dead");
        Assert.Equal("Jump looping", Track(Animations.AlexAnimator));
        // With the field null, AlexJump is expected to print a warning rather than throw.
        Animations.AlexAnimator = null;
        Animations.AlexJump();
        Assert.Contains("WARNING ! SkeletonAnimation is NULL", output.ToString());
    }
}
