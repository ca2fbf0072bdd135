/*
 * Plays the F1kill sound at a random pitch from 0.6 to 1.1.
 */
using UnityEngine;

[System.Serializable]
public class audioInGame : MonoBehaviour
{
	public AudioSource F1kill;
	
	public void SFX_F1kill()
	{
		F1kill.pitch = UnityEngine.Random.Range(0.6f, 1.1f);
		F1kill.Play();
	}
}
