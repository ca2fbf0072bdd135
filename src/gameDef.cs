/*
 * Holds static, non-serialized level numbers at which the tutorial, bombs, walls and the card
 * stages come into play.
 */
using UnityEngine;
using System;

[Serializable]
public class gameDef : MonoBehaviour
{
	[NonSerialized]
	public static int tutorial = 1;

	[NonSerialized]
	public static int bombLevel = 4;

	[NonSerialized]
	public static int wallLevel = 7;

	[NonSerialized]
	public static int firstCardFront = 10;

	[NonSerialized]
	public static int firstCardback = 20;

	[NonSerialized]
	public static int UnRestrictedCard = 30;

	public static void CardRestriction()
	{
	}
}
