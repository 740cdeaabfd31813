/*
 * Drives a launched projectile. On start it takes its tag from PlayerMananger.alienTag, gets an
 * impulse along its yaw heading scaled by thrust and the stored charge, resets that charge and
 * picks the material for its tag. It is destroyed after deathTimer seconds or on hitting an
 * asteroid. When it hits the planet whose colour matches its own tag, it loads the next scene in
 * build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShotManager : MonoBehaviour
{
    private float delta = 0f;
    // Start is called before the first frame update

    public float deathTimer;
    public float thrust;

    public Rigidbody rb;

    public bool bounce;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        gameObject.tag = PlayerMananger.alienTag;
        thisAlienTag = gameObject.tag;
        // The yaw is converted to radians. Sine gives the x part and cosine the z part, so 0
        // degrees pushes along +z and 90 degrees along +x, with no vertical part.
        rb.AddForce(
            Mathf.Sin(transform.eulerAngles.y* Mathf.PI / 180f) * thrust * PlayerMananger.charge, 0f, 
            Mathf.Cos(transform.eulerAngles.y * Mathf.PI / 180f) * thrust * PlayerMananger.charge,
            ForceMode.Impulse);
        // The shared charge is used up here, so it feeds only this one launch.
        PlayerMananger.charge = 0f;

        // Tags other than the five listed keep the existing material.
        switch (gameObject.tag)
        {
            case "alienRojo" :
                gameObject.GetComponentInChildren<MeshRenderer>().material = alienRojo;
                break;

            case "alienAzul":
                gameObject.GetComponentInChildren<MeshRenderer>().material = alienAzul;
                break;

            case "alienAmarillo":
                gameObject.GetComponentInChildren<MeshRenderer>().material = alienAmarillo;
                break;

            case "alienVerde":
                gameObject.GetComponentInChildren<MeshRenderer>().material = alienVerde;
                break;

            case "alienMorado":
                gameObject.GetComponentInChildren<MeshRenderer>().material = alienMorado;
                break;
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so delta counts seconds of
        // simulated time.
        delta += Time.deltaTime;
        if (delta> deathTimer)
            Destroy(gameObject);
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Destroy takes effect at the end of the frame, so the switch below still runs for this
        // same collision.
        if(collision.gameObject.tag == "asteroide")
        {
            Destroy(gameObject);
        }

        // Each case matches an alien colour with the planet of the same colour. Any other pairing
        // does nothing.
        switch (gameObject.tag)
        {
            case "alienRojo":
                if(collision.gameObject.tag == "planetaRojo")
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    int sceneBuildIndex = currentScene.buildIndex;
                    // The pre-increment loads the next build index: from scene 2 it loads scene 3.
                    SceneManager.LoadScene(++sceneBuildIndex);
                    Destroy(gameObject);
                }
                break;

            case "alienAzul":
                if (collision.gameObject.tag == "planetaAzul")
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    int sceneBuildIndex = currentScene.buildIndex;
                    SceneManager.LoadScene(++sceneBuildIndex);
                    Destroy(gameObject);
                }
                break;

            case "alienAmarillo":
                if (collision.gameObject.tag == "planetaAmarillo")
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    int sceneBuildIndex = currentScene.buildIndex;
                    SceneManager.LoadScene(++sceneBuildIndex);
                    Destroy(gameObject);
                }
                break;

            case "alienVerde":
                if (collision.gameObject.tag == "planetaVerde")
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    int sceneBuildIndex = currentScene.buildIndex;
                    SceneManager.LoadScene(++sceneBuildIndex);
                    Destroy(gameObject);
                }
                break;

            case "alienMorado":
                if (collision.gameObject.tag == "planetaMorado")
                {
                    Scene currentScene = SceneManager.GetActiveScene();
                    int sceneBuildIndex = currentScene.buildIndex;
                    SceneManager.LoadScene(++sceneBuildIndex);
                    Destroy(gameObject);
                }
                break;
        }
    }

    /// <summary>
    /// These are set in the inspector, one for each tag handled in Start.
    /// </summary>
    public Material alienRojo, alienAzul, alienAmarillo, alienVerde,alienMorado;
    string thisAlienTag;
    public AudioSource myASource;
    public AudioClip happy;
    public AudioClip sad;
}
