/*
 * Activates finishing when the first car enters this trigger, whether it is tagged AI, AI2, AI3,
 * AI4 or Player.
 */
using UnityEngine;
using System;
[Serializable]
public class Ending : MonoBehaviour
{
    public GameObject finishing;
    public bool en_enable;

    public virtual void Start() => en_enable = true;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Start sets en_enable, and the first match clears it, so later cars or a second entry do
        // nothing.
        if (other.tag == "AI" && en_enable)
        {
            finishing.SetActive(true);
            en_enable = false;
        }
        if (other.tag == "AI2" && en_enable)
        {
            finishing.SetActive(true);
            en_enable = false;
        }
        if (other.tag == "AI3" && en_enable)
        {
            finishing.SetActive(true);
            en_enable = false;
        }
        if (other.tag == "AI4" && en_enable)
        {
            finishing.SetActive(true);
            en_enable = false;
        }
        if (other.tag == "Player" && en_enable)
        {
            finishing.SetActive(true);
            en_enable = false;
        }
    }
}
