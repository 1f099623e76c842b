/*
 * Plays a short turn animation on request. Right_Turn or Left_Turn raises a flag, and Update then
 * holds the Animator's Turn value at 2 or 1 until the shared timer passes half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class Driver_Drive : MonoBehaviour
{
	public bool en_right;

	public bool en_left;

	public Animator anim;

	public float tame;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (en_right)
		{
			tame += Time.deltaTime;
			anim.SetInteger("Turn", 2);
			if (tame > 0.5f)
			{
				// Turn 0 is the resting value. Clearing the flag and timer here lets the next call
				// start a fresh half-second turn.
				anim.SetInteger("Turn", 0);
				tame = 0;
				en_right = false;
			}
		}
		if (en_left)
		{
			tame += Time.deltaTime;
			anim.SetInteger("Turn", 1);
			if (tame > 0.5f)
			{
				anim.SetInteger("Turn", 0);
				tame = 0;
				en_left = false;
			}
		}
	}

	public virtual void Right_Turn()
	{
		en_right = true;
	}

	public virtual void Left_Turn()
	{
		en_left = true;
	}
}
