/*
 * Empty behaviour: Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class UIController : MonoBehaviour
{

	public void Start(){
		}

	public void Update(){
		}
	
}
