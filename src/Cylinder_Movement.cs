/*
 * Spins this object about its y axis by speed degrees per second, scaled by frame time.
 */
using UnityEngine;
using System;
[Serializable]
public class Cylinder_Movement : MonoBehaviour
{
    public float speed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 rotation = transform.eulerAngles;
        rotation.y += Time.deltaTime * speed;
        transform.eulerAngles = rotation;
    }
}
