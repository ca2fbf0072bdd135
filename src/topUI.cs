/*
 * Holds references to the top bar's level, gold and gem elements; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class topUI : MonoBehaviour
{
	 //TOP UI all containerRef__________________________
	  public RectTransform TopUIall;
      //Level
      public UnityEngine.UI.Image LevelImgBg;
      public TMPro.TextMeshProUGUI LevelCount;
      //Gold
      public TMPro.TextMeshProUGUI GoldCount;
      public UnityEngine.UI.Image GoldBg;
      public UnityEngine.UI.Image GoldIcon;
      public UnityEngine.UI.Image GoldPlusIcon;
      //Gem
      public TMPro.TextMeshProUGUI GemCount;
      public UnityEngine.UI.Image GemBg;
      public UnityEngine.UI.Image GemIcon;
      public UnityEngine.UI.Image GemPlusIcon;
      /// <summary>
      /// Both buttons are only referenced here; no listeners are added in this class.
      /// </summary>
      public UnityEngine.UI.Button GemBTN;
      public UnityEngine.UI.Button GoldBTN;




	public void Start(){
        }

	public void Update(){}

}
