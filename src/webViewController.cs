/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class webViewController : MonoBehaviour
{

}
