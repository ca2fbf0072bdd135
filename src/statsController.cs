/*
 * Fills the stats texts from StaticStats each time the object is enabled, showing total time in
 * its largest units.
 */
using UnityEngine;

[System.Serializable]
public class statsController : MonoBehaviour
{
	 //TEXT
	 public TMPro.TextMeshProUGUI TXT_time;
	 public TMPro.TextMeshProUGUI TXT_balls;
	 public TMPro.TextMeshProUGUI TXT_Blocks;
	 public TMPro.TextMeshProUGUI TXT_perf;
	 public TMPro.TextMeshProUGUI TXT_chest;

	 //INTERNAL VAR
	  int hours;
      int minutes;
      int seconds;

	public void start(){}


	//----------------
	virtual public void updateValue(){

    // totalTime is split as seconds; e.g. 3725 gives 1 h, 2 min, 5 s and shows "1 h 2 mm".
    hours = (int)(StaticStats.totalTime / 3600);
    //
    minutes = (int)((StaticStats.totalTime % 3600) / 60);
    //
    seconds = (int)((StaticStats.totalTime % 3600) % 60);


    // The three tests exclude each other: 45 shows "45 ss" and 150 shows "2 mm".
    if(minutes == 0 && hours == 0) TXT_time.SetText( seconds +" ss" );
	if (minutes > 0 && hours == 0) TXT_time.SetText(minutes + " mm");
	if(hours > 0) TXT_time.SetText( hours + " h " + minutes +" mm");

 	// "<br>" is a TextMeshPro line break, stacking the values in one text.
 	TXT_balls.SetText(StaticStats.ballThrow + "<br>" + StaticStats.ballBounce);
 	TXT_Blocks.SetText(""+ StaticStats.blockDestroy);
	TXT_perf.SetText(StaticStats.starCollected+ "<br>" + StaticStats.EpicPerform + "<br>" + StaticStats.Awesomeperform + "<br>" + StaticStats.GreatPerform);
	 TXT_chest.SetText(""+StaticStats.chestOpen);

	}//update end

	public void OnEnable(){updateValue();}

}//MAIN END
