/*
 * Start picks one of three objects from the saved insan_cond preference (1, 3 or 5). When a
 * collider tagged Play enters, the trigger plays its clip and sends Trigg_Hot to that object's
 * first child.
 */
using System;
using UnityEngine;

[Serializable]
public class Hot_Sound_Trigg : MonoBehaviour
{
	public AudioClip sou;

	public GameObject double_gyro_insan;

	public GameObject single_gyro_insan;

	public GameObject single_withoutgyro_insan;

	public GameObject arr;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("insan_cond") == 1) arr = double_gyro_insan;
		if (PlayerPrefs.GetInt("insan_cond") == 3) arr = single_gyro_insan;
		if (PlayerPrefs.GetInt("insan_cond") == 5) arr = single_withoutgyro_insan;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.collider.tag == "Play")
		{
			audio.clip = sou;
			audio.Play();
			arr.transform.GetChild(0).gameObject.SendMessage("Trigg_Hot");
		}
	}
}
