using UnityEngine;

/// <summary>
/// Holds two clips and has no behaviour of its own.
/// </summary>
public class SFXManager : MonoBehaviour
{
    public AudioClip shoot1;
    public AudioClip shoot2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
