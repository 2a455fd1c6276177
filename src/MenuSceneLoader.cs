/*
 * Creates one menuUI instance on Awake and keeps it in m_Go.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
	public GameObject menuUI;
	GameObject m_Go;
	// Use this for initialization
	void Awake ()
	{
		if (m_Go == null)
		{
			m_Go = Instantiate(menuUI);
		}
		
	}
}
