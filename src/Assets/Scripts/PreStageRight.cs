/*
 * PreStageR is static, so every instance shares it: true while a Stage-tagged collider stays
 * inside, false once one exits.
 */
using UnityEngine;

public class PreStageRight : MonoBehaviour
{

    public static bool PreStageR = false;

    void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            PreStageR = true; 
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Stage"))
        {
            PreStageR = false;
        }
    }

}
