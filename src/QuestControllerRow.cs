using System;
using UnityEngine;

/// <summary>
/// A home-screen quest row: one StaticStats counter (statName, e.g. "blockDestroy") toward goal.
/// The bar moves from the progress saved last time to the current one.
/// </summary>
public class QuestControllerRow : MonoBehaviour
{
    public string statName;
    public int goal;
    public animNumbers progressAnim;
    public GameObject GO_done;
    public int progress;

    public virtual void CheckQuest()
    {
        progress = Mathf.Min(Convert.ToInt32(typeof(StaticStats).GetField(statName).GetValue(null)), goal);
        progressAnim.tweenNumber(PlayerPrefs.GetInt("PrefQuest" + statName), progress, goal, 0.5f);
        GO_done.SetActive(progress >= goal);
    }

    public virtual void saveProgressQuest()
    {
        PlayerPrefs.SetInt("PrefQuest" + statName, progress);
    }
}
