using System;
using UnityEngine;

public class AidPlayDuration : MonoBehaviour
{
    /// <summary>
    /// Seconds until the last particle under the object has died: the longest start delay plus
    /// emission time plus particle lifetime of its particle systems; 0 with none.
    /// </summary>
    public static float GetParticleTime(GameObject go)
    {
        float time = 0f;
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
            time = Math.Max(time, ps.startDelay + ps.duration + ps.startLifetime);
        return time;
    }
}
