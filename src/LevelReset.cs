/*
 * Reloads the first of the currently loaded scenes, by name, when this object is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler {
   

    public void OnPointerClick(PointerEventData data)
    {
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
