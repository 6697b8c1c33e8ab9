/*
 * Fade takes the image's current alpha as the start and 1 or 0 as the end; Update waits out the
 * delay, then lerps alpha across the duration.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its image to opaque (FadeOut) or to clear (FadeIn), frame by frame.
/// </summary>
public class UIFader : MonoBehaviour {

	public enum FADE {
		FadeIn,
		FadeOut
	}

	public Image image;

	float from;
	float to;
	float duration;
	float delay;
	float elapsed;
	bool fading;

	public void Fade (FADE type, float duration, float delay) {
		from = image.color.a;
		to = type == FADE.FadeOut ? 1 : 0;
		this.duration = duration;
		this.delay = delay;
		elapsed = 0;
		fading = true;
	}

	void Update () {
		if (!fading) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		Color colour = image.color;
		// A zero or negative duration snaps straight to the end alpha rather than dividing by it.
		colour.a = duration > 0 ? Mathf.Lerp (from, to, (elapsed - delay) / duration) : to;
		image.color = colour;
		fading = elapsed - delay < duration;
	}
}
