/*
 * Pooled coin: init resets it. The first hit by a "ball" object grows and fades it over 0.3s, and
 * the finished fade returns it to "objectPool".
 */
using UnityEngine;
using System;
using DG.Tweening;

[Serializable]
public class coins : MonoBehaviour
{
	public ParticleSystem particleSytem;

	public SpriteRenderer coinSprite;

	public bool checkCollision;

	public virtual void init()
	{
		checkCollision = true;
		particleSytem.Stop();
		particleSytem.Clear();
		particleSytem.Play();
		transform.DOScale(new Vector3(1, 1, 1), 0);
		coinSprite.DOFade(1, 0);
	}

	public virtual void killIt()
	{
		// Cleared first so further ball hits during the fade do not start the kill again.
		checkCollision = false;
		transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.3f);
		coinSprite.DOFade(0, 0.3f).OnComplete(despawn);
		particleSytem.Stop();
		particleSytem.Clear();
	}

	public virtual void despawn()
	{
		transform.parent = StaticLocation.poolerGameObject.transform;
		PathologicalGames.PoolManager.Pools["objectPool"].Despawn(transform);
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (checkCollision && coll.gameObject.tag == "ball") killIt();
	}
}
