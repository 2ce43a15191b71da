/*
 * Raises the shared static BackUpL while a collider tagged Stage stays in this trigger, and clears
 * it when one exits.
 */
using UnityEngine;

public class BackUpLeft : MonoBehaviour
{

    public static bool BackUpL = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            BackUpL = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            BackUpL = false;
        }
    }

}
