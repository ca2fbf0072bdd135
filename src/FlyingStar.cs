/*
 * Despawns its own transform into the shared "objectPool" pool each time killIt is called.
 */
using System;
using PathologicalGames;
using UnityEngine;

[Serializable]
public class FlyingStar : MonoBehaviour
{
	public FlyingStar()
	{
	}
	
	public void killIt()
	{
		
		PoolManager.Pools["objectPool"].Despawn(transform);
	}
}
