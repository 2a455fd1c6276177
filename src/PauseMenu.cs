using UnityEngine;

/// <summary>
/// Pause menu under a SceneAndURLLoader.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Resumes play the way resume does: time and audio are global, so both are restored.
    /// </summary>
    public void MenuOff()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
    }
}
