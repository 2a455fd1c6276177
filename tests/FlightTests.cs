/*
 * Drives the flight scripts through the host's simulated frames and checks the positions,
 * velocities and spawned missiles they produce. Each test builds its objects with Obj and Make,
 * triggers the script by button calls or collision messages, then advances time with Host.Step for
 * one frame or Host.Run for a span. The assertions compare exact vectors, so any change in a
 * script's speed or limits shows up as a numeric mismatch. The last test exercises
 * MaterialFactory's caching and disposal outside the frame loop.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using Xunit;

public class FlightTests : HostTest
{
    [Fact]
    public void FlyUpClimbsWhileHeldUpToSeventyFive()
    {
        var tron = Obj("Tron").transform;
        var up = Make<FlyUpScript>(f => f.tron = tron);

        up.buttonpress(new BaseEventData());
        Host.Step(0.1f);
        // One 0.1 s step while held gives 10, a rate of 100 per second; the further 0.9 s ends at
        // 80 rather than the 100 a steady rate would reach, so the climb is capped.
        Assert.Equal(10f, tron.localPosition.y);
        Host.Run(0.9f);
        Assert.Equal(80f, tron.localPosition.y);

        // After release, a position reset to zero must stay at zero, so the press state is cleared
        // and the position is not merely clamped.
        up.buttonpressN(new BaseEventData());
        tron.localPosition = Vector3.zero;
        Host.Run(0.5f);
        Assert.Equal(0f, tron.localPosition.y);
    }

    [Fact]
    public void FlyDownDescendsWhileHeldUntilFloorOrMinusForty()
    {
        var tron = Obj("Tron").transform;
        var floor = Obj("Floor", "Floor");
        // The floor sits at -30 on the Ground layer with a collider, so the descent has to stop
        // above it.
        floor.transform.position = new Vector3(0, -30, 0);
        floor.layer = LayerMask.NameToLayer("Ground");
        floor.AddComponent<Collider>();
        var down = Make<FlyDown>(f => f.tron = tron);

        down.buttonpress(new BaseEventData());
        // Half a second in 0.01 s steps ends at -28, two units above the floor's -30, with
        // grounded set.
        Host.Run(0.5f, 0.01f);
        Assert.Equal(-28f, tron.localPosition.y);
        Assert.True(down.grounded);

        // With the floor destroyed, nothing blocks the descent, which then ends at the -40 limit.
        UnityEngine.Object.Destroy(floor);
        Host.Run(0.2f, 0.01f);
        Assert.Equal(-40f, tron.localPosition.y);

        down.buttonpressN(new BaseEventData());
        tron.localPosition = Vector3.zero;
        Host.Run(0.1f, 0.01f);
        Assert.Equal(0f, tron.localPosition.y);
    }

    [Fact]
    public void PlaneIsPushedAlongWorldForwardEachFrame()
    {
        var plane = Obj("Plane");
        // A 90 degree yaw turns the plane's own forward to world +X, yet the expected velocity is
        // along +Z, so the push is applied in world space and ignores the plane's rotation.
        plane.transform.rotation = Quaternion.Euler(0, 90, 0);
        var body = plane.AddComponent<Rigidbody>();
        Make<AirScript>(null, plane);

        // Two 0.1 s frames give a z velocity of 4, so each frame adds 2.
        Host.Step(0.1f);
        Host.Step(0.1f);
        Assert.Equal(new Vector3(0, 0, 4), body.velocity);
    }

    [Fact]
    public void HelicopterClosesInFiresAndFallsWhenHit()
    {
        // The fighter starts inactive, so the first step must leave the helicopter at the origin.
        var fighter = Obj("AirFighter");
        fighter.transform.position = new Vector3(0, 0, 100);
        fighter.SetActive(false);
        var missile = Obj("Missile", "Missile");
        missile.AddComponent<Rigidbody>();
        var heliObject = Obj("Heli");
        heliObject.AddComponent<Rigidbody>().useGravity = false;
        var heli = Make<HeliScript>(h =>
        {
            (h.AirFighter, h.missile, h.MissileAim) = (fighter, missile, fighter);
            h.missileShooter = Obj("Shooter", parent: heliObject.transform);
        }, heliObject);
        // Counts spawned missiles as every Missile-tagged object minus the template itself.
        Func<int> fired = () => GameObject.FindGameObjectsWithTag("Missile").Length - 1;

        Host.Step(0.1f);
        Assert.Equal(Vector3.zero, heli.transform.position);

        fighter.SetActive(true);
        fighter.transform.position = new Vector3(100, 0, 0);
        // Once the fighter is active at x 100, one 0.1 s step moves the helicopter 10 toward it
        // and turns it to face +X, a speed of 100 per second.
        Host.Step(0.1f);
        Assert.Equal(new Vector3(10, 0, 0), heli.transform.position);
        Assert.Equal(Vector3.right, heli.transform.forward);
        // Another 0.8 s brings it to x 90, ten short of the target, without firing yet.
        Host.Run(0.8f);
        Assert.Equal(new Vector3(90, 0, 0), heli.transform.position);
        Assert.Equal(0, fired());

        // Over the next 0.4 s it holds at x 90 and fires two missiles, so firing starts only after
        // it has closed in.
        Host.Run(0.4f);
        Assert.Equal(new Vector3(90, 0, 0), heli.transform.position);
        Assert.Equal(2, fired());

        // At time scale zero a whole second of frames fires nothing more, so the fire timing runs
        // on scaled time.
        Time.timeScale = 0f;
        Host.Run(1f);
        Assert.Equal(2, fired());

        Time.timeScale = 1f;
        // A Bullet-tagged collision sets Death and turns gravity on; moving the fighter away
        // afterwards shows that the dead helicopter neither chases nor fires.
        heliObject.SendMessage("OnCollisionEnter", new Collision(Obj("Bullet", "Bullet")));
        fighter.transform.position = new Vector3(200, 0, 0);
        Host.Run(1f);
        Assert.True(heli.Death && heli.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(new Vector3(90, 0, 0), heli.transform.position);
        Assert.Equal(2, fired());
    }

    [Fact]
    public void HeliMissileFiresFromTheShooterFacingTheAim()
    {
        var missile = Obj("Missile", "Missile");
        missile.AddComponent<Rigidbody>();
        var shooter = Obj("Shooter");
        shooter.transform.position = new Vector3(0, 1, 0);
        var aim = Obj("Aim");
        aim.transform.position = new Vector3(10, 1, 0);
        var heli = Make<HeliMissile>(h => (h.missile, h.missileShooter, h.MissileAim) = (missile, shooter, aim));

        heli.missileShoot();

        // Index 1 skips the template, which was created first.
        GameObject spawned = GameObject.FindGameObjectsWithTag("Missile")[1];
        Assert.Equal(new Vector3(0, 1, 0), spawned.transform.position);
        // The missile starts at the shooter and faces the aim point along +X, but its velocity is
        // 2 along world +Z rather than along its facing.
        Assert.Equal(Vector3.right, spawned.transform.forward);
        Assert.Equal(new Vector3(0, 0, 2), spawned.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void EnemyPlaneLeavesTheMapWhenHitByMissileOrPlayer()
    {
        foreach (string tag in new[] { "Missile", "Player" })
        {
            var planeObject = Obj("EnemyPlane");
            var item = planeObject.AddComponent<bl_MiniMapItem>();
            var plane = Make<EnemyPlane>(p => p.Surrender = Obj("Surrender"), planeObject);

            // An untagged collision leaves the surrender object active and the item on the
            // minimap; only a Missile or Player tag removes both.
            planeObject.SendMessage("OnCollisionEnter", new Collision(Obj("Building")));
            Assert.True(plane.Surrender.activeSelf && item.onMiniMap);

            planeObject.SendMessage("OnCollisionEnter", new Collision(Obj(tag, tag)));
            Assert.False(plane.Surrender.activeSelf || item.onMiniMap);
        }
    }

    [Fact]
    public void MaterialFactoryMakesOneMaterialPerShaderUntilDisposed()
    {
        Host.DeclareShader("Hidden/Post FX/Bloom");
        Host.DeclareShader("Uber");
        var factory = new MaterialFactory();

        // The name is "PostFX - " plus the part of the shader name after its last slash, so
        // "Hidden/Post FX/Bloom" gives "PostFX - Bloom" and the slashless "Uber" gives "PostFX -
        // Uber".
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        // A second Get for the same shader returns the cached instance, and an undeclared shader
        // throws ArgumentException.
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Uber", factory.Get("Uber").name);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));

        // Dispose destroys the cached materials, so bloom compares equal to null under Unity's
        // overloaded ==, and it empties the cache so the next Get builds a new material.
        factory.Dispose();
        Assert.True(bloom == null);
        Material fresh = factory.Get("Hidden/Post FX/Bloom");
        Assert.NotSame(bloom, fresh);
        Assert.True(fresh != null);
    }
}
