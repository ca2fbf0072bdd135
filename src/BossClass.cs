/*
 * A boss block that loses HP from missile and line triggers and from ball collisions, with every
 * hit routed through collisionBlock. collisionBlock subtracts collisionDommageValue, pops a damage
 * number, and starts killMe once HP falls below 1. init must run before any hit, because it sets
 * isActive, picks the picture or animated object from locateUser.YTName, and can replace anim.
 * killMe spawns a pooled bomb at the boss position, moves the boss under the pooler object, and
 * despawns it one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using TMPro;
using PathologicalGames;
using UnityEngine.UI;

[System.Serializable]
public class BossClass: MonoBehaviour {
	public SpriteRenderer Img_bossPicture;
	public SpriteRenderer Img_YT_MA_HARiT;
	public SpriteRenderer Img_YT_6RBoSH;
	public SpriteRenderer Img_BR_NICOLE;
	public SpriteRenderer Img_RO_Hriscu;
	public GameObject GO_neosia;
	public GameObject GO_vedox;

	public int  HP;
	public int PositionX;	
	public int PositionY;
	public TextMeshPro texField;
	public Collider2D blockCollider;
	public float currentTimeColor;
	public float initAlpha = 0.1f;
	public Transform _root;
	public bool isActive ;
	public GameObject wall;
	public Transform bossPicture;
	public Tween waringtween;

	/// <summary>
	/// These hold the last missile and line components that hit the boss; OnTriggerEnter2D
	/// overwrites them on every matching hit.
	/// </summary>
	missile ScriptMissile ;
	lineattackScript ScriptLine;

	public float inititalPos = 0.58f;
	public TextMeshPro dommageText ;
	public Animator anim ;
	public bool marocPlayer ;
	/// <summary>
	/// Callers set this value just before calling collisionBlock, which reads it as the damage of
	/// the current hit.
	/// </summary>
	public int collisionDommageValue;

	public ballScript ScriptBall;
	public string dommageTextValue;
	/// <summary>
	/// A missile is destroyed through killIt after it deals damage, while a line is left alone and
	/// can hit again.
	/// </summary>
	public virtual void  OnTriggerEnter2D ( Collider2D collision ) {
		if( collision.gameObject.tag == "missile" ) {
		ScriptMissile = (missile) collision.gameObject.GetComponent("missile");
		collisionDommageValue = ScriptMissile.dommage;
		collisionBlock();
		ScriptMissile.killIt();
		}
		if( collision.gameObject.tag == "line" ) {
		ScriptLine = (lineattackScript) collision.gameObject.GetComponent("lineattackScript");
		collisionDommageValue = ScriptLine.dommage;
		collisionBlock();
		}
	}	
	public virtual void Start (){
	}

	
	public virtual void  activateWall(){
		wall.SetActive(true);
	}

	public bool warning1;
	public bool warning2;
	public int warningLevel;

	
	
	/// <summary>
	/// The YTName checks run one after another, so the last matching one decides what is shown; for
	/// two of the values, anim is replaced by that object's Animator. The damage text is faded out
	/// instantly so it stays hidden until the first hit.
	/// </summary>
	public virtual void init (){
		Debug.Log("init boss");
		
		Img_bossPicture.gameObject.SetActive(true);
		GO_neosia.SetActive(false);
		GO_vedox.SetActive(false);

		if (locateUser.YTName  == "CreatorRed"){Img_bossPicture.sprite = Img_RO_Hriscu.sprite;}
		if (locateUser.YTName  == "CreatorBlue"){Img_bossPicture.sprite = Img_YT_MA_HARiT.sprite;}
		if (locateUser.YTName  == "CreatorGreen"){Img_bossPicture.sprite = Img_YT_6RBoSH.sprite;}
		if (locateUser.YTName  == "CreatorGold"){Img_bossPicture.sprite = Img_BR_NICOLE.sprite;}
		if (locateUser.YTName  == "CreatorNova"){
			Img_bossPicture.gameObject.SetActive(false);
			GO_neosia.SetActive(true);
			anim = GO_neosia.GetComponent<Animator>();
			}
		if (locateUser.YTName  == "CreatorZed"){
			Img_bossPicture.gameObject.SetActive(false);
			GO_vedox.SetActive(true);
			anim = GO_vedox.GetComponent<Animator>();
			}
			
		
			
		
		isActive = true;
		anim.SetBool("Play", true);
		dommageText.DOFade(0,0);
		updateBlock();
	}

	public virtual void  updateBlock (){
		texField.SetText(HP.ToString());
	}
	

	/// <summary>
	/// isActive is cleared right away so that further hits during the waited frame do not start a
	/// second killMe.
	/// </summary>
	public virtual IEnumerator  killMe (){
		anim.SetBool("Play", false);
		var bomb = PoolManager.Pools["objectPool"].Spawn("bomb");
		
		bombJS bomScript = (bombJS) bomb.gameObject.GetComponent("bombJS");
		bomb.position = transform.position;
		bomScript.boom();
		// The boss is moved under the pooler object before despawning, so it no longer sits under
		// its current parent while inactive.
		transform.parent = StaticLocation.poolerGameObject.transform;
		isActive = false;
		yield return new WaitForEndOfFrame();
		PoolManager.Pools["objectPool"].Despawn(this.transform);
	}
	

	/// <summary>
	/// With HP 5 and a damage of 7, HP becomes -2, the text reads "-7", killMe starts, and
	/// updateBlock then shows -2.
	/// </summary>
	public virtual void  collisionBlock (){
		anim.SetTrigger("hit");
		HP -= collisionDommageValue;
		dommageTextValue = "-" + collisionDommageValue.ToString();
		dommageText.SetText(dommageTextValue);
		// The scale is reset to 0, grows to a random size between 0.8 and 1.5 over 0.2 s, then
		// shrinks back to 0 after a 0.2 s delay.
		dommageText.transform.DOScale(0,0);
		dommageText.transform.DOScale(Random.Range(0.8f, 1.5f), 0.2f).SetEase(Ease.OutElastic);
		dommageText.transform.DOScale(0, 0.2f).SetDelay(0.2f).SetEase(Ease.InElastic);
		dommageText.DOFade(1,0);
		// Any HP below 1 ends the boss, so overshooting damage still counts as a kill; isActive is
		// cleared by killMe, so a boss already dying is not killed again.
		if (HP <1 && isActive){
			StartCoroutine( killMe());
		}
		updateBlock();
	}

	/// <summary>
	/// Ball hits deal the ball's ballPower as damage.
	/// </summary>
	public virtual void  OnCollisionEnter2D (Collision2D collision ){
		if( collision.gameObject.tag == "ball" ) {
		ScriptBall = (ballScript) collision.gameObject.GetComponent("ballScript");
		collisionDommageValue = ScriptBall.ballPower;
		collisionBlock();
		}

		
	}	

	public virtual void  warningOut (){
		if (isActive){
			if (warningLevel == 1){
			}
			if (warningLevel ==2){
			}
		}
			
} 

	public virtual void  warningIn (){
		if (isActive){
			if (warningLevel == 1){
			}
			if (warningLevel ==2){
			}
		}
		
}	

	public virtual void  Update (){
		
	}
	
	public virtual void  Main (){
	}
}
