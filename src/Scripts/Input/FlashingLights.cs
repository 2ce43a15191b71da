/*
 * Blinks a lens flare on a two-second cycle: dark through the first second, full brightness
 * through the second, then the timer restarts.
 */
using UnityEngine;

public class FlashingLights : MonoBehaviour
{
    public LensFlare flare;

    private float FlashTimer;

    private void Start()
    {

    }

    private void Update()
    {
        FlashTimer = FlashTimer + Time.deltaTime;
        if (FlashTimer <= 1f)
        {
            flare.brightness = 0f;
            return;
        }
        if (FlashTimer > 2f)
        {
            this.FlashTimer = 0f;
            return;
        }
        if (FlashTimer > 1f)
        {
            flare.brightness = 1f;
            return;
        }
    }
}
