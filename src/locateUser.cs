using UnityEngine;

public class locateUser : MonoBehaviour
{
    // Read at each use, so a remote value that arrives after start still applies.
    public static string YTName
    {
        get { return RemoteSettings.GetString("YTName", ""); }
    }
}
