using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows an amount against its maximum as text and as the x scale of a bar.
/// </summary>
public class animNumbers : MonoBehaviour
{
    public TextMeshProUGUI textFieldOutput;
    public RectTransform barreOutPut;

    public virtual void tweenNumber(int from, int to, int max, float duration)
    {
        textFieldOutput.SetText(to + " / " + max);
        barreOutPut.DOScaleX(Mathf.Min((float)from / max, 1f), 0);
        barreOutPut.DOScaleX(Mathf.Min((float)to / max, 1f), duration);
    }
}
