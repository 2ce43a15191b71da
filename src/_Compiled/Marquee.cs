/*
 * Animates nine lens flares in a repeating light cycle of about 6.5 seconds, driven by an
 * accumulated frame timer. All flares are dark for the first half second. Flares 1 to 5 then light
 * one after another, every half second. From 3 seconds, all nine flash on and off in half-second
 * steps, with flares 6 to 9 at a dimmer 0.35. Past 6.5 seconds the timer returns to 0 and the
 * cycle repeats.
 */
using UnityEngine;

public class Marquee : MonoBehaviour {
	public LensFlare flare1;
	public LensFlare flare2;
	public LensFlare flare3;
	public LensFlare flare4;
	public LensFlare flare5;
	public LensFlare flare6;
	public LensFlare flare7;
	public LensFlare flare8;
	public LensFlare flare9;
	/// <summary>
	/// Seconds elapsed in the current cycle.
	/// </summary>
	float FlashTimer;
	public Marquee () {
		FlashTimer = 0f;
	}
	void Start () {
	}
	void Update () {
		FlashTimer += Time.deltaTime;
		// The later branches test thresholds from highest to lowest, so each time falls into
		// exactly one half-second window. For example, 2.3 fails "> 2.5" and matches "> 2", which
		// lights flare 4 and darkens flare 3.
		if (FlashTimer <= 0.5f) {
			flare1.brightness = 0f;
			flare2.brightness = 0f;
			flare3.brightness = 0f;
			flare4.brightness = 0f;
			flare5.brightness = 0f;
			flare6.brightness = 0f;
			flare7.brightness = 0f;
			flare8.brightness = 0f;
			flare9.brightness = 0f;
		} else if (FlashTimer > 6.5f) {
			// No brightness changes on the reset frame. On the next frame the timer is small
			// again, so the first branch turns every flare off.
			FlashTimer = 0f;
		} else if (FlashTimer > 6f) {
			flare1.brightness = 0.5f;
			flare2.brightness = 0.5f;
			flare3.brightness = 0.5f;
			flare4.brightness = 0.5f;
			flare5.brightness = 0.5f;
			flare6.brightness = 0.35f;
			flare7.brightness = 0.35f;
			flare8.brightness = 0.35f;
			flare9.brightness = 0.35f;
		} else if (FlashTimer > 5.5f) {
			flare1.brightness = 0f;
			flare2.brightness = 0f;
			flare3.brightness = 0f;
			flare4.brightness = 0f;
			flare5.brightness = 0f;
			flare6.brightness = 0f;
			flare7.brightness = 0f;
			flare8.brightness = 0f;
			flare9.brightness = 0f;
		} else if (FlashTimer > 5f) {
			flare1.brightness = 0.5f;
			flare2.brightness = 0.5f;
			flare3.brightness = 0.5f;
			flare4.brightness = 0.5f;
			flare5.brightness = 0.5f;
			flare6.brightness = 0.35f;
			flare7.brightness = 0.35f;
			flare8.brightness = 0.35f;
			flare9.brightness = 0.35f;
		} else if (FlashTimer > 4.5f) {
			flare1.brightness = 0f;
			flare2.brightness = 0f;
			flare3.brightness = 0f;
			flare4.brightness = 0f;
			flare5.brightness = 0f;
			flare6.brightness = 0f;
			flare7.brightness = 0f;
			flare8.brightness = 0f;
			flare9.brightness = 0f;
		} else if (FlashTimer > 4f) {
			flare1.brightness = 0.5f;
			flare2.brightness = 0.5f;
			flare3.brightness = 0.5f;
			flare4.brightness = 0.5f;
			flare5.brightness = 0.5f;
			flare6.brightness = 0.35f;
			flare7.brightness = 0.35f;
			flare8.brightness = 0.35f;
			flare9.brightness = 0.35f;
		} else if (FlashTimer > 3.5f) {
			flare1.brightness = 0f;
			flare2.brightness = 0f;
			flare3.brightness = 0f;
			flare4.brightness = 0f;
			flare5.brightness = 0f;
			flare6.brightness = 0f;
			flare7.brightness = 0f;
			flare8.brightness = 0f;
			flare9.brightness = 0f;
		} else if (FlashTimer > 3f) {
			flare1.brightness = 0.5f;
			flare2.brightness = 0.5f;
			flare3.brightness = 0.5f;
			flare4.brightness = 0.5f;
			flare5.brightness = 0.5f;
			flare6.brightness = 0.35f;
			flare7.brightness = 0.35f;
			flare8.brightness = 0.35f;
			flare9.brightness = 0.35f;
		} else if (FlashTimer > 2.5f) {
			// Each chase step darkens the previous flare and lights the next. Flares 6 to 9 keep
			// the 0 set during the first half second.
			this.flare4.brightness = 0f;
			this.flare5.brightness = 0.5f;
		} else if (FlashTimer > 2f) {
			this.flare3.brightness = 0f;
			this.flare4.brightness = 0.5f;
		} else if (FlashTimer > 1.5f) {
			this.flare2.brightness = 0f;
			this.flare3.brightness = 0.5f;
		} else if (FlashTimer > 1f) {
			this.flare1.brightness = 0f;
			this.flare2.brightness = 0.5f;
		} else if (FlashTimer > 0.5f) {
			this.flare1.brightness = 0.5f;
		}
	}
}
