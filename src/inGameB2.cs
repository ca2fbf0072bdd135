/*
 * Launches each inGameballTypePU in objContainer in order, with StaticVariables.ballDelay between
 * shots.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class inGameB2 : MonoBehaviour
{
	public powerUpLogic powerUpLogicRef;
	public Rigidbody2D rigidBody;
	public inGameballTypePU[] objContainer;
	private Vector2 shootVector;
	private float multiply;
	private bool isFire;
	private chestInGame ChestRef;
	private BossClass BossRef;
	private BlockClass BlockRef;	
	
	/// <summary>
	/// Must be run with StartCoroutine. Once shootIsCancel is set, the remaining balls are skipped
	/// without any delay, so the loop ends at once.
	/// </summary>
	public virtual IEnumerator firePowerUp()
    {
        for (int i = 0; i < objContainer.Length; i++)
        {
            if (!StaticVariables.shootIsCancel)
            {
                objContainer[i].gameObject.SetActive(true);
                objContainer[i].init();
                objContainer[i].firePowerUp(1);
                yield return new WaitForSeconds(StaticVariables.ballDelay);
            }
        }
    }

	public virtual void  Start (){}
}
