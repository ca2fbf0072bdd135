using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one image used as a progress dot.
/// </summary>
public class ProgressDot : MonoBehaviour
{
    public Image image;
    // Use this for initialization
    public  virtual void Start()
    {

    }

    // Update is called once per frame
    public  virtual void Update()
    {

    }
}
