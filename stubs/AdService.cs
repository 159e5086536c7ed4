// A stand-in for the ad service that the race's "uad" object carries: it records that an ad was
// asked for and shows none. The real service is not rebuilt.
using UnityEngine;

public class AdService : MonoBehaviour
{
    public int adsAsked;

    void call_uad() => adsAsked++;
}
