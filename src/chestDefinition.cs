/*
 * Rolls the contents of a chest: gold, gems, extra balls and card amounts spread over front and
 * back powers. createChestContaint is the entry point. It maps promo names to base chest types and
 * calls arrayCleanup, which clears each power's chest flags and fills the pick lists with eligible
 * names. checkExtraBall rolls a ball, then a branch per chest type sets gold, gems and the total
 * card count. buildCard splits that total into stacks, and createCard adds each stack to a random
 * power's tempCardamount and marks it isInChest in the shared StaticVariables dictionaries.
 * Callers read the result from the public fields and from those power entries, and -1 marks gold,
 * gems or cards a chest does not give.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class chestDefinition : MonoBehaviour
{
	public string type;

	public int GoldContaint;

	public int GemContaint;

	public int extraballContaint;

	public Array FrontContaint;

	public Array BackContaint;

	/// <summary>
	/// Names of front powers that can receive cards; arrayCleanup rebuilds it on every
	/// createChestContaint call.
	/// </summary>
	public Array TempToPickArrayFront;

	public Array TempToPickArrayBack;

	public int cardStarAtLevel;

	public bool addAdvertCTA;

	/// <summary>
	/// Total cards to hand out. -1 on gem and gold packs makes buildCard hand out none.
	/// </summary>
	private int maxTotalcardAmount;

	private int percardMini;

	/// <summary>
	/// Upper bound on how many card stacks buildCard makes, taken from the number of eligible front
	/// powers.
	/// </summary>
	private int maxitem;

	private int amountBackCard;

	private int amountFrontCard;

	private int frontOrBack;

	private bool DoHaveExtraBall;

	private int averageCardLevel;

	private int averageCardAndBallLevel;

	/// <summary>
	/// Lower bound on the number of card stacks; larger chests raise it.
	/// </summary>
	private int minimumCardsType;

	public chestDefinition()
	{
		FrontContaint = new Array();
		BackContaint = new Array();
		TempToPickArrayFront = new Array();
		TempToPickArrayBack = new Array();
		cardStarAtLevel = 10;
	}

	public virtual void checkExtraBall()
	{
		// The flag and count reset on every call, so a previous chest's roll never carries over.
		DoHaveExtraBall = false;
		extraballContaint = 0;
		// Players with 60 or more balls never get an extra ball from this roll.
		if (StaticVariables.currentBallAmount < 60)
		{
			if (StaticVariables.currentBallAmount < 11)
			{
				DoHaveExtraBall = StaticVariables.Percent(90f);
			}
			if (StaticVariables.currentBallAmount > 10 && StaticVariables.currentBallAmount < 21)
			{
				DoHaveExtraBall = StaticVariables.Percent(60f);
			}
			if (StaticVariables.currentBallAmount > 20 && StaticVariables.currentBallAmount < 31)
			{
				DoHaveExtraBall = StaticVariables.Percent(30f);
			}
			// The last two tiers overlap: at 33 balls only the 20% roll applies, while at 35 both
			// rolls run and the 10% result overwrites the 20% one.
			if (StaticVariables.currentBallAmount > 30)
			{
				DoHaveExtraBall = StaticVariables.Percent(20f);
			}
			if (StaticVariables.currentBallAmount > 34)
			{
				DoHaveExtraBall = StaticVariables.Percent(10f);
			}
			if (DoHaveExtraBall)
			{
				extraballContaint++;
			}
		}
	}

	public virtual int calculateGold(int goldMinimum)
	{
		// Float Range, truncated to int: a minimum of 100 gives 100 to 170.
		return (int)UnityEngine.Random.Range(goldMinimum, goldMinimum * 1.7f);
	}

	public virtual int calculateMaxCard(int perCardmini)
	{
		// A minimum of 10 gives a float between 11 and 15, rounded up, so 11 to 15.
		return (int)Mathf.Ceil(UnityEngine.Random.Range(perCardmini * 1.1f, perCardmini * 1.5f));
	}

	public virtual void createChestContaint(string Chesttype)
	{
		addAdvertCTA = true;
		GemContaint = 0;
		// Promo chest names are rewritten to the base type, so they share its pick lists and roll
		// branch.
		if (Chesttype == "greatchest_promo")
		{
			Chesttype = "great";
		}
		if (Chesttype == "awesomechest_promo")
		{
			Chesttype = "awesome";
		}
		if (Chesttype == "mindblowingchest_promo")
		{
			Chesttype = "mindBlowing";
		}
		if (Chesttype == "PromoAwesome") Chesttype = "awesome_offer";
		// This must run before maxitem is read below, because it rebuilds the pick lists and
		// refreshes StaticRules.
		arrayCleanup(Chesttype);
		averageCardLevel = StaticVariables.CalculateAverageCardLevel(false);
		averageCardAndBallLevel = StaticVariables.CalculateAverageCardLevel(useBall: true);
		maxitem = 2;
		minimumCardsType = 1;
		StaticVariables.CurrentChestType = Chesttype;
		// maxitem becomes the count of eligible front powers and replaces the 2 set above.
		maxitem = TempToPickArrayFront.length;
		// The roll happens before the type branches, so chests that set extraballContaint
		// themselves replace it.
		checkExtraBall();
		// Gold and maxTotalcardAmount are set only in a matching branch, so an unmatched type
		// keeps the previous chest's values.
		if (Chesttype == "wood")
		{
			minimumCardsType = 1;
			GoldContaint = UnityEngine.Random.Range(StaticRules.WoodMinGold, StaticRules.WoodMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.WoodMinCard, StaticRules.WoodMaxCard);
			if (StaticVariables.Percent(25f))
			{
				// Integer Range excludes its maximum, so this gives 2 or 3 gems; the gold chest's
				// (5, 10) gives 5 to 9.
				GemContaint = UnityEngine.Random.Range(2, 4);
			}
		}
		if (Chesttype == "daily")
		{
			minimumCardsType = 1;
			GoldContaint = UnityEngine.Random.Range(StaticRules.DailyMinGold, StaticRules.DailyMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.DailyMinCard, StaticRules.DailyMaxCard);
			if (StaticVariables.Percent(40f))
			{
				GemContaint = UnityEngine.Random.Range(2, 4);
			}
		}
		if (Chesttype == "gold")
		{
			minimumCardsType = 1;
			GoldContaint = UnityEngine.Random.Range(StaticRules.GoldMinGold, StaticRules.GoldMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.GoldMinCard, StaticRules.GoldMaxCard);
			if (StaticVariables.Percent(40f))
			{
				GemContaint = UnityEngine.Random.Range(5, 10);
			}
		}
		if (Chesttype == "silver")
		{
			minimumCardsType = 1;
			GoldContaint = UnityEngine.Random.Range(StaticRules.SilverMinGold, StaticRules.SilverMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.SilverMinCard, StaticRules.SilverMaxCard);
			if (StaticVariables.Percent(40f))
			{
				GemContaint = UnityEngine.Random.Range(2, 4);
			}
		}
		if (Chesttype == "star")
		{
			minimumCardsType = 1;
			GoldContaint = UnityEngine.Random.Range(StaticRules.StarMinGold, StaticRules.StarMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.StarMinCard, StaticRules.StarMaxCard);
			if (StaticVariables.Percent(35f))
			{
				GemContaint = UnityEngine.Random.Range(2, 4);
			}
		}
		if (Chesttype == "great")
		{
			minimumCardsType = 2;
			GoldContaint = UnityEngine.Random.Range(StaticRules.GreatMinGold, StaticRules.GreatMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.GreatMinCard, StaticRules.GreatMaxCard);
			GemContaint = -1;
			extraballContaint = 5;
			addAdvertCTA = false;
		}
		if (Chesttype == "awesome")
		{
			// Same value as the assignment before the branches.
			StaticVariables.CurrentChestType = "awesome";
			addAdvertCTA = false;
			minimumCardsType = 4;
			GoldContaint = UnityEngine.Random.Range(StaticRules.AwesomeMinGold, StaticRules.AwesomeMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.AwesomeMinCard, StaticRules.AwesomeMaxCard);
			GemContaint = -1;
			extraballContaint = 7;
		}
		if (Chesttype == "mindBlowing")
		{
			addAdvertCTA = false;
			minimumCardsType = 6;
			GoldContaint = UnityEngine.Random.Range(StaticRules.MindBlowingMinGold, StaticRules.MindBlowingMaxGold);
			maxTotalcardAmount = UnityEngine.Random.Range(StaticRules.MindBlowingMinCard, StaticRules.MindBlowingMaxCard);
			GemContaint = -1;
			extraballContaint = 10;
		}
		if (Chesttype == "awesome_offer")
		{
			addAdvertCTA = false;
			minimumCardsType = 2;
			// Promo amounts come from Unity Remote Settings keys, so the offer's contents can
			// change without a new build.
			int promoGold = UnityEngine.RemoteSettings.GetInt("PromoChestGold");
			int promoGems = UnityEngine.RemoteSettings.GetInt("PromoChestGems");
			int promoCards = UnityEngine.RemoteSettings.GetInt("PromoChestCards");
			int promoBalls = UnityEngine.RemoteSettings.GetInt("PromoChestBalls");
			// When min and max are equal, integer Range returns that value, so the gold is exactly
			// promoGold.
			GoldContaint = UnityEngine.Random.Range(promoGold, promoGold);
			// Gives promoCards up to promoCards + 9.
			maxTotalcardAmount = UnityEngine.Random.Range(promoCards, promoCards + 10);
			GemContaint = promoGems;
			extraballContaint = promoBalls;
		}
		// Gem and gold packs match no arrayCleanup branch, so their pick lists stay empty and they
		// give no cards.
		if (Chesttype == "100gems")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GemContaint = 200;
			extraballContaint = 0;
			GoldContaint = -1;
		}
		if (Chesttype == "700gems")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GemContaint = 700;
			GoldContaint = -1;
			extraballContaint = 0;
		}
		if (Chesttype == "2000gems")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GemContaint = 2000;
			GoldContaint = -1;
			extraballContaint = 0;
		}
		if (Chesttype == "5000gems")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GoldContaint = -1;
			GemContaint = 5000;
			extraballContaint = 0;
		}
		if (Chesttype == "50000gold")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GoldContaint = 50000;
			extraballContaint = 0;
			GemContaint = -1;
		}
		if (Chesttype == "150000gold")
		{
			addAdvertCTA = false;
			maxTotalcardAmount = -1;
			GoldContaint = 150000;
			extraballContaint = 0;
			GemContaint = -1;
		}
		buildCard();
	}

	public virtual void buildCard()
	{
		int cardAmount = 0;
		if (maxTotalcardAmount > 0)
		{
			// The number of stacks is an integer from minimumCardsType up to maxitem − 1: with 2
			// and 10 eligible powers it is 2 to 9.
			float i = Mathf.Round(UnityEngine.Random.Range(minimumCardsType, maxitem));
			int j = 0;
			int remainingAmount = maxTotalcardAmount;
			while (j < i)
			{
				// Once earlier stacks have used the whole total, this keeps the last stack at one
				// card, so a chest can give more cards than maxTotalcardAmount.
				if (remainingAmount <= 0)
				{
					remainingAmount = 1;
				}
				// Each stack before the last takes between 1 and 30% of what remains, rounded up.
				// With a total of 20 and 3 stacks: Range(1, 6) rounded up to 5 leaves 15, then
				// Range(1, 4.5) rounded up to 4 leaves 11.
				if (j < i - 1f)
				{
					cardAmount = (int)Mathf.Ceil(UnityEngine.Random.Range(1f, remainingAmount * 0.3f));
				}
				// The number of stacks is a whole number, so exactly one pass matches here, and
				// the last stack takes the rest: 11 in the example above.
				if (j == i - 1f)
				{
					cardAmount = remainingAmount;
				}
				createCard(cardAmount);
				remainingAmount -= cardAmount;
				j++;
			}
		}
	}

	public virtual void createCard(int cardAmount)
	{
		// When back powers exist, each stack goes to front or back with even odds. With both lists
		// empty, nothing is recorded, though buildCard still subtracts the amount.
		if (TempToPickArrayBack.length > 0)
		{
			if (StaticVariables.Percent(50f))
			{
				createFrontContaint(cardAmount);
			}
			else
			{
				createBackContaint(cardAmount);
			}
		}
		else if (TempToPickArrayFront.length > 0)
		{
			createFrontContaint(cardAmount);
		}
	}

	public virtual void createFrontContaint(int cardAmount)
	{
		// Integer Range excludes its maximum, so the index stays in bounds. The same power can be
		// picked more than once, and its amounts add up in tempCardamount.
		int number = UnityEngine.Random.Range(0, TempToPickArrayFront.length);
		string namePower = (string)TempToPickArrayFront[number];
		// A locked power (level 0) picked here is raised to level 1 and flagged new, so the chest
		// roll itself unlocks it.
		if (StaticVariables.powerFrontDic[namePower].currentLevel == 0)
		{
			StaticVariables.powerFrontDic[namePower].currentLevel = 1;
			StaticVariables.powerFrontDic[namePower].isNew = 1;
		}
		StaticVariables.powerFrontDic[namePower].isInChest = true;
		StaticVariables.powerFrontDic[namePower].tempCardamount = StaticVariables.powerFrontDic[namePower].tempCardamount + cardAmount;
	}

	public virtual void createBackContaint(int cardAmount)
	{
		int number = UnityEngine.Random.Range(0, TempToPickArrayBack.length);
		string namePower = (string)TempToPickArrayBack[number];
		if (StaticVariables.powerBackDic[namePower].currentLevel == 0)
		{
			StaticVariables.powerBackDic[namePower].currentLevel = 1;
			StaticVariables.powerBackDic[namePower].isNew = 1;
		}
		StaticVariables.powerBackDic[namePower].isInChest = true;
		StaticVariables.powerBackDic[namePower].tempCardamount += cardAmount;
	}

	public virtual void arrayCleanup(string chest)
	{
		// Refreshes the chest rules before createChestContaint reads its gold and card ranges from
		// StaticRules.
		StaticRules.getRules();
		TempToPickArrayFront.Clear();
		TempToPickArrayBack.Clear();
		int i = 0;
		// Clears the previous chest's results from every power, so only powers picked in this roll
		// show as isInChest.
		for (i = 0; i < StaticVariables.powerFrontList.Count; i++)
		{
			StaticVariables.powerFrontList[i].isInChest = false;
			StaticVariables.powerFrontList[i].tempCardamount = 0;
		}
		for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
		{
			StaticVariables.powerBacklist[i].isInChest = false;
			StaticVariables.powerBacklist[i].tempCardamount = 0;
		}
		if (chest == "wood")
		{
			// Both lists are indexed up to powerBacklist.Count, so powerFrontList needs at least
			// that many entries, and front powers past that count are never offered. Unlock is
			// strict: an unlockAt of 5 needs level 6.
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				if (StaticVariables.currentLevel > StaticVariables.powerFrontList[i].unlockAt)
				{
					TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
				}
				if (StaticVariables.currentLevel > StaticVariables.powerBacklist[i].unlockAt)
				{
					TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
				}
			}
		}
		if (chest == "silver")
		{
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				if (StaticVariables.currentLevel > StaticVariables.powerFrontList[i].unlockAt)
				{
					TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
				}
				if (StaticVariables.currentLevel > StaticVariables.powerBacklist[i].unlockAt)
				{
					TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
				}
			}
		}
		if (chest == "daily")
		{
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				if (StaticVariables.currentLevel > StaticVariables.powerFrontList[i].unlockAt)
				{
					TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
				}
				if (StaticVariables.currentLevel > StaticVariables.powerBacklist[i].unlockAt)
				{
					TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
				}
			}
		}
		if (chest == "gold")
		{
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				if (StaticVariables.currentLevel > StaticVariables.powerFrontList[i].unlockAt)
				{
					TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
				}
				if (StaticVariables.currentLevel > StaticVariables.powerBacklist[i].unlockAt)
				{
					TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
				}
			}
		}
		if (chest == "star")
		{
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				if (StaticVariables.currentLevel > StaticVariables.powerFrontList[i].unlockAt)
				{
					TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
				}
				if (StaticVariables.currentLevel > StaticVariables.powerBacklist[i].unlockAt)
				{
					TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
				}
			}
		}
		// Premium chests offer every power regardless of the player's level.
		if (chest == "great" || chest == "mindBlowing" || chest == "awesome" || chest == "awesome_offer")
		{
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				TempToPickArrayFront.Push(StaticVariables.powerFrontList[i].namePower);
			}
			for (i = 0; i < StaticVariables.powerBacklist.Count; i++)
			{
				TempToPickArrayBack.Push(StaticVariables.powerBacklist[i].namePower);
			}
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public void Main()
	{
	}
}
