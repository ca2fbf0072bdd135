/*
 * Component for the shop's gem section; its Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopGemSectionController : MonoBehaviour
{

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }
}
