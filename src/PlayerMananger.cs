using UnityEngine;

public class PlayerMananger : MonoBehaviour
{
    // Read by ShotManager when a new alien starts.
    public static string alienTag;
    public static float charge;

    public GameObject alienPrefab;
    // The level's alien colour; static fields do not show in the inspector.
    public string levelAlienTag;
    public float chargeRate = 1f;

    void Start()
    {
        alienTag = levelAlienTag;
    }

    // Update is called once per frame
    void Update()
    {
        // The charge grows while the mouse button is held, and the alien leaves on release.
        if (Input.GetMouseButton(0))
        {
            charge += Time.deltaTime * chargeRate;
        }
        if (Input.GetMouseButtonUp(0))
        {
            Instantiate(alienPrefab, transform.position, transform.rotation);
        }
    }
}
