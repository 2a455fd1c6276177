/*
 * Checks the combat scripts from the outside. Each test builds a hero, enemies, props or civilians
 * from small helpers and lets the host take a first step. It then plays blows by sending
 * OnTriggerEnter, OnTriggerStay or OnCollisionEnter messages, or calls animation-event methods
 * directly. Results are read back from rigidbody velocities, animator bools, triggers and played
 * names, active flags, health and minimap state. Timed changes are bracketed by a Host.Run that
 * stops just before the change and a short Run that passes it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CombatTests : HostTest
{
    // The hero: tagged Player, facing +x, with its Animator, PlayerScript and a collider on the Hero layer.
    static PlayerScript Hero()
    {
        var go = Obj("Hero", "Player");
        go.transform.rotation = Quaternion.Euler(0, 90, 0);
        go.layer = LayerMask.NameToLayer("Hero");
        go.AddComponent<Animator>();
        go.AddComponent<Collider>();
        return go.AddComponent<PlayerScript>();
    }

    /// <summary>
    /// A bare HumanScript with its Animator; the hulk copies this human's currentState.
    /// </summary>
    static HumanScript Human()
    {
        var go = Obj("Human");
        go.AddComponent<Animator>();
        return go.AddComponent<HumanScript>();
    }

    /// <summary>
    /// A shared body for enemies and hulks: a Rigidbody to read pushes from, an Animator, and a
    /// minimap item whose onMiniMap flag shows removal on death. With navigates set it also gets
    /// the NavMeshAgent and NavFollow that a hulk switches off when it dies.
    /// </summary>
    static GameObject Body(string name, bool navigates = false)
    {
        var go = Obj(name);
        go.AddComponent<Rigidbody>();
        go.AddComponent<Animator>();
        go.AddComponent<bl_MiniMapItem>();
        if (navigates)
        {
            go.AddComponent<NavMeshAgent>();
            go.AddComponent<NavFollow>();
        }
        return go;
    }

    /// <summary>
    /// MainCam starts inactive so the test can see the death sequence turn it back on while Camerax
    /// goes off.
    /// </summary>
    static EnemyScript Enemy(PlayerScript hero) => Make<EnemyScript>(e =>
    {
        e.character = hero.gameObject;
        e.Surrender = Obj("Surrender");
        e.Camerax = Obj("Camerax");
        e.MainCam = Obj("MainCam");
        e.MainCam.SetActive(false);
    }, Body("Enemy"));

    static HulkEnemyScript Hulk(PlayerScript hero, HumanScript human) => Make<HulkEnemyScript>(h =>
    {
        h.character = hero.gameObject;
        h.humanCharacter = human.gameObject;
        h.target = hero.transform;
        h.Surrender = Obj("Surrender");
    }, Body("Hulk", true));

    /// <summary>
    /// Delivers a blow as the hero's attack colliders would: an OnTriggerEnter carrying a collider
    /// tagged with the blow's name.
    /// </summary>
    static void Hit(Component target, string tag) => target.gameObject.SendMessage("OnTriggerEnter", Col(tag));

    [Fact]
    public void PunchKickAndMissileKillAnEnemy()
    {
        var hero = Hero();
        EnemyScript punched = Enemy(hero), kicked = Enemy(hero), shot = Enemy(hero);
        Host.Step(0.1f);
        // Set after the first step; the death sequence is expected to put it back to 1 once the
        // cameras switch.
        Time.timeScale = 0.5f;

        Hit(punched, "Punch");
        Hit(kicked, "Kick");
        // With the hero facing +x, a punch pushes 2 along that facing and lifts by 2, while a kick
        // only pushes.
        Assert.Equal(new Vector3(2, 2, 0), punched.rigi.velocity);
        Assert.Equal(new Vector3(2, 0, 0), kicked.rigi.velocity);
        foreach (EnemyScript e in new[] { punched, kicked })
        {
            Assert.True(e.death && e.anim.GetBool("Death"));
            Assert.False(e.GetComponent<bl_MiniMapItem>().onMiniMap);
            Assert.False(e.Surrender.activeSelf);
        }

        // The camera swap lands between 3.9 and 4.1 seconds of running after the blows.
        Host.Run(3.9f);
        Assert.True(punched.Camerax.activeSelf);
        Host.Run(0.2f);
        Assert.False(punched.Camerax.activeSelf);
        Assert.True(punched.MainCam.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        shot.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Missile", "Missile")));
        Assert.True(shot.death && shot.anim.GetBool("Death"));
        Assert.False(shot.Surrender.activeSelf);
        // Showing Surrender again and sending a second missile checks that death is handled once:
        // a dead enemy does not hide it again.
        shot.Surrender.SetActive(true);
        shot.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Missile", "Missile")));
        Assert.True(shot.Surrender.activeSelf);
    }

    [Fact]
    public void TwentyLightHitsKillAnEnemyOnce()
    {
        EnemyScript enemy = Enemy(Hero());
        Host.Step(0.1f);

        for (int i = 0; i < 19; i++) Hit(enemy, i % 2 == 0 ? "HPunch" : "HKick");
        // Nineteen light hits leave 10 health and one GotHit each; the twentieth hit, an HKick, is
        // the one that kills.
        Assert.Equal(10f, enemy.EnemyHealth);
        Assert.Equal(19, enemy.anim.played.Count(s => s == "GotHit"));
        Assert.False(enemy.death);

        Hit(enemy, "HKick");
        Assert.True(enemy.death && enemy.anim.GetBool("Death"));
        Assert.False(enemy.Surrender.activeSelf);

        // One more hit after death: played holds only 20 names after 21 hits, health stays at 0
        // and Surrender stays shown.
        enemy.Surrender.SetActive(true);
        Hit(enemy, "HPunch");
        Assert.Equal(0f, enemy.EnemyHealth);
        Assert.Equal(20, enemy.anim.played.Count);
        Assert.True(enemy.Surrender.activeSelf);
    }

    [Fact]
    public void EnemyAnimationEventsShootAndSwitchThePunch()
    {
        var bullet = Obj("Bullet", "Bullet");
        bullet.AddComponent<Rigidbody>();
        var shooter = Obj("BulletShooter");
        shooter.transform.position = new Vector3(0, 1, 0);
        var punch = Col("Punch");
        punch.enabled = false;
        EnemyScript enemy = Enemy(Hero());
        enemy.gunParticles = Obj("Muzzle").AddComponent<ParticleSystem>();
        enemy.gunLight = Obj("Light").AddComponent<Light>();
        (enemy.bullet, enemy.bulletShooter, enemy.shootSpeed, enemy.Punch) = (bullet, shooter, 500, punch.gameObject);
        enemy.gunLight.enabled = false;
        Host.Step(0.1f);

        enemy.FinalShoot();
        Assert.True(enemy.gunParticles.isPlaying);
        Assert.True(enemy.gunLight.enabled);
        // Exactly one new Bullet-tagged object appears. It starts at the shooter's (0,1,0) and
        // flies along the shooter's +z, and the template stays still. The expected speed of 10
        // equals shootSpeed 500 times 0.02, the stub's default fixedDeltaTime.
        GameObject spawned = GameObject.FindGameObjectsWithTag("Bullet").Single(b => b != bullet);
        Assert.Equal(new Vector3(0, 1, 0), spawned.transform.position);
        Assert.Equal(new Vector3(0, 0, 10), spawned.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Vector3.zero, bullet.GetComponent<Rigidbody>().velocity);
        // The muzzle light goes out within 0.3 seconds.
        Host.Run(0.3f);
        Assert.False(enemy.gunLight.enabled);

        // These two animation events switch the Punch collider's enabled flag on and off.
        enemy.EnemyAttack();
        Assert.True(punch.enabled);
        enemy.EnemyAttackOff();
        Assert.False(punch.enabled);
    }

    [Fact]
    public void HulkEnemyWearsDownAndDies()
    {
        PlayerScript hero = Hero();
        HumanScript human = Human();
        HulkEnemyScript hulk = Hulk(hero, human);
        var anim = hulk.GetComponent<Animator>();
        // Both values are copied onto the hulk on its next step, as the two asserts after that
        // step check.
        hero.random = 2;
        human.currentState = HumanAnimationStates.Run;
        Host.Step(0.1f);
        Assert.Equal(2f, hulk.random);
        Assert.Equal(HumanAnimationStates.Run, hulk.humanStates);

        string[] blows = { "Punch", "Kick", "HPunch", "HKick" };
        // The hulk takes all four blow tags alike. Nineteen mixed hits leave it alive with its
        // agent on, and the twentieth, an HKick, kills it.
        for (int i = 0; i < 19; i++) Hit(hulk, blows[i % 4]);
        Assert.Equal(19, anim.played.Count(s => s == "GotHit"));
        Assert.False(hulk.death);
        Assert.True(hulk.GetComponent<NavMeshAgent>().enabled);

        Hit(hulk, "HKick");
        Assert.True(hulk.death && anim.GetBool("Death"));
        Assert.False(hulk.GetComponent<NavMeshAgent>().enabled);
        Assert.False(hulk.GetComponent<NavFollow>().enabled);
        // The killing kick pushes (2,0,0), and the dead hulk stops navigating and leaves the
        // minimap.
        Assert.Equal(new Vector3(2, 0, 0), hulk.GetComponent<Rigidbody>().velocity);
        Assert.False(hulk.GetComponent<bl_MiniMapItem>().onMiniMap);
        Assert.False(hulk.Surrender.activeSelf);

        // Across the killing kick and this punch only one more GotHit is played, and the punch
        // leaves the velocity unchanged.
        Hit(hulk, "Punch");
        Assert.Equal(20, anim.played.Count(s => s == "GotHit"));
        Assert.Equal(new Vector3(2, 0, 0), hulk.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void HulkDetectChasesThePlayerAndPunchesWithinReach()
    {
        PlayerScript hero = Hero();
        hero.transform.position = new Vector3(10, 0, 0);
        HulkEnemyScript hulk = Hulk(hero, Human());
        // The detector is a child of the hulk and points back at it through enemy.
        var detect = Make<HulkDetectScript>(d => d.enemy = hulk.transform, Obj("Detector", parent: hulk.transform));
        var anim = hulk.GetComponent<Animator>();
        Host.Step(0.1f);

        // A hero 10 away starts a chase. After the next step the hulk runs, faces +x and sends its
        // agent to the hero's position.
        detect.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Host.Step(0.1f);
        Assert.True(anim.GetBool("Run"));
        Assert.True(hulk.GetComponent<NavFollow>().enabled && hulk.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal(Vector3.right, hulk.transform.forward);
        Assert.Equal(new Vector3(10, 0, 0), hulk.GetComponent<NavMeshAgent>().destination);

        // Within reach the chase stops: Run and both navigation components go off, random is
        // redrawn in 0 to 2, and exactly one Punch trigger is set.
        hero.transform.position = new Vector3(0, 0, 0.5f);
        detect.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Assert.False(anim.GetBool("Run"));
        Assert.False(hulk.GetComponent<NavFollow>().enabled || hulk.GetComponent<NavMeshAgent>().enabled);
        Assert.InRange(hulk.random, 0, 2);
        Assert.Equal(new[] { "Punch" }, anim.triggers);

        // A dead hulk ignores the hero even when the hero is far again: no Run and no second
        // trigger.
        hulk.death = true;
        hero.transform.position = new Vector3(10, 0, 0);
        detect.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Assert.False(anim.GetBool("Run"));
        Assert.Single(anim.triggers);
    }

    [Fact]
    public void EnemyShootStepsTowardTheCaptainWhenGroundedAndShootsInReach()
    {
        PlayerScript hero = Hero();
        hero.transform.position = new Vector3(10, 0, 0);
        var anim = Obj("Gunman").AddComponent<Animator>();
        var cc = anim.gameObject.AddComponent<CharacterController>();
        var shoot = Make<EnemyShoot>(s =>
        {
            (s.anim, s.enemy, s.cc, s.captain) = (anim, anim.transform, cc, hero.gameObject);
            s.enemyScript = Make<EnemyScript>(null, Body("EnemyBody"));
        });
        Host.Step(0.1f);

        // While not grounded, the gunman turns to face the captain and runs, but stays at the
        // origin.
        shoot.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Assert.True(anim.GetBool("Run"));
        Assert.Equal(Vector3.zero, anim.transform.position);
        Assert.Equal(Vector3.right, anim.transform.forward);

        cc.isGrounded = true;
        // Once grounded, a stay moves it 1 unit toward the captain, here to (1,0,0).
        shoot.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Assert.Equal(new Vector3(1, 0, 0), anim.transform.position);

        // At 0.5 from the captain it is in reach: it shoots, stops running and does not move.
        anim.transform.position = new Vector3(9.5f, 0, 0);
        shoot.gameObject.SendMessage("OnTriggerStay", hero.GetComponent<Collider>());
        Assert.True(anim.GetBool("Shoot"));
        Assert.False(anim.GetBool("Run"));
        Assert.Equal(new Vector3(9.5f, 0, 0), anim.transform.position);
    }

    [Fact]
    public void GunShotDamagesTheHeroOnTheHeroLayerOnly()
    {
        PlayerScript hero = Hero();
        hero.transform.position = new Vector3(0, 0, 10);
        var gunObject = Obj("Gun");
        gunObject.AddComponent<LineRenderer>();
        gunObject.AddComponent<Light>();
        // The gun sits at the origin with the default +z facing, straight at the hero 10 away.
        var gun = Make<GunShoot>(g => g.damagePerShot = 40, gunObject);
        var line = gunObject.GetComponent<LineRenderer>();

        // The first shot takes 40, leaving 60. The line ends 0.5 short of the hero's centre, and
        // the line and light show for less than 0.2 seconds.
        gun.FinalShoot();
        Assert.Equal(60, hero.health);
        Assert.Equal(new Vector3(0, 0, 9.5f), line.GetPosition(1));
        Assert.True(line.enabled && gunObject.GetComponent<Light>().enabled);
        Host.Run(0.2f);
        Assert.False(line.enabled || gunObject.GetComponent<Light>().enabled);

        // The second shot leaves 20 and the hero is still alive; the third takes health to -20 and
        // sets Death.
        gun.FinalShoot();
        Assert.False(hero.GetComponent<Animator>().GetBool("Death"));
        gun.FinalShoot();
        Assert.True(hero.GetComponent<Animator>().GetBool("Death"));

        // Off the Hero layer the shot does not register the hero: health stays at -20 and the line
        // runs the full 100 units along +z.
        hero.gameObject.layer = 0;
        gun.FinalShoot();
        Assert.Equal(-20, hero.health);
        Assert.Equal(new Vector3(0, 0, 100), line.GetPosition(1));
    }

    [Fact]
    public void BulletBurstsOnThePlayerAndGoes()
    {
        var bullet = Obj("Bullet");
        bullet.AddComponent<ParticleSystem>();
        Make<BulletScript>(null, bullet);
        Host.Step(0.1f);

        // A wall collision leaves the bullet in place with its burst not playing.
        bullet.SendMessage("OnCollisionEnter", new Collision(Obj("Wall")));
        Host.Run(0.2f);
        Assert.False(bullet.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(bullet != null);

        // Hitting the player plays the burst and destroys the bullet between 0.04 and 0.06 seconds
        // later; the destroyed object then compares equal to null.
        bullet.SendMessage("OnCollisionEnter", new Collision(Hero().gameObject));
        Assert.True(bullet.GetComponent<ParticleSystem>().isPlaying);
        Host.Step(0.04f);
        Assert.True(bullet != null);
        Host.Step(0.02f);
        Assert.True(bullet == null);
    }

    [Fact]
    public void AnimationEventsSwitchCollidersAndStatesReachThePlayer()
    {
        Collider punch = Col("HPunch"), kick = Col("HKick");
        var events = Make<AnimationEvents>(a => (a.Punch, a.Kick) = (punch.gameObject, kick.gameObject));

        // CollisionOn and CollisionOff drive the HPunch collider, and the K forms drive the HKick
        // collider, each on its own.
        events.CollisionOff();
        events.CollisionOffK();
        Assert.False(punch.enabled || kick.enabled);
        events.CollisionOn();
        Assert.True(punch.enabled && !kick.enabled);
        events.CollisionOnK();
        Assert.True(kick.enabled);

        PlayerScript hero = Hero();
        // The state behaviour, entered on the hero's Animator, sets PlayerScript.currentState to
        // its own states value.
        new HulkBehaviourScript { states = HulkAnimationStates.Kick }.OnStateEnter(hero.GetComponent<Animator>(), default, 0);
        Assert.Equal(HulkAnimationStates.Kick, hero.currentState);
    }

    ForceImpact Car()
    {
        var car = Obj("PropCar");
        car.AddComponent<Rigidbody>();
        car.AddComponent<ParticleSystem>();
        var body = Obj("Paint", parent: car.transform);
        body.AddComponent<Renderer>();
        // mat is the child whose Renderer colour the impact paints.
        return Make<ForceImpact>(f => f.mat = body, car);
    }

    [Fact]
    public void PropCarIsKnockedBlackAndSwitchedOff()
    {
        Hero();
        ForceImpact punched = Car(), shot = Car();
        Host.Step(0.1f);

        // A punch knocks the car to (2,2,0) and plays its particles, while a missile only lifts it
        // to (0,2,0) with no particles; both cars turn black.
        Hit(punched, "Punch");
        shot.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Missile", "Missile")));
        Assert.True(punched.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(shot.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(2, 2, 0), punched.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(0, 2, 0), shot.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Color.black, punched.mat.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.black, shot.mat.GetComponent<Renderer>().material.color);

        // Both cars switch off between 2.9 and 3.1 seconds later, and by then the punched car's
        // paint is back to white.
        Host.Run(2.9f);
        Assert.True(punched.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(punched.gameObject.activeSelf || shot.gameObject.activeSelf);
        Assert.Equal(Color.white, punched.mat.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void CivilianFallsFromBlowsAndBodyContact()
    {
        Hero();
        // One civilian per blow; PlayerCol arrives as a collision with a tagged object rather than
        // as a trigger.
        var civilians = new[] { "HPunch", "HKick", "PlayerCol" }.Select(blow =>
        {
            var go = Obj("Civilian");
            go.AddComponent<Rigidbody>();
            var civilian = Make<CivilianForceImpact>(c => c.anim = go.AddComponent<Animator>(), go);
            return (civilian, blow);
        }).ToArray();
        Host.Step(0.1f);

        foreach (var (civilian, blow) in civilians)
        {
            if (blow == "PlayerCol") civilian.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Car", blow)));
            else Hit(civilian, blow);
            Assert.True(civilian.anim.GetBool("Fall"));
            // Every kind of blow makes the civilian fall and pushes it (2,0,0).
            Assert.Equal(new Vector3(2, 0, 0), civilian.GetComponent<Rigidbody>().velocity);
        }
        // Each civilian switches off between 1.9 and 2.1 seconds after falling.
        Host.Run(1.9f);
        Assert.All(civilians, c => Assert.True(c.civilian.gameObject.activeSelf));
        Host.Run(0.2f);
        Assert.All(civilians, c => Assert.False(c.civilian.gameObject.activeSelf));
    }

    [Fact]
    public void CubeFollowSetsTheAgentOnTheCube()
    {
        var cube = Obj("Cube");
        var agent = Obj("Agent").AddComponent<NavMeshAgent>();
        Make<CubeFollow>(c => c.cube = cube, agent.gameObject);

        cube.transform.position = new Vector3(3, 0, 4);
        Host.Step(0.1f);
        // The agent's destination follows the cube's position on each step.
        Assert.Equal(new Vector3(3, 0, 4), agent.destination);

        cube.transform.position = new Vector3(-1, 0, 2);
        Host.Step(0.1f);
        Assert.Equal(new Vector3(-1, 0, 2), agent.destination);
    }
}
