/*
 * Shows one tutorial panel at a time, chosen by a string key, through a static instance that Start
 * registers. showTutorial picks the panel and places most of them over a world target, then fades
 * the panel in. The close button is enabled only when the fade ends. CloseTutorial fades the
 * current panel out, and deactivate hides every child and disables the close button. Start must
 * run before showTutorial is called, because tuto is null until then.
 */
using UnityEngine;
using DG.Tweening;

public class TutoController : MonoBehaviour
{
    public GameObject TUT_aim;
    public GameObject TUT_waves;
    public GameObject TUT_blocks;
    public GameObject TUT_chest;
    public GameObject TUT_wall;
    public GameObject TUT_bomb;
    public GameObject TUT_shootingBlock;
 


    public UnityEngine.UI.Button closeBtn;
    Vector3 TargetPosition;
    public static TutoController tuto;
    public static GameObject Go_tutorial;
    public static string currentTutorial;
    int childTuto;
     Transform container;
    public static void showTutorial(string tutorial,Vector3 targetPosition)
    {

        tuto.TargetPosition = targetPosition;
        // Each key is tested by a separate if. An unknown key leaves Go_tutorial at the previous
        // panel, or null on the first call. "wall" and "blockWall" both use TUT_wall.
        if (tutorial == "aim")
        {
            Go_tutorial = tuto.TUT_aim;
  
        }
        if (tutorial == "wall")
        {
            Go_tutorial = tuto.TUT_wall;
            // The world target is converted to screen pixels so the panel sits over it. The aim
            // and waves panels keep their own position.
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
        }
        if (tutorial == "waves")
        {
            Go_tutorial = tuto.TUT_waves;
 
        }
        
        if (tutorial == "blockBomb")
        {
            Go_tutorial = tuto.TUT_bomb;
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
        }
        if (tutorial == "chest")
        {
            Go_tutorial = tuto.TUT_chest;
            Debug.Log("/////////////////// chest position =" + tuto.TargetPosition);
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
            Debug.Log(Camera.main.WorldToScreenPoint(tuto.TargetPosition));
        }
        if (tutorial == "blockClose")
        {
            Go_tutorial = tuto.TUT_blocks;
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
        }
        if (tutorial == "blockWall")
        {
            Go_tutorial = tuto.TUT_wall;
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
        }
        if (tutorial == "shootingBlock")
        {
            Go_tutorial = tuto.TUT_shootingBlock;
            Go_tutorial.transform.position = Camera.main.WorldToScreenPoint(tuto.TargetPosition);
        }

        Go_tutorial.SetActive(true);
        // Snaps alpha to 0 before fading in, so a panel reopened mid-fade restarts from invisible.
        Go_tutorial.GetComponent<CanvasGroup>().DOFade(0, 0);
        Go_tutorial.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(tuto.activateCTA);
        currentTutorial = tutorial;
    }
      public  virtual void CloseTutorial()
    {
        // Only the panel last shown by showTutorial fades out; deactivate then hides all children.
        Go_tutorial.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(deactivate);
    }
    public  virtual void activateCTA()
    {
        closeBtn.gameObject.SetActive(true);
        closeBtn.interactable = true;
    }
    public  virtual void deactivate()
    {
        closeBtn.interactable = false;
        // Uses the child count cached in Start, so children added later are not hidden.
        for (int i = 0; i < childTuto; i++)
            container.GetChild(i).gameObject.SetActive(false);

    }
    public  virtual void Start()
    {
        tuto = this;
         container = this.gameObject.transform;
         childTuto = container.childCount;
        // Everything starts hidden, with the close button non-interactive.
        deactivate();
    }

    // Update is called once per frame
    public  virtual void Update()
    {

    }
}
