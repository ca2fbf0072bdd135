/*
 * Requests a time string from a game server over HTTP in getServerTime, when that runs as a
 * coroutine, and logs the reply.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ServerTime {

	public string currentTime;
	private WWW www;

	public ServerTime() {
		Debug.Log("createServerTime");
		getServerTime();
	}


	public virtual IEnumerator getServerTime() {

		www  = new WWW("http://game-server.example/superBall/time.php");
		Debug.Log ("http send ... waiting");

		yield return www;
		Debug.Log ("http done...");
		debugIt();
	}

	public virtual void debugIt() {

		// www is set only by getServerTime, so this needs that request to have run.
		Debug.Log ("Time on the server is now: "+www.text);
	}
}
