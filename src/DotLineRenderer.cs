/*
 * Sets the line material's horizontal tiling to twice the length between the line's first two
 * points while shooting is allowed.
 */
using UnityEngine;
using System;

[Serializable]
public class DotLineRenderer : MonoBehaviour
{
	public LineRenderer line;

	public virtual void LateUpdate()
	{
		if (StaticVariables.canShoot)
		{
			float scale = Vector3.Distance(line.GetPosition(0), line.GetPosition(1));
			scale *= 2;
			line.materials[0].mainTextureScale = new Vector3(scale, 1, 1);
		}
	}
}
