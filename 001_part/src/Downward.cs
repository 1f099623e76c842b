/*
 * Sends a Downward message to the assigned pickup object whenever a collider tagged Player enters
 * this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Downward : MonoBehaviour
{
	public GameObject pickup;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.collider.tag == "Player") pickup.SendMessage("Downward");
	}
}
