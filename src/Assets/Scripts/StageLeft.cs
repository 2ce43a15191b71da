/*
 * Sets the static StageL each physics step a Stage-tagged collider stays in this trigger; an
 * exiting one clears it.
 */
using UnityEngine;

public class StageLeft : MonoBehaviour
{

    public static bool StageL = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            StageL = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            StageL = false;
        }
    }

}
