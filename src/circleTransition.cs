/*
 * Runs a growing circle wipe and then opens a screen. playTransition stores the target name and
 * puts the circle at the given position. It fades the circle in and tints it dark blue, then
 * scales it from 0 to 30. When the scale finishes, callback opens the shop or power-up page that
 * matches the stored name and collapses the circle.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class circleTransition : MonoBehaviour
{

	public string transitionTO;

	public Image img_circle;
	
	[NonSerialized]
	public static circleTransition transitionCircle;

	public Canvas CanvasRef;

	public GameObject shopWindow;

	public GameObject powerContainer;
	
	public void Start()
	{
		img_circle.transform.DOScale(0f, 0f);
		// Other code reaches this instance through the static field, which is set only once Start
		// has run.
		transitionCircle = this;
		CanvasRef = gameObject.GetComponent<Canvas>();
	}

	public void playTransition(string transitionTo, int sortingOrder, Color color, Vector3 position)
	{
		transitionTO = transitionTo;
		CanvasRef.sortingOrder = sortingOrder;
		img_circle.color = color;
		img_circle.DOFade(0f, 0f);
		img_circle.DOFade(1f, 0.2f);
		img_circle.DOColor(StaticVariables.Color255(14, 17, 129, 255), 0.15f).SetDelay(0.2f);
		img_circle.transform.position = position;
		img_circle.transform.DOScale(0f, 0f);
		// The screen switch waits for this tween; callback is the OnComplete handler.
		img_circle.transform.DOScale(30, 0.35f).OnComplete(callback).SetEase(Ease.InQuad);
	}

	public void callback()
	{
		// A name that matches no branch opens nothing, but the circle is still collapsed at the
		// end.
		if (transitionTO == "tuto_ball1")
		{
			powerContainer.GetComponent<UIPagePowerUp>().showTuto = transitionTO;
			powerContainer.SetActive(true);
		}
		if (transitionTO == "tuto_powerUp")
		{
			powerContainer.GetComponent<UIPagePowerUp>().showTuto = transitionTO;
			powerContainer.SetActive(true);
		}
		// "shopGem", "shopGold" and "shop" all open the same shop window.
		if (transitionTO == "shopGem")
		{
			shopWindow.SetActive(true);
		}
		if (transitionTO == "shopGold")
		{
			shopWindow.SetActive(true);
		}
		if (transitionTO == "shop")
		{
			shopWindow.SetActive(true);
		}
		if (transitionTO == "power")
		{
			// An empty showTuto opens the power-up page without a tutorial.
			powerContainer.GetComponent<UIPagePowerUp>().showTuto = "";
			powerContainer.SetActive(true);
		}
		img_circle.transform.DOScale(0f, 0f);
	}

	public void Update()
	{
	}
}
