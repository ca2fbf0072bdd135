/*
 * Hands its own transform back to the shared "objectPool" pool whenever killIt is called.
 */
using System;
using PathologicalGames;
using UnityEngine;

[Serializable]
public class DespawnForAnim : MonoBehaviour
{
	public DespawnForAnim()
	{
	}

	public void killIt()
	{
		
		PoolManager.Pools["objectPool"].Despawn(transform);
	}
}
