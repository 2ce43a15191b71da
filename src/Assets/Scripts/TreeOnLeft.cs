/*
 * Sets the static flag TreeOnL while this trigger overlaps a collider tagged Stage, and clears it
 * when that collider leaves.
 */
using UnityEngine;

public class TreeOnLeft : MonoBehaviour
{

    public static bool TreeOnL = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            TreeOnL = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            TreeOnL = false;
        }
    }

}
