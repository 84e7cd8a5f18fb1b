/*
 * Holds the settings panel and flips whether it is active on each SetingButtonAction call.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
    public static MenuController Instance;

    public GameObject settings_panel;

    void Awake() {
        Instance = this;
    }

    public void SetingButtonAction() {
        settings_panel.SetActive(!settings_panel.activeSelf);
    }
}
