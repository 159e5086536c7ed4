/*
 * When a collider tagged Player enters this trigger, finishing_1 is activated; other tags are
 * ignored.
 */
using UnityEngine;
using System;
[Serializable]
public class En_Finishing : MonoBehaviour
{
    public GameObject finishing_1;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") finishing_1.SetActive(true);
    }
}
