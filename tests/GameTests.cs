/*
 * The tests drive the game scripts as the engine would: they set inspector fields and the static
 * Time and Input values, send messages through GameObject.SendMessage, and then check active
 * flags, scene indices, velocities and positions. Time, Input, the active scene and
 * PlayerMananger's static fields are shared across tests, so tests set the values they depend on
 * and clear Input after use. Alien builds the shot object used both as a prefab and as a live
 * alien, and Hit builds a collision with a tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, since the engine's statics are shared; each test does the engine's part.
public class GameTests
{
    /// <summary>
    /// With a tag, this sets the statics that ShotManager reads when it starts and sends Start by
    /// hand. Without a tag, Start is left for Instantiate, which sends it to the copy.
    /// </summary>
    static GameObject Alien(string tag = null)
    {
        GameObject alien = new GameObject();
        alien.AddComponent<Rigidbody>();
        alien.AddComponent<MeshRenderer>();
        ShotManager shot = alien.AddComponent<ShotManager>();
        (shot.thrust, shot.deathTimer, shot.alienRojo, shot.alienAzul) = (10f, 1f, new Material(), new Material());
        if (tag != null)
        {
            (PlayerMananger.alienTag, PlayerMananger.charge) = (tag, 1f);
            alien.SendMessage("Start");
        }
        return alien;
    }

    static Collision Hit(string tag) => new Collision { gameObject = new GameObject { tag = tag } };

    [Fact]
    public void MainMenuPlaysShowsCreditsAndQuits()
    {
        MenuScenes menu = new GameObject().AddComponent<MenuScenes>();
        (menu.mainMenu, menu.credits) = (new GameObject(), new GameObject());
        menu.Credits();
        Assert.Equal((false, true), (menu.mainMenu.activeSelf, menu.credits.activeSelf));
        menu.BacktoMenu();
        Assert.Equal((true, false), (menu.mainMenu.activeSelf, menu.credits.activeSelf));

        menu.HowToPlay();
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        menu.PlayGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        menu.EndGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BackToMenuLoadsTheMenu()
    {
        // Scene 2 is loaded first because a default Scene already has build index 0, so only RTM
        // can make the assertion pass.
        SceneManager.LoadScene(2);
        new GameObject().AddComponent<BackToMenu>().RTM();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EscapePausesAndTheButtonsRestoreTime()
    {
        PauseManager pause = new GameObject().AddComponent<PauseManager>();
        pause.pauseMenu = new GameObject();
        pause.pauseMenu.SetActive(false);
        Input.held.Add("escape");
        pause.gameObject.SendMessage("Update");
        Input.held.Clear();
        Assert.Equal((true, 0f), (pause.pauseMenu.activeSelf, Time.timeScale));
        pause.ResumeGame();
        Assert.Equal((false, 1f), (pause.pauseMenu.activeSelf, Time.timeScale));

        // The paused state and scene 2 are set first, so that a timeScale of 1 and build index 0
        // can only come from QuitGame.
        pause.pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        SceneManager.LoadScene(2);
        pause.QuitGame();
        Assert.Equal((1f, 0), (Time.timeScale, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void AttractorsPullByInverseSquare()
    {
        Rigidbody[] bodies = new Rigidbody[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject body = new GameObject();
            body.transform.position = new Vector3(2f * i, 0f, 0f);
            bodies[i] = body.AddComponent<Rigidbody>();
            bodies[i].mass = 2f + i;
            body.AddComponent<Attractor>().rb = bodies[i];
            body.SendMessage("OnEnable");
        }
        bodies[0].gameObject.SendMessage("FixedUpdate");
        // Masses 2 and 3 at distance 2 give the test's constant times 6/4. Rigidbody.AddForce then
        // multiplies by fixedDeltaTime over body 1's mass of 3, giving about -0.0649 with a step
        // of 0.02. The value is negative because body 0 lies at x = 0.
        Assert.Equal(-6.4857f * 6f / 4f / 3f * Time.fixedDeltaTime, bodies[1].velocity.x, 5);

        // Putting both bodies at one point makes their distance zero, and the velocity must still
        // stay a number.
        bodies[1].transform.position = bodies[0].position;
        bodies[1].gameObject.SendMessage("FixedUpdate");
        Assert.False(float.IsNaN(bodies[0].velocity.x));
    }

    [Fact]
    public void LauncherChargesWhileHeldAndLaunchesOnRelease()
    {
        GameObject launcher = new GameObject();
        // With the launcher turned 90 degrees about y, the launch is expected along x, with z at
        // 0.
        launcher.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        PlayerMananger player = launcher.AddComponent<PlayerMananger>();
        (player.alienPrefab, player.levelAlienTag, player.chargeRate) = (Alien(), "alienAzul", 2f);
        launcher.SendMessage("Start");
        Time.deltaTime = 0.25f;
        Input.held.Add("mouse 0");
        // Each held Update adds 0.25 × 2 = 0.5 to PlayerMananger.charge. On release, the prefab is
        // copied.
        launcher.SendMessage("Update");
        launcher.SendMessage("Update");
        Input.held.Clear();
        Input.released.Add("mouse 0");
        launcher.SendMessage("Update");
        Input.released.Clear();

        // FindWithTag returns the newest live object with the tag. This matters because earlier
        // tests may have left older aliens with the same tag.
        ShotManager alien = GameObject.FindWithTag("alienAzul").GetComponent<ShotManager>();
        // Instantiate rebinds fields that point at the prefab's components, so alien.rb and
        // GetComponent both reach the copy's parts.
        Assert.Same(alien.alienAzul, alien.GetComponent<MeshRenderer>().material);
        Assert.Equal(10f, alien.rb.velocity.x, 4);
        Assert.Equal(0f, alien.rb.velocity.z, 4);
        Assert.Equal(0f, PlayerMananger.charge);
    }

    [Fact]
    public void AlienDiesAfterDeathTimerAndOnAnAsteroid()
    {
        GameObject alien = Alien("alienRojo");
        // deathTimer is 1, so the first step at 0.6 keeps the alien and the second, at 1.2,
        // destroys it. A destroyed object compares equal to null.
        Time.deltaTime = 0.6f;
        alien.SendMessage("FixedUpdate");
        Assert.False(alien == null);
        alien.SendMessage("FixedUpdate");
        Assert.True(alien == null);

        alien = Alien("alienRojo");
        alien.SendMessage("OnCollisionEnter", Hit("asteroide"));
        Assert.True(alien == null);
    }

    [Fact]
    public void OnlyThePlanetOfItsColourLoadsTheNextLevel()
    {
        // Starting from scene 3, a hit on the wrong colour must leave the index at 3, and the
        // right colour must move it to 4.
        SceneManager.LoadScene(3);
        GameObject alien = Alien("alienAzul");
        alien.SendMessage("OnCollisionEnter", Hit("planetaRojo"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        alien.SendMessage("OnCollisionEnter", Hit("planetaAzul"));
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void OrbitaKeepsItsDistanceFromWhereItWasPlaced()
    {
        GameObject target = new GameObject();
        target.transform.position = new Vector3(1f, 0f, 1f);
        orbita moon = new GameObject().AddComponent<orbita>();
        moon.transform.position = new Vector3(4f, 0f, 5f);
        (moon.target, moon.speed) = (target.transform, 100f);
        moon.gameObject.SendMessage("Start");
        // A zero-length frame must leave the moon exactly where it was placed.
        Time.deltaTime = 0f;
        moon.gameObject.SendMessage("Update");
        Assert.Equal(0f, Vector3.Distance(new Vector3(4f, 0f, 5f), moon.transform.position), 4);

        Time.deltaTime = 1f;
        moon.gameObject.SendMessage("Update");
        // The distance from (1, 0, 1) to (4, 0, 5) is √(9 + 16) = 5, and it must survive a full
        // second of orbit.
        Assert.Equal(5f, Vector3.Distance(target.transform.position, moon.transform.position), 4);
        Assert.NotEqual(4f, moon.transform.position.x, 2);
    }

    [Fact]
    public void MoveSinTravelsBackAndForth()
    {
        moveSin move = new GameObject().AddComponent<moveSin>();
        (move.startMarker, move.endMarker) = (new GameObject().transform, new GameObject().transform);
        move.endMarker.position = new Vector3(10f, 0f, 0f);
        Time.time = 0f;
        move.gameObject.SendMessage("Start");
        // Between markers at x = 0 and x = 10, the body is expected halfway at time 5, at the end
        // at 10, halfway back at 15 and home at 20.
        foreach ((float time, float x) in new[] { (5f, 5f), (10f, 10f), (15f, 5f), (20f, 0f) })
        {
            Time.time = time;
            move.gameObject.SendMessage("Update");
            Assert.Equal(x, move.transform.position.x, 4);
        }
    }

    [Fact]
    public void UIManagerSetsTheCursorAndRestoresIt()
    {
        UIManager ui = new GameObject().AddComponent<UIManager>();
        ui.cursorTexture = new Texture2D();
        ui.gameObject.SendMessage("Start");
        Assert.Same(ui.cursorTexture, Cursor.texture);
        // Leaving with the mouse must clear the cursor texture back to null.
        ui.gameObject.SendMessage("OnMouseExit");
        Assert.Null(Cursor.texture);
    }
}
