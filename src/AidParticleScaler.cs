using UnityEngine;

/// <summary>
/// Scales the particle systems under this object. Setting particleScale rescales them on the next
/// frame, from the scale they had.
/// </summary>
public class AidParticleScaler : MonoBehaviour
{
    public float particleScale = 1f;
    public bool alsoScaleGameobject = true;

    float prevScale = 1f;

    void Update()
    {
        if (particleScale != prevScale && particleScale > 0f)
        {
            ScaleParticleSize(particleScale / prevScale);
            prevScale = particleScale;
        }
    }

    /// <summary>
    /// Multiplies the start size and speed of every particle system under this object by scale,
    /// and this object's own scale too when alsoScaleGameobject is set.
    /// </summary>
    public void ScaleParticleSize(float scale)
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.startSize *= scale;
            ps.startSpeed *= scale;
        }
        if (alsoScaleGameobject)
            transform.localScale = transform.localScale * scale;
    }
}
