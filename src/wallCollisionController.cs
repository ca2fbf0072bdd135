/*
 * Each time the pooled object is enabled, it plays a hit flash. The sprite starts at 0.3 alpha,
 * doubles in size over 0.3s, then fades out. After 0.5s the object goes back to "objectPool".
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

[Serializable]
public class wallCollisionController : MonoBehaviour
{
	public SpriteRenderer collisionSprite;

	public Transform roottransform;

	public virtual void OnEnable()
	{
		StartCoroutine(impact());
	}

	public virtual IEnumerator impact()
	{
		collisionSprite.DOFade(0.3f, 0);
		roottransform.DOScale(new Vector3(1, 1, 1), 0);
		roottransform.DOScale(new Vector3(2, 2, 2), 0.3f);
		collisionSprite.DOFade(0, 0.3f).SetDelay(0.3f);
		yield return new WaitForSeconds(0.5f);
		PathologicalGames.PoolManager.Pools["objectPool"].Despawn(roottransform);
	}
}
