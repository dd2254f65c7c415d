/*
 * Provides one scene-wide instance that runs UI tweens as coroutines. Each public Trans method
 * waits waitTime seconds, then each frame lerps a text number, font size, local position, color or
 * local scale toward the end value over the given seconds. The tip animation scales a rect by
 * curve anic and then hides it. Tweens are never cancelled, so two on the same target run side by
 * side.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIAnimation : MonoBehaviour
{
	public static UIAnimation Instance;
	public AnimationCurve anic;
	public float tipTime;
	private bool showing;

	public void Awake() {
		// The last instance to wake becomes Instance.
		Instance = this;
	}

	public void TransFontNum(Text txt, float from, float to, float time, float waitTime = 0) {
		StartCoroutine(TransNum(txt, from, to, time, waitTime));
	}

	public void TransFontSize(Text txt, float from, float to, float time, float waitTime = 0) {
		StartCoroutine(TransSize(txt, from, to, time, waitTime));
	}

	public void TransfromPosition(RectTransform rct, Vector3 from, Vector3 to, float time, float waitTime = 0) {
		StartCoroutine(TransPos(rct, from, to, time, waitTime));
	}

	public void TransfromColor(Image img, Color from, Color to, float time, float waitTime = 0) {
		StartCoroutine(TransColor(img, from, to, time, waitTime));
	}

	public void TransfromScale(RectTransform rct, Vector3 from, Vector3 to, float time, float waitTime = 0) {
		StartCoroutine(TransScale(rct, from, to, time, waitTime));
	}

	IEnumerator TransSize(Text txt, float from, float to, float t, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		while (timer < t)
		{
			yield return 1;
			timer += Time.deltaTime;
			// Lerp clamps its fraction at 1, so the final frame lands exactly on the end value.
			// The int cast truncates, so 10 to 20 at fraction 0.55 gives 15.
			txt.fontSize = (int)Mathf.Lerp(from, to, timer / t);
		}
	}

	IEnumerator TransPos(RectTransform rct, Vector3 from, Vector3 to, float t, float waitTime = 0)
	{
		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		while (timer < t)
		{
			yield return 1;
			timer += Time.deltaTime;
			rct.localPosition = Vector3.Lerp(from, to, timer / t);
			// The object is activated only after its first step. A time of zero or less skips the
			// loop, so nothing changes.
			if (!rct.gameObject.activeSelf)
				rct.gameObject.SetActive(true);
		}
	}

	IEnumerator TransColor(Image img, Color from, Color to, float t, float waitTime = 0)
	{
		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		while (timer < t)
		{
			yield return 1;
			timer += Time.deltaTime;
			img.color = Color.Lerp(from, to, timer / t);
			if (!img.gameObject.activeSelf)
				img.gameObject.SetActive(true);
		}
	}

	IEnumerator TransNum(Text txt, float from, float to, float t, float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		while (timer < t)
		{
			yield return 1;
			timer += Time.deltaTime;
			txt.text = ((int)Mathf.Lerp(from, to, timer / t)).ToString();
		}
	}


	IEnumerator TransScale(RectTransform rct, Vector3 from, Vector3 to, float t, float waitTime = 0)
	{
		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		while (timer < t)
		{
			yield return 1;
			timer += Time.deltaTime;
			rct.localScale = Vector3.Lerp(from, to, timer / t);
			if (!rct.gameObject.activeSelf)
				rct.gameObject.SetActive(true);
		}
	}

	public void TipViewAni(RectTransform rct) {
		// Only one tip animation runs at a time, and calls made during one are dropped, not
		// queued.
		if (showing) {
			return;
		}
		StartCoroutine(Ani(rct));
	}

	IEnumerator Ani(RectTransform rct) {
		showing = true;
		float timer = 0;
		// With this pre-increment plus the one in the loop, the first scale sampled is about two
		// frames into the curve.
		timer += Time.deltaTime;
		Vector3 scale;
		scale.z = 0;
		while (timer < tipTime) {
			yield return 1;
			timer += Time.deltaTime;
			scale.x = anic.Evaluate(timer/tipTime);
			scale.y = anic.Evaluate(timer/tipTime);
			rct.localScale = scale;
		}
		// Hides the rect and clears showing so the next tip can play.
		rct.gameObject.SetActive(false);
		showing = false;
	}
}
