using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    public static GameManager Instance;

    // Each value is the name of a scene.
    public enum Scenes {
        Menu,
        Playground
    }

    void Awake() {
        Instance = this;
    }

    public void LayoutTransition(Scenes scene) {
        SceneManager.LoadScene(scene.ToString());
    }
}
