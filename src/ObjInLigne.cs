/// <summary>
/// Serializable record holding a type name, HP, position and wall flag, all four set by its
/// constructor.
/// </summary>
[System.Serializable]
public class ObjInLigne {

	public int HP;
	public int position;
	public string typeOf;
	public bool asWall;

	public ObjInLigne(string ParamtypeOf,
						int ParamHP,
						int Paramposition,
						bool paramAsWall
						) {
		asWall = paramAsWall;
		HP = ParamHP;
		position = Paramposition;
		typeOf = ParamtypeOf;
	}

	public virtual void debugIt() {
	}
}
