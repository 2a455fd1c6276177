/*
 * Drives the racing scripts through the host clock and checks what each one changes. Covered are
 * the GameManager's nitro slider and boost effects, its speed-based nitro display, the finishing
 * lines that pay cash through PlayerPrefs and stop time, and the circuit's lap gate. Also covered
 * are the trigger that loads the circuit race, the stuck-car move to a waypoint and the wheel
 * visuals. Tests build objects with the shared helpers, advance with Host.Step or Host.Run, and
 * read back UI text, slider values, active flags, scene names and transforms. Tests that check
 * cash set it first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : HostTest
{
    [Fact]
    public void NitroDrainsWhileHeldPushesThePlayerAndRefillsAfterRelease()
    {
        PlayerPrefs.SetInt("Cash", 300);
        GameManager game = MakeGameManager();
        var particles = GameObject.FindWithTag("Booster").GetComponent<ParticleSystem>();
        // Within 1.2 seconds the cash label shows the saved Cash.
        Host.Run(1.2f);
        Assert.Equal("Cash: 300", game.text.text);

        // Holding boost for 0.5 seconds brings the slider to 85, pushes the player along +z, and
        // turns on the vignette and the booster particles.
        game.Boost();
        Host.Step(0.5f);
        Assert.Equal(85f, game.Nitroslider.value, 3);
        Assert.True(game.player.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.True(game.post.vignette.enabled);
        Assert.True(particles.isPlaying);

        // Three more seconds empty the slider, and at 0 the boost effects switch off even before
        // release.
        Host.Run(3f);
        Assert.Equal(0f, game.Nitroslider.value);
        Assert.False(game.post.vignette.enabled);
        Assert.False(particles.isPlaying);

        // bf releases the boost; one second later the slider has refilled to 11.
        game.bf();
        Host.Step(1f);
        Assert.Equal(11f, game.Nitroslider.value, 3);
    }

    [Fact]
    public void SpeedCheckShowsNitroAboveFiveAndHidesItBelow()
    {
        GameManager game = MakeGameManager();
        var body = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 6);
        game.Nitro.SetActive(false);
        // A speed of 6 brings the hidden Nitro back within 1.5 seconds.
        Host.Run(1.5f);
        Assert.True(game.Nitro.activeSelf);

        game.post.motionBlur.enabled = true;
        game.boostParticle.GetComponent<ParticleSystem>().Play();
        // Dropping to 4 hides Nitro, turns motion blur off and stops the boost particles within
        // one step.
        body.velocity = new Vector3(0, 0, 4);
        Host.Step(0.1f);
        Assert.False(game.Nitro.activeSelf);
        Assert.False(game.post.motionBlur.enabled);
        Assert.False(game.boostParticle.GetComponent<ParticleSystem>().isPlaying);
    }

    FinishingLineScript MakeLine(GameManager game, GameObject win, GameObject lose) =>
        Make<FinishingLineScript>(f => { f.gameM = game; f.youWin = win; f.youlose = lose; });

    [Fact]
    public void FinishingLinePaysTheFirstPlayerAcross()
    {
        PlayerPrefs.SetInt("Cash", 500);
        GameObject win = Hidden("YouWin"), lose = Hidden("YouLose");
        var line = MakeLine(MakeGameManager(), win, lose);
        Host.Step(0.1f);

        // The player crossing first adds 100 cash, shows YouWin and sets timeScale to 0.
        line.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.True(win.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // After Host.Reset, an enemy crossing first shows YouLose, and a later player crossing
        // pays nothing.
        Host.Reset();
        PlayerPrefs.SetInt("Cash", 500);
        lose = Hidden("YouLose");
        line = MakeLine(MakeGameManager(), Obj("YouWin"), lose);
        Host.Step(0.1f);
        line.gameObject.SendMessage("OnTriggerEnter", Col("EnemyCol"));
        Assert.True(lose.activeSelf);
        line.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void CircuitLineCountsLapsAndDecidesOnTheSecond()
    {
        PlayerPrefs.SetInt("Cash", 500);
        GameObject win = Hidden("YouWin"), lose = Hidden("YouLose");
        var label = Obj("CashText").AddComponent<Text>();
        var gate = Obj("LastCollider").AddComponent<Collider>();
        var line = Make<FinishingLineCircuit>(f => { f.gameM = MakeGameManager(); f.youWin = win; f.youlose = lose; f.text = label; f.lastCollider = gate.gameObject; });
        Host.Step(0.1f);

        // Two player crossings 2 seconds apart count one lap and set the gate collider's
        // isTrigger.
        line.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Host.Run(2f);
        line.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Assert.Equal(1, line.lapCounter);
        Assert.True(gate.isTrigger);

        // The gate stops being a trigger within 3 more seconds.
        Host.Run(3f);
        Assert.False(gate.isTrigger);
        // On the deciding lap the enemy's first crossing does not count as a loss. The player's
        // crossing then pays 100, shows YouWin, writes "Cash : 600" to the label and stops time.
        line.gameObject.SendMessage("OnTriggerEnter", Col("EnemyCol"));
        line.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.True(win.activeSelf);
        Assert.Equal("Cash : 600", label.text);
        Assert.Equal(0f, Time.timeScale);

        // timeScale goes back to 1 so the five-second run advances; the enemy's next crossing then
        // shows YouLose.
        Time.timeScale = 1f;
        Host.Run(5f);
        Assert.False(lose.activeSelf);
        line.gameObject.SendMessage("OnTriggerEnter", Col("EnemyCol"));
        Assert.True(lose.activeSelf);
    }

    [Fact]
    public void CircuitRaceTriggerLoadsTheRaceForThePlayerOnly()
    {
        var trigger = Make<CircuitRaceScript>();

        // An enemy entering leaves the active scene name empty; only the player's entry loads
        // CircuitRace.
        trigger.gameObject.SendMessage("OnTriggerEnter", Col("EnemyCol"));
        Assert.Equal("", SceneManager.GetActiveScene().name);

        trigger.gameObject.SendMessage("OnTriggerEnter", Col("PlayerCol"));
        Assert.Equal("CircuitRace", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StuckCarMovesToTheNearestWayPointAfterThreeSeconds()
    {
        Obj("Far", "WayPoint").transform.position = new Vector3(0, 0, 60);
        Obj("Near", "WayPoint").transform.position = new Vector3(10, 0, 0);
        var car = Make<CarVelocityCheck>();
        var body = car.gameObject.AddComponent<Rigidbody>();

        // With 0.5-second steps, moving at 2 in the third second resets the stuck check, so three
        // still seconds after it are not yet enough.
        Host.Run(2.5f, 0.5f);
        body.velocity = new Vector3(2, 0, 0);
        Host.Step(0.5f);
        body.velocity = Vector3.zero;
        Host.Run(3f, 0.5f);
        Assert.Equal(Vector3.zero, car.transform.position);

        // The next 0.5-second step moves the car to the nearer waypoint, (10,0,0) rather than the
        // one 60 away, and turns it to face +x.
        Host.Step(0.5f);
        Assert.Equal(new Vector3(10, 0, 0), car.transform.position);
        Assert.Equal(Vector3.right, car.transform.forward);
    }

    [Fact]
    public void WheelsTurnOnlyAboveHalfSpeed()
    {
        var wheels = new Transform[4];
        for (int i = 0; i < 4; i++) wheels[i] = Obj("Wheel" + i).transform;
        var car = Make<CarWheelsRotate>(c => (c.wheel1, c.wheel2, c.wheel3, c.wheel4) = (wheels[0], wheels[1], wheels[2], wheels[3]));
        var body = car.gameObject.AddComponent<Rigidbody>();

        // At speed 0.4 the wheels keep their +z facing; at 0.6 all four turn.
        body.velocity = new Vector3(0, 0, 0.4f);
        Host.Step(0.1f);
        Assert.All(wheels, w => Assert.Equal(Vector3.forward, w.forward));

        body.velocity = new Vector3(0, 0, 0.6f);
        Host.Step(0.1f);
        Assert.All(wheels, w => Assert.NotEqual(Vector3.forward, w.forward));
    }

    [Fact]
    public void WheelSpinSetsTheClampedMotionAmount()
    {
        var wheel = Obj("Wheel");
        var body = wheel.AddComponent<Rigidbody>();
        var renderer = Obj("MotionVectors").AddComponent<Renderer>();
        Make<ExampleWheelController>(w => { w.acceleration = 1000; w.motionVectorRenderer = renderer; }, wheel);
        int motionAmount = Shader.PropertyToID("_MotionAmount");
        Host.keysHeld.Add(KeyCode.UpArrow);

        Host.Step(0.1f);
        // After one 0.1-second step with UpArrow held the spin is -20 about x and the motion
        // amount is 0.2. A second step stops the amount at the 0.25 clamp.
        Assert.Equal(-20f, body.angularVelocity.x, 3);
        Assert.Equal(0.2f, renderer.material.GetFloat(motionAmount), 3);

        Host.Step(0.1f);
        Assert.Equal(0.25f, renderer.material.GetFloat(motionAmount));
        Assert.Equal(Color.white, renderer.sharedMaterial.color);
    }
}
