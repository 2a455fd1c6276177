/*
 * Exercises the menu and scene-flow scripts: buttons that load scenes at once or after a delay,
 * pause and resume controls that set Time.timeScale and AudioListener.pause, the quit dialog,
 * sound toggles, store links and a few scene utilities. Where it matters, a test first puts time
 * and audio into a paused state. It then triggers the script by a direct call, SendMessage, or key
 * and mouse state set on Host. Finally it checks the active scene, PlayerPrefs keys, or Host's
 * record of opened URLs and quitting. Scene loads destroy the objects made earlier, which several
 * tests confirm through Unity's overloaded null comparison on the script.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// The tests read an empty name as no scene loaded yet.
    /// </summary>
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>
    /// SetTarget is private, so target can only be set through a message by name such as
    /// SendMessage.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public Transform target;

        void SetTarget(Transform t) => target = t;
    }

    [Fact]
    public void PlaygameStartsTimeAndLoadsScenes()
    {
        Time.timeScale = 0f;
        var play = Make<playgame>();
        // One frame is enough for playgame to set the time scale back to 1.
        Host.Step(0.1f);
        Assert.Equal(1f, Time.timeScale);

        // The click loads Bus_Selection, and the load destroys the object holding the script, so
        // the script compares equal to null.
        play.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("Bus_Selection", Active);
        Assert.True(play == null);

        // OnMouseDown2 can still be called on the destroyed script, and it loads MainMenu.
        play.OnMouseDown2();
        Assert.Equal("MainMenu", Active);
    }

    [Fact]
    public void LevelSelectionLoadsAfterOneSecondOfScaledTime()
    {
        var select = Make<level_selection>(s => s.levelname = "FreeRoam");
        select.gameObject.SendMessage("OnMouseDown");

        // Two seconds at time scale zero count for nothing; at scale 1 the first 0.5 s still falls
        // short, and only the second half-second completes the one-second wait.
        Time.timeScale = 0f;
        Host.Run(2f, 0.5f);
        Assert.Equal("", Active);
        Time.timeScale = 1f;
        Host.Step(0.5f);
        Assert.Equal("", Active);
        Assert.Equal("", PlayerPrefs.GetString("leveltoloadz"));

        Host.Step(0.5f);
        Assert.Equal("LoadingLevel", Active);
        // The level name is stored for the loading scene only when the load happens, not at the
        // click.
        Assert.Equal("FreeRoam", PlayerPrefs.GetString("leveltoloadz"));
    }

    [Fact]
    public void LoadingscriptLoadsFreeRoamAfterThreeSeconds()
    {
        Make<loadingscript>();
        // The zero-length step lets the script start before any time passes; 2.9 s then falls
        // short, and the next 0.1 s reaches three seconds.
        Host.Step(0f);
        Host.Step(2.9f);
        Assert.Equal("", Active);

        Host.Step(0.1f);
        Assert.Equal("FreeRoam", Active);
    }

    [Fact]
    public void ResumeUnpausesAndNextLevelSavesAndLoads()
    {
        var pauseMenu = Obj("PauseMenu");
        var resume = Make<resume>(r => { r.pausemenu = pauseMenu; r.levelname = "Level2"; });
        Time.timeScale = 0f;
        AudioListener.pause = true;

        // Resuming undoes both pause switches and hides the pause menu.
        resume.OnMouseDown();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(pauseMenu.activeSelf);

        Time.timeScale = 0f;
        // nextlevel also restores time, saves the level name under savedlevel and loads that
        // level.
        resume.nextlevel();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Level2", PlayerPrefs.GetString("savedlevel"));
        Assert.Equal("Level2", Active);
    }

    [Fact]
    public void RestartlevelUnpausesAndReloadsTheActiveScene()
    {
        SceneManager.LoadScene("FreeRoam");
        var restart = Make<restartlevel>();
        Host.Step(0.1f);
        Time.timeScale = 0f;
        AudioListener.pause = true;

        // The same scene is loaded again, which destroys the script, and time and audio are
        // unpaused.
        restart.OnMouseDown();

        Assert.Equal("FreeRoam", Active);
        Assert.True(restart == null);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void QuitDialogOpensOnEscapeClosesOnClickAndQuits()
    {
        var dialog = Hidden("ExitDialog");
        Make<quitdialogueopen>(q => q.exitdialoguebox = dialog);
        var close = Make<close_dialogue>(c => c.dialogbox = dialog);
        var quit = Make<quitgame>();
        AudioListener.pause = true;

        // After one frame the dialog is still hidden and these scripts have unpaused audio.
        Host.Step(0.1f);
        Assert.False(dialog.activeSelf);
        Assert.False(AudioListener.pause);

        // Holding Escape during a frame opens the dialog.
        Host.keysHeld.Add(KeyCode.Escape);
        Host.Step(0.1f);
        Assert.True(dialog.activeSelf);

        Host.keysHeld.Clear();
        // A click on the close script hides the dialog again.
        close.gameObject.SendMessage("OnMouseDown");
        Host.Step(0.1f);
        Assert.False(dialog.activeSelf);

        Assert.False(Host.quit);
        quit.exitgame();
        Assert.True(Host.quit);

        Host.quit = false;
        // While an incentivized ad is reported as available, exitgame does not quit at once;
        // quitting waits until the ad closes.
        Heyzap.HZIncentivizedAd.available = true;
        quit.exitgame();
        Assert.False(Host.quit);
        Heyzap.HZIncentivizedAd.Close();
        Assert.True(Host.quit);
    }

    [Fact]
    public void SoundOffAndOnSaveAndSwitchAudio()
    {
        GameObject on = Obj("musicon"), off = Obj("musicoff");
        var sound = Make<sound>(s => { s.musicon = on; s.musicoff = off; });

        // sound stores 0 or 1 under the sound key, pauses or resumes all audio, and shows the
        // matching icon.
        sound.soundoff();
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(AudioListener.pause);
        Assert.True(off.activeSelf);
        Assert.False(on.activeSelf);

        sound.soundon();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.False(AudioListener.pause);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
    }

    [Fact]
    public void FeedbackAndMoreAppsOpenStorePages()
    {
        Make<feedback>().gameObject.SendMessage("OnMouseDown");
        Make<moreapps>().gameObject.SendMessage("OnMouseDown");

        // Each opens one URL: a store details page for feedback and a developer page for more
        // apps.
        Assert.Equal(2, Host.openedURLs.Count);
        Assert.Contains("details?id=", Host.openedURLs[0]);
        Assert.Contains("developer?id=", Host.openedURLs[1]);
    }

    [Fact]
    public void LevelResetReloadsTheFirstScene()
    {
        SceneManager.LoadScene("CircuitRace");
        var reset = Make<LevelReset>();

        // A click reloads the active scene, CircuitRace here, which destroys the script.
        reset.OnPointerClick(new PointerEventData());

        Assert.Equal("CircuitRace", Active);
        Assert.True(reset == null);
    }

    [Fact]
    public void SceneAndURLLoaderResumesThroughItsPauseMenu()
    {
        var root = Obj("Menu");
        // The PauseMenu sits on a child of the loader's object; the loader without one throws
        // NullReferenceException on SceneLoad.
        Make<PauseMenu>(null, Obj("Pause", parent: root.transform));
        var loader = Make<SceneAndURLLoader>(null, root);
        var bare = Make<SceneAndURLLoader>();
        Time.timeScale = 0f;
        AudioListener.pause = true;

        // LoadURL passes the address to Host unchanged.
        loader.LoadURL("https://example.com/");
        Assert.Equal("https://example.com/", Host.openedURLs[0]);
        Assert.Throws<System.NullReferenceException>(() => bare.SceneLoad("MainMenu"));

        // SceneLoad resumes time and audio through that pause menu and then loads the scene.
        loader.SceneLoad("MainMenu");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal("MainMenu", Active);
    }

    [Fact]
    public void MenuSceneLoaderMakesOneMenuCopy()
    {
        var menu = Obj("MenuUI", "Menu");
        Make<MenuSceneLoader>(m => m.menuUI = menu);
        // After 0.3 s there is the original plus exactly one copy, named with Instantiate's
        // "(Clone)" suffix.
        Host.Run(0.3f);

        var menus = GameObject.FindGameObjectsWithTag("Menu");
        Assert.Equal(2, menus.Length);
        Assert.Equal("MenuUI(Clone)", menus[1].name);
    }

    [Fact]
    public void CameraSwitchCyclesThroughItsObjects()
    {
        GameObject a = Obj("CamA"), b = Hidden("CamB"), c = Hidden("CamC");
        var label = Obj("Label").AddComponent<Text>();
        var cams = Make<CameraSwitch>(s => { s.objects = new[] { a, b, c }; s.text = label; });
        // The label already shows the first object's name as soon as the script is enabled.
        Assert.Equal("CamA", label.text);

        // Each call hides the current object, shows the next one and puts its name on the label;
        // after the third object it wraps back to the first.
        cams.NextCamera();
        Assert.Equal(new[] { false, true, false }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });
        Assert.Equal("CamB", label.text);

        cams.NextCamera();
        cams.NextCamera();
        Assert.Equal(new[] { true, false, false }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });
        Assert.Equal("CamA", label.text);
    }

    [Fact]
    public void PlaceTargetWithMouseMovesTargetToTheClickedSurface()
    {
        Obj("Camera", "MainCamera").AddComponent<Camera>();
        var wall = Obj("Wall");
        wall.transform.position = new Vector3(0, 0, 10);
        wall.AddComponent<Collider>();
        var receiver = Make<Receiver>();
        var place = Make<UnityStandardAssets.SceneUtils.PlaceTargetWithMouse>(p => p.setTargetOn = receiver.gameObject);
        Host.Step(0.1f);

        // A click at screen origin leaves the object in place and sets no target.
        Host.mousePosition = new Vector3(0, 0, 0);
        Host.mouseButtonDown = 0;
        Host.Step(0.1f);
        Assert.Equal(Vector3.zero, place.transform.position);
        Assert.Null(receiver.target);

        // A click at (400, 300) moves the object to (0, 0, 8) and hands its transform to the
        // receiver.
        Host.mousePosition = new Vector3(400, 300, 0);
        Host.mouseButtonDown = 0;
        Host.Step(0.1f);
        Assert.Equal(new Vector3(0, 0, 8f), place.transform.position);
        Assert.Same(place.transform, receiver.target);
    }
}
