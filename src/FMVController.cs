/*
 * Component with empty Start and Update; it only declares a texture field.
 */
using System;
using UnityEngine;

[Serializable]
public class FMVController : MonoBehaviour
{
    private Texture2D shader;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
