/*
 * Runs one breakable block. Missiles, line attacks and balls each hand their damage to
 * collisionBlock, which lowers HP and plays hit feedback; at zero HP it raises destroy feedback
 * and returns the block to the pool through killMe. updateBlock maps HP, as a share of the maximum
 * set in init, to one of five visual tiers and a wallBreaker amount. Update raises a one-time
 * warning once the block sinks low, and first-time tutorials are shown once and saved in
 * PlayerPrefs. init must run on each reuse because it resets the warning, active flag, wall and
 * maximum.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using System;

public class BlockClass : MonoBehaviour
{
    public string BlockType;
    public Collider2D trigger;
    public int HP;
    public int PositionX;
    public int PositionY;
    public SpriteRenderer GlowSprite;
    public SpriteRenderer warrningSprite;
    public TextMeshPro texField;
    public TextMeshPro dommageText;
    public Collider2D blockCollider;
    public SpriteRenderer[] BlockSpriteArray;
    private bool isBlinking = false;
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
    public Color[] textColorArray;
    public Transform outlineImpact;
    public SpriteRenderer outlineImpactSprite;

    //Tuto
    private int Tuto_blockWall;
    //end Tuto

    public virtual void OnEnable()
    {
        outlineImpact.DOScale(0, 0);
    }

    public virtual void Start()
    {
    }

    private missile ScriptMissile;
    private lineattackScript ScriptLine;

    /// <summary>
    /// A missile is consumed here through killIt after its damage lands, while a line is not, so
    /// one line can strike several blocks.
    /// </summary>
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
    }

    /// <summary>
    /// Hides every sprite, then shows only the one whose index equals quelSprite; the match uses
    /// object.Equals on a boxed int, so a non-int argument such as 2f shows none.
    /// </summary>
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

    /// <summary>
    /// Waits until end of frame after enabling the wall before reading its position, then shows the
    /// wall tutorial one unit below it while the saved flag is still 0.
    /// </summary>
    public virtual IEnumerator activateWall()
    {
        wall.SetActive(true);
        yield return new WaitForEndOfFrame();

        if (StaticVariables.Tuto_blockWall == 0)
        {
            Vector3 posTutorial = new Vector3(wall.transform.position.x, wall.transform.position.y - 1, 0);

            StaticVariables.Tuto_blockWall = 1;
            PlayerPrefs.SetInt(StaticVariables.PrefTuto_blockWall, StaticVariables.Tuto_blockWall);

            TutoController.showTutorial("blockWall", posTutorial);
        }
    }

    public virtual void init()
    {
        outlineImpact.DOScale(0, 0);
        isBlinking = false;
        anim.SetBool("warning", isBlinking);
        isActive = true;
        wall.SetActive(false);

        if (asWall)
            StartCoroutine(activateWall());

        warrningSprite.DOFade(0, 0);
        dommageText.DOFade(0, 0);
        // maxValue has to be set before updateBlock, which divides HP by it to pick a tier.
        maxValue = StaticVariables.baseBlockHP * StaticRules.maxMultiplier;
        updateBlock();
        GlowSprite.DOFade(0, 0);

        //Tuto
        if (BlockType == "shootingBlock" && StaticVariables.Tuto_shooting == 0)
        {
            StaticVariables.Tuto_shooting = 1;
            PlayerPrefs.SetInt(StaticVariables.PrefTuto_shooting, StaticVariables.Tuto_shooting);//1 signifie qu'on a déjà affiché le Tuto_shooting

            Vector3 posTutorial = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, 0);
            TutoController.showTutorial("shootingBlock", posTutorial);
        }
        //end Tuto

    }

    /// <summary>
    /// The HP text always refreshes, but tiers apply only when BlockType is empty. time = HP /
    /// maxValue, in bands of 0.2, picks the sprite index, a wallBreaker amount of 1 to 5 and the
    /// glow colour: HP 45 with maxValue 100 gives 0.45, so sprite 2, amount 3 and
    /// textColorArray[2], and HP above maxValue stays in the top tier. Five sprites and five
    /// colours are needed.
    /// </summary>
    public virtual void updateBlock()
    {
        num = HP.ToString();
        texField.SetText(num);
        time = HP / maxValue;
        if (BlockType == string.Empty)
        {
            if (time < 0.2f)
            {
                activateSprite(0);
                this.wallBreaker.amount = 1;
                GlowSprite.color = textColorArray[0];

            }
            if (time >= 0.2f && time < 0.4f)
            {
                activateSprite(1);
                this.wallBreaker.amount = 2;
                GlowSprite.color = textColorArray[1];

            }
            if (time >= 0.4f && time < 0.6f)
            {
                activateSprite(2);
                this.wallBreaker.amount = 3;
                GlowSprite.color = textColorArray[2];
            }
            if (time >= 0.6f && time < 0.8f)
            {
                activateSprite(3);
                this.wallBreaker.amount = 4;
                GlowSprite.color = textColorArray[3];
            }
            if (time >= 0.8f)
            {
                activateSprite(4);
                this.wallBreaker.amount = 5;
                GlowSprite.color = textColorArray[4];
            }
            outlineImpactSprite.color = GlowSprite.color;
        }
    }

    /// <summary>
    /// Plays the blast sound and triggers a pooled bomb effect at the block, then reparents the
    /// block and clears isActive before yielding, so hits later in the same frame cannot start a
    /// second death; the despawn waits until end of frame.
    /// </summary>
    public virtual IEnumerator killMe()
    {
        StaticLocation.SoundManager.SFX_boumBlock();
        outlineImpact.DOScale(0, 0);
        var bomb = PoolManager.Pools["objectPool"].Spawn("bomb");
        var bomScript = (bombJS)bomb.gameObject.GetComponent("bombJS");
        bomb.position = transform.position;
        bomScript.boom();
        transform.parent = StaticLocation.poolerGameObject.transform;
        isActive = false;
        yield return new WaitForEndOfFrame();
        PoolManager.Pools["objectPool"].Despawn(transform);
    }

    public virtual void OnDespawned()
    {
        outlineImpact.DOScale(0, 0);
    }

    /// <summary>
    /// Callers set collisionDommageValue first. The damage text pops to a random scale of 0.8 to
    /// 1.5 over 0.2 s, then shrinks after a 0.2 s delay. The death check requires isActive, so a
    /// block is killed once, and updateBlock and the flash still run on the killing hit.
    /// </summary>
    public virtual void collisionBlock()
    {
        HP -= collisionDommageValue;
        dommageTextValue = ("-" + collisionDommageValue);
        dommageText.SetText(dommageTextValue);
        dommageText.transform.DOScale(0, 0);
        dommageText.transform.DOScale(UnityEngine.Random.Range(0.8f, 1.5f), 0.2f).SetEase(Ease.OutElastic);
        dommageText.transform.DOScale(0, 0.2f).SetDelay(0.2f).SetEase(Ease.InElastic);
        dommageText.DOFade(1, 0);
        StaticVariables.FblockHit();
        if (HP < 1 && isActive)
        {

            checkStarsAndfeeback();
            StartCoroutine(killMe());
        }
        updateBlock();
        GlowSprite.DOFade(0.9f, 0);
        GlowSprite.DOFade(0, 1);
        outlineImpact.DOScale(1.5f, 0);
        outlineImpact.DOScale(3f, 0.5f);
        outlineImpactSprite.DOFade(0.95f, 0);
        outlineImpactSprite.DOFade(0, 1f);
    }

    /// <summary>
    /// Destroy counting and feedback are skipped while isRightPowerShoot is set. After
    /// FblockDestroy the counter is compared with exactly 3, 5 and 10, so each feedback event fires
    /// only when the counter equals that value; other counts raise only eventblockDestroy.
    /// </summary>
    public virtual void checkStarsAndfeeback()
    {
        if (!StaticVariables.isRightPowerShoot)
        {
            StaticVariables.FblockDestroy();
            if (StaticVariables.tempBlockDestroy == 3)
                EventManager.eventgreatFeedback();
            if (StaticVariables.tempBlockDestroy == 5)
                EventManager.eventawesomeFeedback();
            if (StaticVariables.tempBlockDestroy == 10)
                EventManager.eventepicFeedback();
            EventManager.eventblockDestroy();
        }
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            ballScript ballScriptClass = collision.gameObject.GetComponent<ballScript>();
            collisionDommageValue = ballScriptClass.ballPower;
            collisionBlock();
        }
    }

    /// <summary>
    /// Checks each frame until isBlinking is set. Crossing local y -5 shows the blockClose tutorial
    /// the first time ever, raises eventblockWarning only beyond the tutorial level and turns on
    /// the warning animation; only init clears it again.
    /// </summary>
    public virtual void Update()
    {
        if (isBlinking == false)
        {
            if (gameObject.transform.localPosition.y < -5)
            {
                //Tuto_blockClose
                if (StaticVariables.Tuto_blockClose == 0)
                {
                    StaticVariables.Tuto_blockClose = 1;
                    PlayerPrefs.SetInt(StaticVariables.PrefTuto_blockClose, StaticVariables.Tuto_blockClose);//1 signifie qu'on a déjà affiché le Tuto_blockClose
                    Vector3 posTutorial = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, 0);
                    TutoController.showTutorial("blockClose", posTutorial);
                }
                //Tuto_blockClose end
                if (StaticVariables.currentLevel > StaticRules.LevelShowPowerUpsInGameTuto) EventManager.eventblockWarning();
                isBlinking = true;

                anim.SetBool("warning", isBlinking);
            }
        }

    }

    /// <summary>
    /// num and time hold the last values computed by updateBlock; collisionDommageValue is the
    /// pending damage handed in by whichever hit path calls collisionBlock.
    /// </summary>
    public string num;
    public float time;
    public int collisionDommageValue;
    public string dommageTextValue;

}
