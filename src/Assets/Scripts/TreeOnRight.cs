/*
 * Sets the static flag TreeOnR while this trigger overlaps a collider tagged Stage, and clears it
 * when that collider leaves.
 */
using UnityEngine;

public class TreeOnRight : MonoBehaviour
{
    public static bool TreeOnR = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            TreeOnR = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            TreeOnR = false;
        }
    }

}
