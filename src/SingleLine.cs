/*
 * Serializable holder for one row of ObjInLigne entries.
 */
using System.Collections.Generic;

[System.Serializable]
public class SingleLine {

	public List<ObjInLigne> line;

	public virtual void debugIt() {
	}
}
