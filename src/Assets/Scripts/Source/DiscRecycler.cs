/*
 * Hands each Disc whose collider enters this trigger to its onReCycle.
 */
using UnityEngine;

public class DiscRecycler : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        Disc disc = other.gameObject.GetComponent<Disc>();
        if (disc!=null)
        {
            disc.onReCycle();
        }
    }
}
