/*
 * Plain data holder for promo settings: image paths and texts, sprites, and discount values for
 * chests, gems and gold.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class promoJson
{
	public bool havePromo;

	public Image BigPromoImage;

	public string BigMpromo_imgPath;

	public string SmallMpromo_imgPath;

	public Sprite BigMpromo_img;

	public string BigMpromo_TXT;

	public Sprite SmallMpromo_img;

	public string SmallMpromo_TXT;

	public float DiscountChest1;

	public float DiscountChest2;

	public float DiscountChest3;

	public float DiscountGem1;

	public float DiscountGem2;

	public float DiscountGem3;

	public float DiscountGem4;

	public float DiscountGem5;

	public float DiscountGem6;

	public float DiscountGold1;

	public float DiscountGold2;

	public float DiscountGold3;

	public virtual void Jsonify(string Data)
	{
		// Fields named in the JSON are overwritten in place; any field the JSON omits keeps its
		// current value.
		JsonUtility.FromJsonOverwrite(Data, this);
	}
}
