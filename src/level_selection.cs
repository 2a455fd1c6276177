/*
 * On click, waits one second in a coroutine, then stores levelname in PlayerPrefs under
 * "leveltoloadz" and loads the "LoadingLevel" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class level_selection : MonoBehaviour
{

    public string levelname;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        StartCoroutine(LoadingPage());
    }


    IEnumerator LoadingPage()
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 this wait would not finish.
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetString("leveltoloadz", levelname);
        Application.LoadLevel("LoadingLevel");
    }





}
