/*
 * A spiral block that counts balls entering its trigger and pulls each one in through
 * suckBySpiral. init copies HP into ballneeded. When ballReceive reaches ballneeded, the block
 * launches that many new balls and destroys itself. Update switches on a warning animation once,
 * when the block's local y drops below -5.
 */
using DG.Tweening;
using UnityEngine;

using TMPro;
using PathologicalGames;

[System.Serializable]
public class spiralBlockClass: MonoBehaviour {
	public int HP;
	public int PositionX;	
	public int PositionY;
	public SpriteRenderer ColorSprite;
	public SpriteRenderer GlowSprite;
	public SpriteRenderer warrningSprite;
	public TextMeshPro texField;
	private bool isBlinking ;
	public wallBreaker wallBreaker;
	public Animator anim;
	public float currentTimeColor;
	public Color maxColor;
	public Color minColor;
	public float maxValue ;
	public Color blockCollor;
	public float initAlpha ;
	public Transform _root;
	public bool isActive ;
	public GameObject wall;
	public bool asWall;
	public Tween waringtween;


	// spiral block
	public int ballneeded;
	public int ballReceive;
	public Vector3 centerSpiral;
	bool isEnd;
	string num;

	public int collisionDommageValue;
	public string dommageTextValue;
	public virtual void  OnTriggerEnter2D ( Collider2D coll ){
		// isEnd stops counting once the block has finished, so balls that arrive during the same
		// frame are ignored.
		if( coll.gameObject.tag == "ball" && !isEnd ) {
			ballReceive++;
			ballScript ScriptBall = coll.gameObject.GetComponent<ballScript>();
			ScriptBall.suckBySpiral();
			
			updateBlock();
		}
	}	
	public virtual void Start (){
	}
	

	

	public virtual void  activateWall(){
		wall.SetActive(true);
	}


	/// <summary>
	/// ballneeded is copied from HP here, so HP must be set before init; an HP of zero or less ends
	/// the block on the updateBlock call below.
	/// </summary>
	public virtual void  init (){
		isEnd=false;
		ballReceive = 0;
		ballneeded = HP;
		isBlinking = false;
		anim.SetBool("warning", isBlinking);
		isActive = true;
		wall.SetActive(false);
		if (asWall) activateWall();
		warrningSprite.DOFade(0,0);
		updateBlock();
		GlowSprite.DOFade(0,0);
	}

	public virtual void  updateBlock (){
		GlowSprite.DOFade(.5f,0);
		GlowSprite.DOFade(0,.2f);
		// The label shows received over needed balls, for example "2/3".
		num = ballReceive.ToString() + "/" + ballneeded.ToString();
		texField.SetText(num);
		StaticLocation.checkFloorCollision();
		// With ballneeded 3, the third ball makes 3 >= 3, so three balls are spawned and the block
		// is destroyed.
		if (ballReceive >= ballneeded){
			isEnd = true;
			spawnBalls();
			killMe();
		}
	}

	/// <summary>
	/// Each direction is a random vector scaled to length 1 with its y then set to 0.9, so x lies
	/// between -1 and 1 and every ball is pushed upward. The push is that direction times
	/// StaticVariables.ballForce.
	/// </summary>
	public virtual void  spawnBalls (){
		Rigidbody2D rb2d = null;
		var randomDirection = new Vector2(); 
		
		for (var  i= 0; i<ballneeded; i ++){
			

			randomDirection = Random.insideUnitCircle * 5; 
			randomDirection.Normalize();
			randomDirection.y =0.9f;
			var myInstance = PoolManager.Pools["objectPool"].Spawn("ballBase");

			ballScript ScriptBall   = myInstance .gameObject.GetComponent<ballScript>();
			ScriptBall.init();
			myInstance .transform.parent = StaticLocation.SpiralBallContainer.transform;
			myInstance.transform.position = gameObject.transform.position ;

			rb2d = myInstance.gameObject.GetComponent<Rigidbody2D>(); 
			var collider2D = myInstance.gameObject.GetComponent<CircleCollider2D>();  
			collider2D.enabled = true;   
			rb2d.isKinematic = false;   
			ScriptBall.fadeIn();
			rb2d.AddForce(randomDirection * StaticVariables.ballForce, ForceMode2D.Force);
			// The counter goes up once for each spawned ball.
			StaticVariables.addFloorCollision++;
		} 
	}


	

	/// <summary>
	/// This despawns immediately, unlike the boss version, which waits one frame.
	/// </summary>
	public virtual void  killMe (){
		var bomb = PoolManager.Pools["objectPool"].Spawn("bomb");
		
		bombJS bomScript = (bombJS) bomb.gameObject.GetComponent("bombJS");
		bomb.position = transform.position;
		bomScript.boom();
		transform.parent = StaticLocation.poolerGameObject.transform;
		PoolManager.Pools["objectPool"].Despawn(this.transform);
		isActive = false;
	}


	public virtual void  OnCollisionEnter2D (Collision2D collision ){
		

		
	}	

	public virtual void  Update (){
		
		if (isBlinking ==false){
			// The threshold is in the parent's local space, and the warning turns on only once
			// until init resets it.
			if(  gameObject.transform.localPosition.y < -5   ){
			Debug.Log("block need blicking!");
			isBlinking = true;  
			anim.SetBool("warning", isBlinking);
			}
		}
	}
	
	public virtual void  Main (){
	}
}
