/*
 * Serializable holder for four screen-edge values: left, right, top and bottom.
 */
using UnityEngine;
using System;

[Serializable]
public class screenCoordonate
{
	public float Left;

	public float Right;

	public float Top;

	public float Bottom;
}
