/*
 * Simulates mutual gravity. Each enabled component adds itself to a shared static list, and every
 * physics step each one pulls every other listed body toward itself with a force of G times both
 * masses over distance squared.
 */
using System.Collections.Generic;
using UnityEngine;

public class Attractor : MonoBehaviour
{
    const float G = 6.4857f;

    public Rigidbody rb;

    public static List<Attractor> Attractors;

    void FixedUpdate() //FixedUpdate mejor que Update para fisicas
    {
        foreach(Attractor attractor in Attractors)
        {
            if (attractor != this)
            {
                Attract(attractor);
            }
        }
    }

    void OnEnable() //Cuando el objeto se activa
    {
        if(Attractors == null)
        {
            Attractors = new List<Attractor>();
        }
        
        Attractors.Add(this);
    }

    void OnDisable() //Cuando el objeto se desactiva
    {
        Attractors.Remove(this);
    }

    void Attract(Attractor objToAttract)
    {
        Rigidbody rbToAttract = objToAttract.rb;

        Vector3 direction = rb.position - rbToAttract.position;
        float distance = direction.magnitude;
        // Bodies at the same position are skipped, since a zero distance would divide by zero and
        // leave no direction.
        if(distance == 0f)
        {
            return;
        }

        // With masses 1 and 2 at distance 2, the force is 6.4857 * 2 / 4, about 3.24.
        float forceMagnitude = G * (rb.mass * rbToAttract.mass) / Mathf.Pow(distance, 2);
        Vector3 force = direction.normalized * forceMagnitude;

        rbToAttract.AddForce(force);

    }

}
