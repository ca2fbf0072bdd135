using TMPro;
using UnityEngine;

[System.Serializable]
public class YTHomeDisplay : MonoBehaviour
{
	public GameObject Maroc_container;
	
	public void Start()
	{
		bool temp = true;
		// With no remote value this reads false, so the panel stays hidden.
		bool remoteRef = RemoteSettings.GetBool("PlayerMaroc");
		if (remoteRef == temp)
		{
			Maroc_container.SetActive(true);
		}
	}
}
