/*
 * Exposes a static getGems method that takes a gem amount; its body is empty, so a call has no
 * effect.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using MoreMountains.NiceVibrations;
using PathologicalGames;

public class StaticShop: MonoBehaviour
{
    public  static void getGems(int amount)
    {
      
    }
}
