using UnityEngine;

/// <summary>
/// Lets Unity serialize instances, so these fields show in the Inspector.
/// </summary>
[System.Serializable]
public class iapProduct {
	public string  prodId;
	public string url;
	public Color CTAcolor;
	public Color  TextColor;
	/// <summary>
	/// Defaults to false unless a serialized value replaces it.
	/// </summary>
	public bool actif = false;

}
