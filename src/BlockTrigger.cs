using UnityEngine;

[System.Serializable]
public class BlockTrigger: MonoBehaviour {

	public BlockClass blockScript;
	public object lineScript;
	public missile ScriptMissile ;
	public lineattackScript ScriptLine;
	
	/// <summary>
	/// Missile and beam hits set collisionDommageValue, which collisionBlock subtracts; a missile
	/// is removed on hit, a beam passes through and can strike again.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D collision  ){

		if (collision.gameObject.tag == "missile" )	{
			ScriptMissile = (missile) collision.gameObject.GetComponent("missile");
			blockScript.collisionDommageValue = ScriptMissile.dommage;
			blockScript.collisionBlock();
			ScriptMissile.killIt();	
			
		}
		if (collision.gameObject.tag == "line" )	{
			ScriptLine = (lineattackScript) collision.gameObject.GetComponent("lineattackScript");
			blockScript.collisionDommageValue = ScriptLine.dommage;
			blockScript.collisionBlock();
		
		}
	}

	public virtual void  Main (){
	}	
}
