using UnityEngine;

public class orbita : MonoBehaviour {
    // The object that we want to orbit
    public Transform target;

    // The speed we want to move at
    public float speed;

    private Vector3 pos = new Vector3( 0f, 0f, 0f );
    private float delta = 0f;

    // The distance that we should be from the target object
    private float dist;
    private float startPoint;

    public bool randomOrbit;
    void Start() {
        // Set the distance that we need to orbit at
        dist = Vector3.Distance( target.position, transform.position );
        if( randomOrbit ) {
            // This is read as radians by Sin and Cos below, not degrees, so any value just sets a
            // phase.
            startPoint = Random.Range( 0, 360 );
        }
        else {
            // Atan2 of x over z matches the Sin for x and Cos for z in Update, so the object
            // starts where it was placed.
            startPoint = Mathf.Atan2(
                gameObject.transform.position.x - target.position.x,
                gameObject.transform.position.z - target.position.z
            );
        }

    }

    void Update()
    {
        // Track our position change over time
        delta += Time.deltaTime * speed/100;

        // Calculate the new position and update our own
        pos.x = target.position.x + dist * Mathf.Sin( delta + startPoint );
        // Only x and z are set; y keeps whatever pos held, which starts at zero.
        pos.z = target.position.z + dist * Mathf.Cos( delta + startPoint );
        gameObject.transform.position = pos;
    }
}
