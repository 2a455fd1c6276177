/*
 * Cycles through objects one at a time, keeping only the chosen one active and showing its name in
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {
    public GameObject[] objects; // ObjectsToSwitchBetween

    public Text text;

    private int m_CurrentActiveObject;

    private void OnEnable()
    {
        // Assumes objects is not empty; the index starts at 0.
        text.text = objects[m_CurrentActiveObject].name;
    }
    
    public void NextCamera()
    {
        // Wraps past the last index: with 3 objects, index 2 goes to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;

        text.text = objects[m_CurrentActiveObject].name;
    }
}
