// Does the Unity player's part: builds the level "test" and starts its spec script, each time a script asks for the level.
using UnityEngine;

public static class Player {
    public static void Main() {
        Play<specs>();
    }
    public static void Play<T>() where T : gunpowder, new() {
        Application.levelToLoad = "test";
        while (Application.levelToLoad != null) {
            // Cleared before the script starts, so the loop ends on the first load whose script
            // asks for no further level.
            Application.levelToLoad = null;
            GameObject.scene.Clear();
            new GameObject("box").transform.position = new Vector3(1, 0, 0);
            new GameObject("ball").transform.position = new Vector3(0, 1, 4);
            new T().Start();
        }
    }
}
