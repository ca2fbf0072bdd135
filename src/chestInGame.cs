/*
 * An in-level chest block with hit points. Missiles, line attacks and balls each set
 * collisionDommageValue, then collisionBlock subtracts it from HP and plays a damage number and
 * glow flash. init shows the chest tutorial once, loads the sprite for the current chest type and
 * resets the display. When HP falls below 1 while the chest is active, collisionBlock tells the
 * in-game progress UI to open the chest win and runs killMe. killMe spawns a bomb effect, moves
 * the chest under the pooler object and returns it to the pool at the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using Tutorial;
using UnityEngine;

[Serializable]
public class chestInGame : MonoBehaviour
{
	public int HP;

	public int PositionX;

	public int PositionY;

	public SpriteRenderer ColorSprite;

	public SpriteRenderer GlowSprite;

	public SpriteRenderer warrningSprite;

	public TextMeshPro texField;

	public TextMeshPro dommageText;

	public Collider2D blockCollider;

	private int showedTutorial;

	public Sprite[] chestArray;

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

	public ChestUI UIchest;

	public int collisionDommageValue;

	public Tween waringtween;

	public int num;

	private missile ScriptMissile;

	private lineattackScript ScriptLine;

	public chestInGame()
	{
		num = 2;
	}

	public virtual void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "missile")
		{
			ScriptMissile = (missile)collision.gameObject.GetComponent("missile");
			collisionDommageValue = ScriptMissile.dommage;
			collisionBlock();
			// The missile is removed after it hits; a line attack stays and can hit again.
			ScriptMissile.killIt();
		}
		if (collision.gameObject.tag == "line")
		{
			ScriptLine = (lineattackScript)collision.gameObject.GetComponent("lineattackScript");
			collisionDommageValue = ScriptLine.dommage;
			collisionBlock();
		}
	}

	public virtual void Start()
	{
	}

	public virtual void activateWall()
	{
		wall.SetActive(true);
	}

	public virtual void skinChest(string chestType)
	{
		// Loads the sprite named after the chest type with "Mini" appended, for example "wood" →
		// "woodMini".
		Sprite sprite = (Sprite)Resources.Load(chestType + "Mini", typeof(Sprite));
		Debug.Log("//////////////chest skinas " + chestType);
		ColorSprite.sprite = sprite;
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void init()
	{
		// The flag is saved to PlayerPrefs, so the tutorial shows once across sessions, placed one
		// unit below the chest.
		if (StaticVariables.Tuto_chest == 0)
		{
			StaticVariables.Tuto_chest = 1;
			PlayerPrefs.SetInt(StaticVariables.PrefTuto_chest, StaticVariables.Tuto_chest);
			Vector3 position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1f, 0f);
			TutoController.showTutorial("chest", position);
		}
		skinChest(StaticVariables.CurrentChestType);
		anim.SetBool("Play", true);
		isActive = true;
		dommageText.DOFade(0f, 0f);
		// HP must already be set, because maxValue is taken as twice the starting HP.
		maxValue = HP * 2;
		updateBlock();
		GlowSprite.DOFade(0f, 0f);
	}

	public virtual void updateBlock()
	{
		texField.SetText(HP.ToString());
	}

	public virtual IEnumerator killMe()
	{
		anim.SetBool("Play", false);
		// The bomb comes from the "objectPool" pool and is placed on the chest before it goes off.
		Transform bomb = PoolManager.Pools["objectPool"].Spawn("bomb");
		bombJS bomScript = (bombJS)bomb.gameObject.GetComponent("bombJS");
		bomb.position = transform.position;
		bomScript.boom();
		transform.parent = StaticLocation.poolerGameObject.transform;
		isActive = false;
		// Waits until the end of the frame so the bomb and bookkeeping finish before the chest
		// returns to the pool.
		yield return new WaitForEndOfFrame();
		PoolManager.Pools["objectPool"].Despawn(transform);
	}

	public virtual void collisionBlock()
	{
		// HP can go negative; the text shows the hit, for example "-3".
		HP -= collisionDommageValue;
		dommageText.SetText("-" + collisionDommageValue);
		dommageText.transform.DOScale(0f, 0f);
		// Pop effect: the text scales from 0 to a random 0.8–1.5 over 0.2 s, then back to 0 after
		// a 0.2 s delay.
		dommageText.transform.DOScale(UnityEngine.Random.Range(0.8f, 1.5f), 0.2f).SetEase(Ease.OutElastic);
		dommageText.transform.DOScale(0f, 0.2f).SetDelay(0.2f).SetEase(Ease.InElastic);
		dommageText.DOFade(1f, 0f);
		// isActive is cleared by killMe, so a hit during the despawn frame sends no second reward
		// and starts no second kill.
		if (HP < 1 && isActive)
		{
			StaticLocation.UiprogressInGame.SendMessage("openChestWinInGame");
			StartCoroutine(killMe());
		}
		updateBlock();
		// The glow jumps to 0.9 alpha and fades to 0 over one second on every hit.
		GlowSprite.DOFade(0.9f, 0f);
		GlowSprite.DOFade(0f, 1f);
	}

	public virtual void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "ball")
		{
			ballScript ballScript = (ballScript)collision.gameObject.GetComponent("ballScript");
			collisionDommageValue = ballScript.ballPower;
			collisionBlock();
		}
	}

	public void Main()
	{
	}
}
