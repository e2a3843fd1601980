/*
 * Stores a local position, Euler rotation and scale, and either applies them to a GameObject's
 * transform or builds a TRS matrix from them. ItemTemplateSettings pairs an item template with
 * separate world and GUI transforms.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class TransformSettings
{
    public Vector3 Position;
    public Vector3 Rotation;
    public Vector3 Scale = Vector3.one;

    public void ApplyTo(GameObject gameObject)
    {
        gameObject.transform.localPosition = Position;
        gameObject.transform.localEulerAngles = Rotation;
        gameObject.transform.localScale = Scale;
    }

    public Matrix4x4 GetMatrix()
    {
        // A zero scale is replaced by one only here, while ApplyTo writes the scale exactly as
        // stored.
        return Matrix4x4.TRS(Position, Quaternion.Euler(Rotation), Scale == Vector3.zero ? new Vector3(1, 1, 1) : Scale); 
    }
}

[Serializable]
public class ItemTemplateSettings
{
    public Item Template;

    public TransformSettings Transform = new TransformSettings();

    public TransformSettings GuiTransform = new TransformSettings();
}
