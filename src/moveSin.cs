using UnityEngine;
using UnityEngine.Rendering;

public class moveSin : MonoBehaviour
{

    public Transform startMarker;
    public Transform endMarker;
    public float speed = 1.0F;
    private float startTime;
    private float journeyLength;
    private bool returnSin = false;

    void Start()
    {
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    void Update()
    {
        float distCovered = (Time.time - startTime) * speed;
        // Fraction of the path covered; 1 means the end marker is reached.
        float fracJourney = distCovered / journeyLength;

        // Exact float equality rarely holds, so this reversal seldom triggers.
        if (transform.position == endMarker.position)
            fracJourney *= -1;


        // Lerp clamps the fraction to 0..1, so the object stops at the end marker.
        transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
    }
}
