/*
 * Each frame turns the mouse into a world point and handles a press, a hold or a release, checked
 * in that order. Focus changes only through SetFocus and RemoveFocus, so a target must claim it on
 * its press to receive the moves and the release.
 */
using UnityEngine;

/// <summary>A touch comes as the mouse. A press goes to the InputBase under it, moves and release to the focus.</summary>
public class InputManager : MonoBehaviour {
    public static InputManager Instance;

    private InputBase focused;
    private Vector2 point;

    void Awake() {
        Instance = this;
    }

    void Update() {
        point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0)) {
            Collider2D hit = Physics2D.OverlapPoint(point);
            InputBase input = (hit != null) ? hit.GetComponent<InputBase>() : null;
            if (input != null) input.OnTouchDown(point);
        }
        else if (Input.GetMouseButton(0)) {
            if (focused != null) focused.OnTouchMove(point);
        }
        else if (Input.GetMouseButtonUp(0) && focused != null) focused.OnTouchUp(point);
    }

    public void SetFocus(InputBase input) {
        // The old focus is told at the last known point that the touch has left it.
        if (focused != null && focused != input) focused.OnTouchExit(point);
        focused = input;
    }

    public void RemoveFocus(InputBase input) {
        if (focused == input) focused = null;
    }
}
