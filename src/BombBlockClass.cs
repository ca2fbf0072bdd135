/*
 * Runs a bomb variant of the block: the same three hit sources feed collisionBlock, but at zero HP
 * the block blasts instead of leaving. killMe plays the boom animation and spawns a pooled bomb
 * effect, while deactivateBlock despawns the block. init sets the blast damage to half the base
 * block HP and fixes the maximum used for wallBreaker tiers at five times the base HP.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using System;

public class BombBlockClass : MonoBehaviour
{
	public Collider2D trigger;
	public int HP;
	public int PositionX;
	public int PositionY;
	public SpriteRenderer ColorSprite;
	public SpriteRenderer GlowSprite;
	public SpriteRenderer warrningSprite;
	public TextMeshPro texField;
	public TextMeshPro dommageText;
	public Collider2D blockCollider;
	public SpriteRenderer[] BlockSpriteArray;
	private bool isBlinking;
	public wallBreaker wallBreaker;
	public Animator anim;
	public float currentTimeColor;
	public Color maxColor;
	public Color minColor;
	public float maxValue;
	public Color blockCollor;
	public float initAlpha;
	public Transform _root;
	public bool isActive;
	public GameObject wall;
	public bool asWall;
	public Tween waringtween;
	public powerUpLogic powerUpLogicRef;
	public Animator bombAnimator;
	private missile ScriptMissile;
	private lineattackScript ScriptLine;
	public virtual void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "missile")
		{
			ScriptMissile = (missile)collision.gameObject.GetComponent("missile");
			collisionDommageValue = ScriptMissile.dommage;
			collisionBlock();
			ScriptMissile.killIt();
		}
		if (collision.gameObject.tag == "line")
		{
			ScriptLine = (lineattackScript)collision.gameObject.GetComponent("lineattackScript");
			collisionDommageValue = ScriptLine.dommage;
			collisionBlock();
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		Debug.Log("triggerEnter");
	}

	public virtual void activateSprite(object quelSprite)
	{
		for (int i = 0; i < BlockSpriteArray.Length; i++)
		{
			var tempColor = BlockSpriteArray[i].color;
			tempColor.a = 0;
			BlockSpriteArray[i].color = tempColor;
			if (object.Equals(i, quelSprite))
			{
				tempColor = BlockSpriteArray[i].color;
				tempColor.a = 1;
				BlockSpriteArray[i].color = tempColor;
			}
		}
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Unlike BlockClass, the wall tutorial here runs in the same frame the wall is enabled.
	/// </summary>
	public virtual void activateWall()
	{
		wall.SetActive(true);

		//Tuto_blockWall
		if (StaticVariables.Tuto_blockWall == 0)
		{
			StaticVariables.Tuto_blockWall = 1;
			PlayerPrefs.SetInt(StaticVariables.PrefTuto_blockWall, StaticVariables.Tuto_blockWall);//1 signifie qu'on a déjà affiché le Tuto_blockWall

			Vector3 posTutorial = new Vector3(wall.transform.position.x, wall.transform.position.y - 1, 0);
			TutoController.showTutorial("blockWall", posTutorial);
		}
		//end Tuto
	}

	public virtual void init()
	{
		// Blast damage is half the base block HP, truncated: a base of 15 gives 7.
		powerUpLogicRef.dommage = (int)(StaticVariables.baseBlockHP * 0.50f);
		bombAnimator.SetBool("boom", false);

		//Tuto_bomb
		if (StaticVariables.Tuto_bomb == 0)
		{
			StaticVariables.Tuto_bomb = 1;
			PlayerPrefs.SetInt(StaticVariables.PrefTuto_bomb, StaticVariables.Tuto_bomb);//1 signifie qu'on a déjà affiché le Tuto_bomb
			Vector3 posTutorial = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, 0);
			TutoController.showTutorial("blockBomb", posTutorial);
		}
		//end Tuto

		isBlinking = false;
		anim.SetBool("warning", isBlinking);
		isActive = true;
		wall.SetActive(false);

		if (asWall)
			activateWall();

		warrningSprite.DOFade(0, 0);
		dommageText.DOFade(0, 0);
		// With the maximum fixed at five times the base HP, any HP of at least four times the base
		// gives the top wallBreaker amount.
		maxValue = StaticVariables.baseBlockHP * 5;
		updateBlock();
		GlowSprite.DOFade(0, 0);
	}

	/// <summary>
	/// Only the HP text and wallBreaker amount change here; there are no sprite or colour tiers.
	/// The first test, written as not at least 0.2, also catches time values that compare false
	/// with every number.
	/// </summary>
	public virtual void updateBlock()
	{
		num = HP.ToString();
		texField.SetText(num);
		time = HP / maxValue;

		if (!(time >= 0.2f))
		{
			this.wallBreaker.amount = 1;
		}
		if ((time >= 0.2f && time < 0.4f))
		{
			this.wallBreaker.amount = 2;
		}
		if ((time >= 0.4f && time < 0.6f))
		{
			this.wallBreaker.amount = 3;
		}
		if ((time >= 0.6f && time < 0.8f))
		{
			this.wallBreaker.amount = 4;
		}
		if (time >= 0.8f)
		{
			this.wallBreaker.amount = 5;
		}
	}

	/// <summary>
	/// Resets the boom flag so a reused block starts unexploded, reparents the block, clears
	/// isActive and despawns after end of frame.
	/// </summary>
	public virtual IEnumerator deactivateBlock()
	{
		transform.parent = StaticLocation.poolerGameObject.transform;
		bombAnimator.SetBool("boom", false);
		isActive = false;
		yield return new WaitForEndOfFrame();
		PoolManager.Pools["objectPool"].Despawn(transform);
	}

	/// <summary>
	/// Leaves the block in place with isActive cleared; it returns to the pool only through
	/// deactivateBlock.
	/// </summary>
	public virtual void killMe()
	{
		isActive = false;
		bombAnimator.SetBool("boom", true);
		var bomb = PoolManager.Pools["objectPool"].Spawn("bomb");
		var bomScript = (bombJS)bomb.gameObject.GetComponent("bombJS");
		bomb.position = transform.position;
		bomScript.boom();
	}

	public virtual void collisionBlock()
	{
		HP -= collisionDommageValue;
		dommageTextValue = ("-" + collisionDommageValue);
		dommageText.SetText(dommageTextValue);
		dommageText.transform.DOScale(0, 0);
		dommageText.transform.DOScale(UnityEngine.Random.Range(0.8f, 1.5f), 0.2f).SetEase(Ease.OutElastic);
		dommageText.transform.DOScale(0, 0.2f).SetDelay(0.2f).SetEase(Ease.InElastic);
		dommageText.DOFade(1, 0);
		// killMe clears isActive, so a bomb block already blown up sets off no further blast.
		if (HP < 1 && isActive)
			killMe();
		updateBlock();
		GlowSprite.DOFade(0.9f, 0);
		GlowSprite.DOFade(0, 1);
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "ball")
		{
			ballScript ballScriptClass = coll.gameObject.GetComponent<ballScript>();
			collisionDommageValue = ballScriptClass.ballPower;
			collisionBlock();
		}
	}

	/// <summary>
	/// Same low-position warning as BlockClass, but with no tutorial and no warning event.
	/// </summary>
	public virtual void Update()
	{
		if (isBlinking == false)
		{
			if (gameObject.transform.localPosition.y < -5f)
			{
				isBlinking = true;
				anim.SetBool("warning", isBlinking);
			}
		}
	}

	public string num;
	public float time;
	public int collisionDommageValue;
	public string dommageTextValue;
}
