/*
 * Loads three chest pictures, closed and opened top and bottom, from addresses given in Remote
 * Settings, and keeps them as static sprites. initDownload reads the three settings and, when the
 * closed-chest one is set, starts one download coroutine per picture. Each coroutine turns its
 * texture into a sprite, hands it to a setter for its field and then recomputes havePicture.
 * checkInternetConnection fetches a well-known page first and starts the downloads only if that
 * request has no error.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StaticURLs : MonoBehaviour {


	[System.NonSerialized]
	static public bool havePicture;
	[System.NonSerialized]
	static public Sprite chestClose;
	[System.NonSerialized]
	static public Sprite chestOpenTop;
	[System.NonSerialized]
	static public Sprite chestOpenBottom;

	static public void initLoadingExtra() {
		initDownload();
	}


	/// <summary>
	/// The connection flag stays local; its result is only logged, and success starts the
	/// downloads.
	/// </summary>
	public static IEnumerator checkInternetConnection() {



		bool connection = false;
		WWW www = new WWW("http://google.com");
		yield return www;

		if (www.error != null) {
			connection = false;
		}
		else {
			connection = true;
			initDownload();
		}

		Debug.Log("////////////////////connection From loading ="+connection);
	}


	static public void initDownload() {

		// A missing setting reads as "none", the marker for a picture with no address.
		string tempURLremoteChestClose =  RemoteSettings.GetString("URL_remoteChestClose", "none");
		string tempURLremoteChestOpenTop = RemoteSettings.GetString("URL_remoteChestOpenTop", "none");
		string tempURLremoteChestOpenBottom = RemoteSettings.GetString("URL_remoteChestOpenBottom", "none");

		// Only the closed-chest setting decides whether any of the three downloads start.
		if (tempURLremoteChestClose != "none") {

			// The downloads run on the game manager, as this class has only static members.
			StaticLocation.gameManager.StartCoroutine(loadImgInTexture(tempURLremoteChestClose, sprite => chestClose = sprite));
			StaticLocation.gameManager.StartCoroutine(loadImgInTexture(tempURLremoteChestOpenTop, sprite => chestOpenTop = sprite));
			StaticLocation.gameManager.StartCoroutine(loadImgInTexture(tempURLremoteChestOpenBottom, sprite => chestOpenBottom = sprite));
		}
	}




	static public IEnumerator loadImgInTexture(string path, System.Action<Sprite> quelImg) {

		WWW www = new WWW(path);

		// Wait for download to complete
		yield return www;
		// The pivot is the centre and there are 100 pixels per unit, so a 256 x 128 image makes a
		// sprite 2.56 x 1.28 units.
		Sprite tempSprite = Sprite.Create(www.texture,new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f,0.5f), 100.0f);
		// Hands the sprite to the caller's static; the pictures count as there once all three are.
		quelImg(tempSprite);
		havePicture = chestClose != null && chestOpenTop != null && chestOpenBottom != null;
		Debug.Log("//////////////////////////////////////////////////////////////////////// load extraFinish");
	}


	public virtual void Main() {
	}
}
