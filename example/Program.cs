// Does the engine's part: builds in code what the scenes would hold, sets the inspector fields and
// sends the scripts their messages frame by frame. Every value printed is computed by the scripts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

List<GameObject> scene = new List<GameObject>();

T Add<T>(string tag = null, Vector3 position = default) where T : Component, new()
{
    GameObject gameObject = new GameObject { tag = tag };
    gameObject.transform.position = position;
    scene.Add(gameObject);
    return gameObject.AddComponent<T>();
}

void Send(string message)
{
    foreach (GameObject gameObject in scene.ToArray())
        if (gameObject != null)
            gameObject.SendMessage(message);
}

// A frame lasts one fixed step; while timeScale is 0 no time passes and no physics step runs.
void Frames(int count)
{
    for (int i = 0; i < count; i++)
    {
        Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
        Time.time += Time.deltaTime;
        if (Time.timeScale > 0)
            Send("FixedUpdate");
        Send("Update");
    }
}

// 1. The main menu.
MenuScenes menu = new GameObject().AddComponent<MenuScenes>();
menu.mainMenu = new GameObject();
menu.credits = new GameObject();
menu.credits.SetActive(false);
menu.Credits();
Console.WriteLine($"Credits: menu shown {menu.mainMenu.activeSelf}, credits shown {menu.credits.activeSelf}");
menu.BacktoMenu();
Console.WriteLine($"Back: menu shown {menu.mainMenu.activeSelf}, credits shown {menu.credits.activeSelf}");
menu.PlayGame();
Console.WriteLine($"PlayGame: active scene {SceneManager.GetActiveScene().buildIndex}");

// 2. The level. The alien prefab is not in the scene: it gets no messages until it is copied.
GameObject prefab = new GameObject();
prefab.AddComponent<MeshRenderer>();
ShotManager shot = prefab.AddComponent<ShotManager>();
(shot.thrust, shot.deathTimer) = (10f, 5f);
(shot.alienRojo, shot.alienAzul, shot.alienAmarillo, shot.alienVerde, shot.alienMorado) = (new Material(), new Material(), new Material(), new Material(), new Material());
prefab.AddComponent<Attractor>().rb = prefab.AddComponent<Rigidbody>();

PlayerMananger launcher = Add<PlayerMananger>();
(launcher.alienPrefab, launcher.levelAlienTag, launcher.chargeRate) = (prefab, "alienRojo", 2f);
Attractor Planet(string tag, Vector3 position, float mass)
{
    Attractor planet = Add<Attractor>(tag, position);
    planet.rb = planet.gameObject.AddComponent<Rigidbody>();
    planet.rb.mass = mass;
    return planet;
}
Attractor red = Planet("planetaRojo", new Vector3(0f, 0f, 10f), 50f);
Attractor blue = Planet("planetaAzul", new Vector3(6f, 0f, 4f), 20f);
orbita moon = Add<orbita>(null, new Vector3(0f, 0f, 13f));
(moon.target, moon.speed) = (red.transform, 100f);
moveSin body = Add<moveSin>(null, new Vector3(-5f, 0f, 5f));
(body.startMarker, body.endMarker) = (new Transform { position = new Vector3(-5f, 0f, 5f) }, new Transform { position = new Vector3(-5f, 0f, 15f) });
UIManager ui = Add<UIManager>();
ui.cursorTexture = new Texture2D();
PauseManager pause = Add<PauseManager>();
pause.pauseMenu = new GameObject();
pause.pauseMenu.SetActive(false);
Send("OnEnable");
Send("Start");
Console.WriteLine($"Level: cursor set {Cursor.texture == ui.cursorTexture}");

// 3. Hold the mouse for 25 frames, then release it.
Input.held.Add("mouse 0");
Frames(25);
Input.held.Clear();
Input.released.Add("mouse 0");
Frames(1);
Input.released.Clear();
GameObject alien = GameObject.FindWithTag("alienRojo");
scene.Add(alien);
Console.WriteLine($"Launch: alien {alien.tag}, velocity {alien.GetComponent<Rigidbody>().velocity}");
Frames(50);
Console.WriteLine($"After 1 s: alien velocity {alien.GetComponent<Rigidbody>().velocity}, moon at {moon.transform.position}, body at {body.transform.position}");

// 4. Escape pauses; the resume button lets time run again.
Input.held.Add("escape");
Frames(1);
Input.held.Clear();
float pausedAt = Time.time;
Frames(10);
Console.WriteLine($"Escape: pause menu shown {pause.pauseMenu.activeSelf}, timeScale {Time.timeScale}, time {pausedAt:F2} -> {Time.time:F2}");
pause.ResumeGame();
Frames(10);
Console.WriteLine($"ResumeGame: pause menu shown {pause.pauseMenu.activeSelf}, timeScale {Time.timeScale}, time {Time.time:F2}");

// 5. The alien hits the blue planet, then the red one.
alien.SendMessage("OnCollisionEnter", new Collision { gameObject = blue.gameObject });
Console.WriteLine($"Hit planetaAzul: active scene {SceneManager.GetActiveScene().buildIndex}, alien alive {alien != null}");
alien.SendMessage("OnCollisionEnter", new Collision { gameObject = red.gameObject });
Console.WriteLine($"Hit planetaRojo: active scene {SceneManager.GetActiveScene().buildIndex}, alien alive {alien != null}");

// 6. Back to the menu.
new GameObject().AddComponent<BackToMenu>().RTM();
Console.WriteLine($"RTM: active scene {SceneManager.GetActiveScene().buildIndex}");
