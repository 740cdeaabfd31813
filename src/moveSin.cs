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
        // Fraction of the path covered, folded back and forth: 1 is the end marker, 0 the start.
        float fracJourney = Mathf.PingPong(distCovered / journeyLength, 1f);

        transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
    }
}
