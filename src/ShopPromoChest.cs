/*
 * BuyChestSuccess grants the "PromoAwesome" chest and opens the reward page; taking payment is not
 * handled in this class.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopPromoChest : MonoBehaviour
{
    public chestDefinition chestDef;
    public gameManager gameManagerRef;

    public virtual void BuyChestSuccess()
    {
        chestDef.createChestContaint("PromoAwesome");
        gameManagerRef.openRewardPage();
    }

    public virtual void init()
    {

    }

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }
}
