/*
 * Raises the shared static BackUpR while a collider tagged Stage stays in this trigger, and clears
 * it when one exits.
 */
using UnityEngine;

public class BackUpRight : MonoBehaviour
{

    public static bool BackUpR = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            BackUpR = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            BackUpR = false;
        }
    }

}
