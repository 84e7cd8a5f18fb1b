/*
 * Turns touch input from the InputManager into sprite-swapping button presses and sends each press
 * to an action chosen by the serialized Button type. A touch down takes input focus and shows the
 * pressed sprite. While focus is held, moves keep the sprite in step with whether the finger is
 * still over the collider. A release inside the collider plays the click sound and runs the
 * action. Actions toggle audio settings, change scenes, pause or resume time, start a purchase, or
 * open an external page and log an analytics event.
 */
using UnityEngine;

public class ButtonController : InputBase {

    public enum Button {
        Sounds,
        Music,
        Play,
        Settings,
        Pause,
        Resume,
        Menu,
        Restart,
        Purchase,
        FirePatrol,
        HippoCar,
        HippoMiniGames,
        HippoCafe,
        HippoCarnival,
        HippoBoloto,
        YouTube,
        OBTAVEL
    }
    public Button type;
    /// <summary>
    /// Indexed by state: 0 is up and 1 is pressed for every button. Radio buttons also use 2 and 3
    /// as the up and pressed sprites when is_enabled is false, so they need four entries.
    /// </summary>
    public Sprite[] sprites;
    /// <summary>
    /// Marks an on/off toggle whose sprite reflects is_enabled.
    /// </summary>
    public bool radio;

    public bool is_enabled = true;

    public AudioClip click_sound;

    private SpriteRenderer button_renderer;
    
    /// <summary>
    /// The renderer is cached in Awake so that the ButtonUp call in Start's Init already has it.
    /// Without a SpriteRenderer, every sprite update is skipped.
    /// </summary>
    void Awake() {
        button_renderer = gameObject.GetComponent<SpriteRenderer>();
    }

    void Start () {
        Init();
    }
    
    public void Init() {
        // For Music and Sounds radio buttons, the flag is taken from AudioController before the
        // first sprite is drawn. Other radio types keep their inspector value.
        if (radio) {
            if (type == Button.Music) SwitchRadio(AudioController.IsMusicEnabled());
            else if (type == Button.Sounds) SwitchRadio(AudioController.IsSoundsEnabled());
        }
        ButtonUp();
    }

    public void SetButtonState(bool enable)
    {
        is_enabled = enable;
        ButtonUp();
    }

    void SwitchRadio(bool enable) {
        // Sets the flag without redrawing; Init redraws right after.
        is_enabled = enable;
    }
    #region Button Events

    public void SoundsButton() {

        // Toggling first and then reading the setting back keeps the sprite matched to what
        // AudioController actually stores.
        AudioController.EnableSounds(!AudioController.IsSoundsEnabled());
        SetButtonState(AudioController.IsSoundsEnabled());
    }
    public void MusicButton() {

        AudioController.EnableMusic(!AudioController.IsMusicEnabled());
		SetButtonState(AudioController.IsMusicEnabled());
     }

    public void OBTAVELButton()
    {
        Application.OpenURL("http://www.studio.example/");
    }

    public void FirePatrol()
    {
        Application.OpenURL("market://details?id=com.example.songgame");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.songgame", "MoreGames", string.Empty, 0);
    }
    public void HippoCar()
    {
        Application.OpenURL("market://details?id=com.example.cargame");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.cargame", "MoreGames", string.Empty, 0);
    }
    public void HippoMiniGames()
    {
        Application.OpenURL("market://details?id=com.example.minigames");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.minigames", "MoreGames", string.Empty, 0);
    }
    public void HippoCafe()
    {
        Application.OpenURL("market://details?id=com.example.airportgame");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.airportgame", "MoreGames", string.Empty, 0);
    }
    public void HippoCarnival()
    {
        Application.OpenURL("market://details?id=com.example.talkingphone");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.talkingphone", "MoreGames", string.Empty, 0);
    }

