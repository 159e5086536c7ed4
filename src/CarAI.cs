/*
 * While en is set, this steers the NavMeshAgent on this object toward target's current position
 * every frame.
 */
using UnityEngine;
using System;
[Serializable]
public class CarAI : MonoBehaviour
{
    public bool en;
    public NavMeshAgent agent;
    public Transform target;

    public virtual void Start() => agent = GetComponent<NavMeshAgent>();

    public virtual void Update()
    {
        if (en) agent.SetDestination(target.position);
    }
}
