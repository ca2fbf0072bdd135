/*
 * At start, shows Maroc_container only when the remote "PlayerMaroc" flag is true.
 */
using TMPro;
using UnityEngine;

[System.Serializable]
public class YTHomeDisplay : MonoBehaviour
{
	public GameObject Maroc_container;
	
	public void Start()
	{
		if (RemoteSettings.GetBool("PlayerMaroc"))
		{
			Maroc_container.SetActive(true);
		}
	}
}
