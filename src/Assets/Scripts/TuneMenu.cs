/*
 * Holds state for part of a Unity component: a GUI skin, a float counter, two prices and four text
 * fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TuneMenu : MonoBehaviour
{
    private GUISkin gSkin;

    private float TuneCount;
    private int GoldPrice = 5, CashPrice = 5000;
    private string PartName = string.Empty, PartDescription = string.Empty, PartTechnical = string.Empty, PartDetail = string.Empty;

    private void Start()
    {
    }
}
