/*
 * Fills the level intro with the level number, the next block's picture and description, and how
 * many levels remain until it appears. Shooting stays off until endAnimation hides the intro and
 * turns it back on.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class introLevelController : MonoBehaviour
{
	public TextMeshProUGUI TXT_level;
	public TextMeshProUGUI TXT_inLevels;
	public TextMeshProUGUI TXT_descriptionBlock;
	public Transform containerImage;
	public CanvasGroup CG_nextBlock;	
	int blockID;
	string StringDescription;
	string StringAmountLevel;
    int i;

    /// <summary>
    /// All images are hidden first so that only the child at blockID stays visible. blockID indexes
    /// both TextBlockArray and containerImage's children, so their orders must match. Shooting is
    /// turned off even when TXT_level is unassigned.
    /// </summary>
    public virtual void  plugText (){

        if (TXT_level != null)
        {
            for (i = 0; i < containerImage.childCount; i++)
            {
                containerImage.GetChild(i).gameObject.SetActive(false);
            }

            TXT_level.SetText("LEVEL " + StaticVariables.currentLevel);

            blockID = StaticRules.GetNextBlock();
            this.StringDescription = (string)StaticRules.TextBlockArray[blockID];

            TXT_descriptionBlock.SetText(StringDescription);
            containerImage.GetChild(blockID).gameObject.SetActive(true);

            // nextBlockIn 1 reads 1 level, and 3 reads 3 levels.
            if (StaticRules.nextBlockIn > 1)
                StringAmountLevel = StaticRules.nextBlockIn.ToString() + " levels";
            else
                StringAmountLevel = StaticRules.nextBlockIn.ToString() + " level";

            TXT_inLevels.SetText(StringAmountLevel);

            // At exactly 123456789, the next-block group is made fully transparent.
            if (StaticRules.nextBlockIn == 123456789)
                CG_nextBlock.alpha = 0;
        }        deactivateShoot();
	}
	
	public virtual void  deactivateShoot (){
		StaticVariables.canShoot = false;
	}
	
	public virtual void  endAnimation (){
		gameObject.SetActive(false);
		StaticVariables.canShoot = true;
	}

	public virtual void  Start (){}
	
	public virtual void  Update (){}

	public virtual void  wooshSound (){
		StaticLocation.SoundManager.UI.SFX_softWoosh();
	}
}
