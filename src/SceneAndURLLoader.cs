/*
 * Turns the pause menu off before loading a named scene, or opens a URL. The child PauseMenu is
 * found in Awake, before either call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour {
    private PauseMenu m_PauseMenu;
	
	void Awake ()
	{
	    m_PauseMenu = GetComponentInChildren<PauseMenu>();
	}
	
	public void SceneLoad (string sceneName)
	{
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
