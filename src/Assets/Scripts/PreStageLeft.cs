/*
 * PreStageL is static, so every instance shares it: true while a Stage-tagged collider stays
 * inside, false once one exits.
 */
using UnityEngine;

public class PreStageLeft : MonoBehaviour
{

    public static bool PreStageL = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            PreStageL = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            PreStageL = false;
        }
    }

}
