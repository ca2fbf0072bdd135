/*
 * Pauses the game by setting the time scale to zero and showing the pause panel, toggles master
 * sound, and returns to the homepage.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class pauseController : MonoBehaviour
{
	public AudioMixer masterMixer;			
	public gameManager refGameManager;
	public GameObject panelPause;
	public GameObject GO_soundOff;

	public virtual void  start (){
		panelPause.SetActive(false);
	}
	
	public virtual void  pauseIt (){
		panelPause.SetActive(true);
		Time.timeScale = 0;
		GO_soundOff.SetActive(true);	
		// The sound-off icon stays visible unless MasterSound is 1.
		if (StaticVariables.MasterSound == 1) 
		{
			GO_soundOff.SetActive(false);	
		}
	}
	
	public virtual void  unPauseIt (){
		Time.timeScale = 1;
		panelPause.SetActive(false);	
	}
	
	/// <summary>
	/// Flips MasterSound between 0 and 1; the icon and the SoundManager follow the new value.
	/// </summary>
	public virtual void  clickSound (){
		if (StaticVariables.MasterSound == 0 ) {
			StaticVariables.MasterSound = 1;
			GO_soundOff.SetActive(false);				
			StaticLocation.SoundManager.TurnON();
		} else {
			StaticVariables.MasterSound = 0;						
			GO_soundOff.SetActive(true);
			StaticLocation.SoundManager.TurnOFF();
		}
	}
	
	public virtual void  clickBackHomepage (){
		// The time scale is restored and the panel hidden before the return-home coroutine starts.
		unPauseIt();
		StartCoroutine(refGameManager.backHome());
	}
}
