/*
 * Base for touch targets: each handler returns false unless overridden, and InputManager ignores
 * what the handlers return.
 */
using UnityEngine;

public abstract class InputBase : MonoBehaviour {
    public bool focus;

    public virtual bool OnTouchDown(Vector2 point) { return false; }
    public virtual bool OnTouchUp(Vector2 point) { return false; }
    public virtual bool OnTouchMove(Vector2 point) { return false; }
    public virtual bool OnTouchExit(Vector2 point) { return false; }
}
