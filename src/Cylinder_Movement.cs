using UnityEngine;
using System;
/// <summary>
/// Spins the object around its world Y axis at speed degrees per second.
/// </summary>
[Serializable]
public class Cylinder_Movement : MonoBehaviour
{
    public float speed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float angle;
        // Scaling by deltaTime keeps the spin rate independent of frame rate.
        angle = transform.eulerAngles.y + Time.deltaTime * speed;
        Vector3 rotation;
        rotation = transform.eulerAngles;
        rotation.y = angle;
        transform.eulerAngles = rotation;
    }
}
