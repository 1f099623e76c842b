/*
 * Fades a GUITexture in and out as a splash, then loads the scene whose index is in nextscene.
 * Start waits 0.5 s, fades in, waits 0.25 s, fades out and waits 0.25 s more.
 */
using System;
using UnityEngine;

[Serializable]
public class splashscreen : MonoBehaviour
{
	public GUITexture guiObject;

	public float fadeTime;

	public int nextscene;

	public splashscreen()
	{
		fadeTime = 1f;
		nextscene = 1;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		Color b;
		b = guiObject.color;
		// Alpha starts at 0 so nothing shows before the fade-in begins.
		b.a = 0f;
		guiObject.color = b;
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject, fadeTime, Fade.In));
		yield return new WaitForSeconds(0.25f);
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject, fadeTime, Fade.Out));
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel(nextscene);
	}

	public virtual System.Collections.IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType)
	{
		float start;
		float end;
		float i;
		float step;
		Color b;
		start = fadeType == Fade.In ? 0f : 1f;
		end = fadeType == Fade.In ? 1f : 0f;
		i = 0f;
		// i grows by deltaTime/timer each frame, so with fadeTime 1 a fade takes about one second.
		// Alpha peaks at 0.5, not 1, because of the halving.
		step = 1f / timer;
		while (i < 1f)
		{
			i += step * Time.deltaTime;
			b = guiObject.color;
			b.a = Mathf.Lerp(start, end, i) * 0.5f;
			guiObject.color = b;
			yield return null;
		}
	}
}
