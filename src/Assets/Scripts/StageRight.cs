/*
 * Sets the static StageR each physics step a Stage-tagged collider stays in this trigger; an
 * exiting one clears it.
 */
using UnityEngine;

public class StageRight : MonoBehaviour
{

    public static bool StageR = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            StageR = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            StageR = false;
        }
    }

}
