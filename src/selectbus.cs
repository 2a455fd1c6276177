using UnityEngine;

public class selectbus : MonoBehaviour
{
    // The carousel's slots, bus1 to bus6.
    public GameObject[] buses;

    /// <summary>
    /// Stores the slot shown under "selectedbus", which GameManager reads. level_selection on the
    /// same button changes the scene.
    /// </summary>
    public void OnMouseDown()
    {
        for (int i = 0; i < buses.Length; i++)
        {
            if (buses[i].activeInHierarchy)
            {
                PlayerPrefs.SetString("selectedbus", "bus" + (i + 1));
            }
        }
    }
}
