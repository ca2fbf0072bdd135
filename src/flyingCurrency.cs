/*
 * Animates a burst of pooled currency icons that fly from a start point to the matching counter
 * UI. init picks the prefab and the target from the currency type. It then spawns amount icons and
 * chains fade, scale and move tweens on each one, offset by i * delay. As each icon arrives,
 * bounceIt pulses the target. For stars, bounceIt also increments and shows the running star
 * count.
 */
using System;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class flyingCurrency : MonoBehaviour
{
	public string CurrencyType;

	/// <summary>
	/// Loop counter for init, kept as a field.
	/// </summary>
	public int i;

	public Vector2 startPosition;

	public Vector2 endPosition;

	public Vector3 VectorScaleInit;

	public Canvas canvas;

	public Transform endPosTrans;

	public Transform Trans_obj;

	public string typeToSpawn;

	public Vector2 randomMove;
	
	public float speed;
	
	public float delay;
	
	public float RandomSmall;

	public TextMeshProUGUI TXT_counter;
	
	public flyingCurrency()
	{
		VectorScaleInit = new Vector3(0f, 0f, 0f);
		speed = 0.5f;
		delay = 0.05f;
		RandomSmall = 0.5f;
	}

	public void init(string currencyType, int amount, Transform container, Transform startPosTrans)
	{
		Transform transformGO;
		CanvasGroup canvasGroup;
		CurrencyType = currencyType;
		// The Canvas must be on the container's parent, because the pixel snapping below uses it.
		canvas = container.parent.gameObject.GetComponent<Canvas>();
		// An unmatched type leaves typeToSpawn and endPosTrans unchanged from any earlier call.
		if (CurrencyType == "Gold")
		{
			typeToSpawn = "PrefabGoldIcon";
			endPosTrans = StaticLocation.GoldUI.transform;
		}
		if (CurrencyType == "Gem")
		{
			typeToSpawn = "PrefabGemIcon";
			endPosTrans = StaticLocation.GemsUI.transform;
		}
		if (CurrencyType == "Stars")
		{
			typeToSpawn = "star";
			endPosTrans = StaticLocation.Trans_StarCounter;
		}
		StaticLocation.SoundManager.SFX_coinsPop();
		i = 0;
		while (i < amount)
		{
			transformGO = PoolManager.Pools["objectPool"].Spawn(typeToSpawn);
			
			transformGO.parent = container;
			
			transformGO.localScale = VectorScaleInit;
			
			startPosition = RectTransformUtility.PixelAdjustPoint(startPosTrans.position, container, canvas);
			
			endPosition = RectTransformUtility.PixelAdjustPoint(endPosTrans.position, container, canvas);
			// Icons land 0.2 units below the counter's snapped position.
			endPosition.y = endPosition.y + -0.2f;
			// Integer Random.Range excludes its maximum, so each axis offset is -2, -1, 0 or 1.
			randomMove = startPosition + new Vector2(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-2, 2));
			
			canvasGroup = transformGO.gameObject.GetComponent<CanvasGroup>();
			
			canvasGroup.alpha = 0f;
			// With the defaults, icon i fades in over 0.25 s starting at i * 0.05 s, so icon 3
			// starts at 0.15 s.
			canvasGroup.DOFade(1f, speed * 0.5f).SetDelay(i * delay);
			
			transformGO.DOMove(startPosition, 0f);
			
			transformGO.DOScale(UnityEngine.Random.Range(RandomSmall, 1.5f), speed * 0.5f).SetEase(Ease.OutElastic).SetDelay(i * delay);
			
			// The scatter move takes 0.5 s, and the homing move below starts only after it ends,
			// at 0.5 + i * 0.05 s.
			transformGO.DOMove(randomMove, speed).SetDelay(i * delay);
			
			// The icon lands at 1.0 + i * 0.05 s, which is when bounceIt fires for that icon.
			transformGO.DOMove(endPosition, speed).SetDelay(speed + i * delay).SetEase(Ease.InQuad).OnComplete(bounceIt);
			
			// The shrink begins as the icon lands, hiding it over 0.5 s.
			transformGO.DOScale(0f, speed).SetDelay(speed * 2f + i * delay);
			i++;
		}
	}

	public void soundEnd()
	{
		StaticLocation.SoundManager.SFX_coinsReach();
	}

	public void killObj(Transform objToKill)
	{
		PoolManager.Pools["objectPool"].Despawn(objToKill);
	}

	public void bounceIt()
	{
		// The counter snaps to 1.2 scale and then settles back to 1 with an elastic ease.
		endPosTrans.DOScale(1.2f, 0f);
		
		endPosTrans.DOScale(1f, 1f).SetEase(Ease.OutElastic);
		if (TXT_counter != null && CurrencyType == "Stars")
		{
			StaticVariables.tempStarCollected = (StaticVariables.tempStarCollected + 1);
			TXT_counter.SetText(StaticVariables.tempStarCollected.ToString());
		}
	}

	public void Start()
	{
	}

	public void Update()
	{
	}
}
