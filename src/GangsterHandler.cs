/*
 * Holds public references to a gangster spawner and a gangster pool, with no behavior of its own.
 */
using UnityEngine;

public class GangsterHandler : MonoBehaviour
{
    public GangsterSpwanner spwannerScript;
    public GangsterPool gangsterPool;
}
