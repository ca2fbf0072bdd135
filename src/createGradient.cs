/*
 * On Start, builds a five-stop colour gradient evenly spaced from 0 to 1, with alpha rising from
 * 0.5 to 1. It stores the result in StaticVariables.BlockcolorGradient for other code to sample.
 */
using UnityEngine;
using System;

[Serializable]
public class createGradient : MonoBehaviour
{
	public Color color1;

	public Color color2;

	public Color color3;

	public Color color4;

	public Color color5;

	public Color color6;

	public virtual void Start()
	{
		Gradient gradient = new Gradient();
		GradientColorKey[] colorKey = new GradientColorKey[5];
		colorKey[0].color = color1;
		colorKey[0].time = 0f;
		colorKey[1].color = color2;
		colorKey[1].time = 0.25f;
		colorKey[2].color = color3;
		colorKey[2].time = 0.5f;
		colorKey[3].color = color4;
		colorKey[3].time = 0.75f;
		colorKey[4].color = color5;
		colorKey[4].time = 1f;
		// Alpha is interpolated, so at time 0.5 it is 0.75.
		GradientAlphaKey[] alphaKey = new GradientAlphaKey[2];
		alphaKey[0].alpha = 0.5f;
		alphaKey[0].time = 0f;
		alphaKey[1].alpha = 1f;
		alphaKey[1].time = 1f;
		gradient.SetKeys(colorKey, alphaKey);
		StaticVariables.BlockcolorGradient = gradient;
	}
}