    public void HippoBolotoButton()
    {
        Application.OpenURL("market://details?id=com.example.puddlesgame");
        GoogleAnalytics.Instance.LogEvent("OpenURL: com.example.puddlesgame", "MoreGames", string.Empty, 0);
    }
    public void PlayButton() { 
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground); 
	}
	public void SettingsButton() { 
        MenuController.Instance.SetingButtonAction();
	}
	public void MenuButton() { 
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Menu); 
	}
	public void PauseButton() {
		// Scaled time stops until ResumeButton sets it back to 1.
		Time.timeScale = 0f;
	}

    public void YouTubeButton()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=VIDEO_ID&list=PLAYLIST_ID");
        GoogleAnalytics.Instance.LogEvent("hippo peppa", "YouTubeVideo", string.Empty, 0);
    }
	public void ResumeButton() {
		Time.timeScale = 1f;
	}
	public void RestartButton() { 
		// Restart loads the same Playground scene as Play.
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground); 
	}
	public void PurchaseButton() {
		BillingManager.Instance.Purchase(BillingManager.Products.SKU_ADMOB);
	}
    #endregion

    #region Consumer

    public void OnButtonPress() {
        // A missing clip only logs a warning; the action below still runs.
        if (click_sound != null) AudioController.PlaySound(click_sound);
        else Debug.Log("WARNING: Click sound is not attached to button '" + gameObject.name + "'");
        // Every Button value has a case here.
        switch (type) {
            case Button.Sounds: SoundsButton(); break;
            case Button.Music: MusicButton(); break;

            case Button.Play: PlayButton(); break;
            case Button.Settings: SettingsButton(); break;

            case Button.Menu: MenuButton(); break;
            case Button.Pause: PauseButton(); break;

            case Button.Resume: ResumeButton(); break;
            case Button.Restart: RestartButton(); break;

            case Button.Purchase: PurchaseButton(); break;
            case Button.FirePatrol: FirePatrol(); break;
            case Button.HippoCar: HippoCar(); break;
            case Button.HippoMiniGames: HippoMiniGames(); break;
            case Button.HippoCafe: HippoCafe(); break;
            case Button.HippoCarnival: HippoCarnival(); break;
            case Button.HippoBoloto: HippoBolotoButton(); break;
            case Button.YouTube: YouTubeButton(); break;
            case Button.OBTAVEL: OBTAVELButton(); break;
        }
    }

    public void ButtonDown() {
        if (button_renderer != null)
        {
            // Example: a radio Music button with music off is drawn pressed with sprites[3].
            if (radio) button_renderer.sprite = is_enabled ? sprites[1] : sprites[3];
            else button_renderer.sprite = sprites[1];
        }
    }

    public void ButtonUp() {
        if (button_renderer != null)
        {
            if (radio) button_renderer.sprite = is_enabled ? sprites[0] : sprites[2];
            else button_renderer.sprite = sprites[0];
        }
    }

    #endregion

    #region InputManager Events
    public override bool OnTouchDown(Vector2 point)
    {
        // Focus is taken with the InputManager before the pressed sprite is drawn. The later move
        // and release handlers act only while focus is set.
        focus = true;
        InputManager.Instance.SetFocus(GetComponent<InputBase>());
        ButtonDown();
        return true;
    }
    public override bool OnTouchUp(Vector2 point)
    {
        if(focus){
            focus = false;
            InputManager.Instance.RemoveFocus(GetComponent<InputBase>());
            ButtonUp();
            // Only a release still over the collider counts as a press, so dragging off and
            // letting go cancels it.
            if (gameObject.GetComponent<Collider2D>().OverlapPoint(point))
                OnButtonPress();
        }
        return true;
    }
    public override bool OnTouchMove(Vector2 point)
    {
        if (focus) {
            // Sliding off shows the up sprite and sliding back shows it pressed again, which
            // previews whether a release would fire.
            if (gameObject.GetComponent<Collider2D>().OverlapPoint(point)) ButtonDown();
            else ButtonUp();
        }
        return true;
    }
    public override bool OnTouchExit(Vector2 point)
    {
        // Losing the touch clears focus and restores the up sprite without running the action.
        focus = false;
        ButtonUp();
        return true;
    }
    #endregion
}
