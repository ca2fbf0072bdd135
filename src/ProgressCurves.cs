/*
 * Builds per-level tables for levels 0 to 99 from three curves at Start: gold (also copied into
 * ball progression prices), cards and base damage.
 */
using UnityEngine;
using UnityScript.Lang;

public class ProgressCurves : MonoBehaviour
{
    public AnimationCurve GoldPerLevel;
    public AnimationCurve CardPerLevel;
    public AnimationCurve DommageBasePerLevel;

    public virtual void calculatePriceAndLevels()
    {
        // The tables are replaced with empty ones first, so a repeated call rebuilds them rather
        // than appending.
        StaticVariables.GoldPerlevelArray = new object[]{};
        StaticVariables.CardPerlevelArray = new object[]{};
        StaticVariables.BallProgressionPrice = new object[]{};
        StaticVariables.DommagePerlevelArray = new object[]{};
        int i = 0;
        int j = 0;
        int k = 0;
        for (i = 0; i < 100; i++) {
            j = (int)(GoldPerLevel.Evaluate(i));
            // Values above 10 are rounded down to a multiple of 10: a curve value of 137.8
            // truncates to 137, k becomes 13 and 130 is stored; 10 or less stays as truncated.
            if (j > 10) {
                k = (int)(j * 0.1f);
                j = k * 10;
            }
            StaticVariables.GoldPerlevelArray.Push(j);
            StaticVariables.BallProgressionPrice.Push(j);
            j = (int)(CardPerLevel.Evaluate(i));
            if (j > 10) {
                k = (int)(j * 0.1f);
                j = k * 10;
            }
            StaticVariables.CardPerlevelArray.Push(j);
            j = (int)(DommageBasePerLevel.Evaluate(i));
            if (j > 10) {
                k = (int)(j * 0.1f);
                j = k * 10;
            }
            StaticVariables.DommagePerlevelArray.Push(j);
        }
    }

    public virtual void Start()
    {
        calculatePriceAndLevels();
    }

    public virtual void Update()
    {
    }
}
