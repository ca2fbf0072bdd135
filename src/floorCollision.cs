/*
 * Acts as the floor: blocks that reach it cost hit points, balls that land on it are parked, and
 * the outcome goes to gameManager. Trigger hits only add to a damage total and a counter.
 * LateUpdate settles them once per frame by updating the HP text, bar and damage label, then
 * calling isEnd or checkWin. The first ball to land becomes StaticVariables.ballOrigine, and later
 * balls slide to it and fade out. initStartGame refills HP from StaticVariables.maxFloorHP, while
 * init resets the per-round counters and the ball counter label.
 */
using UnityEngine;
using System;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

[Serializable]
public class floorCollision : MonoBehaviour
{
	public int collisonAmount;

	public gameManager gameManager;

	public int currentFloorHP;

	public int maxFloorHP;

	public TextMeshPro textHPWall;

	public TextMeshPro wallDomageText;

	public Transform barreHP;

	public int totalCollisionDommage;

	public int BlockCollisionAmount;

	private bool isTheFirst;

	public int j;

	private int CollisionNeeded;

	private int PUCollisionCount;

	public virtual void Start()
	{
		init();
	}

	public virtual void init()
	{
		isTheFirst = true;
		StaticVariables.floorCollisionAmount = 0;
		BlockCollisionAmount = 0;
		totalCollisionDommage = 0;
		Vector3 counterPos = gameManager.counterBalls.transform.parent.localPosition;
		// The ball counter label is moved to the launch point set by the first ball that landed
		// last round.
		counterPos.x = StaticVariables.ballOrigine.x;
		counterPos.y = StaticVariables.ballOrigine.y;
		gameManager.counterBalls.transform.parent.localPosition = counterPos;
		gameManager.counterBalls.SetText(("x" + StaticVariables.currentBallAmount));
		gameManager.counterBalls.DOFade(1, 1);
	}

	public virtual void initStartGame()
	{
		barreHP.DOScaleX(1, 0);
		currentFloorHP = StaticVariables.maxFloorHP;
		textHPWall.SetText(currentFloorHP.ToString());
		wallDomageText.transform.DOScale(0, 0);
		isTheFirst = true;
	}

	public virtual void LateUpdate()
	{
		// Hits within one frame are added together, so blocks worth 3 and 5 show a single "-8".
		if (BlockCollisionAmount != 0)
		{
			BlockCollisionAmount = 0;
			wallDomageText.transform.DOScale(0, 0);
			// A total of 2000 or more still lowers HP but shows no damage label.
			if (totalCollisionDommage > 0 && totalCollisionDommage < 2000)
			{
				wallDomageText.SetText("-" + totalCollisionDommage);
				wallDomageText.transform.DOScale(1, 1).SetEase(Ease.OutElastic);
				wallDomageText.transform.DOScale(0, 0.2f).SetEase(Ease.OutElastic).SetDelay(1.5f);
			}
			textHPWall.SetText(currentFloorHP.ToString());
			// Uses float division: 30 of 40 HP gives a bar scale of 0.75, and an HP of zero or
			// less empties the bar.
			float amount = ((currentFloorHP * 1f) / (StaticVariables.maxFloorHP * 1f));
			if (!(amount <= 0)) barreHP.DOScaleX(amount, 0.2f).SetEase(Ease.OutBounce); else barreHP.DOScaleX(0, 0.2f).SetEase(Ease.OutBounce);
			if (currentFloorHP < 1)
			{
				barreHP.DOScaleX(0, 0);
				textHPWall.SetText("0");
				gameManager.isEnd();
				gameManager.isEnd();
				gameManager.isEnd();
				gameManager.isEnd();
				gameManager.isEnd();
			}
			else
			{
				gameManager.checkWin();
			}
			totalCollisionDommage = 0;
		}
	}

	public virtual void resetMe()
	{
		init();
		StartCoroutine(gameManager.createLine());
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "block")
		{
			BlockCollisionAmount++;
			// The block must carry a wallBreaker component; its amount is the damage taken.
			wallBreaker wallBreaker = other.gameObject.GetComponent<wallBreaker>();
			currentFloorHP -= wallBreaker.amount;
			totalCollisionDommage += wallBreaker.amount;
			// killMe is sent by name, so any component on the block that defines it will run.
			other.gameObject.SendMessage("killMe");
		}
		if (other.gameObject.tag == "ballBlock")
		{
			Debug.Log(("Other Collider:" + other.name));
			BlockCollisionAmount++;
			currentFloorHP--;
			totalCollisionDommage++;
			other.gameObject.SendMessage("killMe");
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		// These balls count as landed but are not parked.
		if (coll.gameObject.tag == "PUballType") StaticVariables.floorCollisionAmount++;
		if (coll.gameObject.tag == "ball")
		{
			StaticVariables.floorCollisionAmount++;
			Rigidbody2D rb = coll.gameObject.GetComponent<Rigidbody2D>();
			// Making the body kinematic and zeroing its speed stops the bounce. The ball is then
			// pinned to FloorY.
			rb.isKinematic = true;
			rb.velocity = new Vector2(0, 0);
			Vector3 ballPos = coll.gameObject.transform.localPosition;
			ballPos.y = StaticVariables.FloorY;
			coll.gameObject.transform.localPosition = ballPos;
			if (!isTheFirst)
			{
				// The tween is speed based, so 10 is units per second, not a duration.
				coll.gameObject.transform.DOMoveX(StaticVariables.ballOrigine.x, 10).SetEase(Ease.InQuint).SetSpeedBased();
				coll.gameObject.GetComponent<SpriteRenderer>().DOFade(0, 0.4f).SetDelay(0.2f);
			}
			if (isTheFirst)
			{
				isTheFirst = false;
				StaticVariables.ballOrigine = coll.gameObject.transform.localPosition;
			}
		}
		// Runs on every collision, whatever the tag.
		StaticLocation.checkFloorCollision();
	}
}
