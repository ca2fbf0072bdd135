/*
 * Only carries a public amount field; its Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class wallBreaker : MonoBehaviour
{
	public int amount;

	public void Start()
	{
	}

	public void Update()
	{
	}
}
