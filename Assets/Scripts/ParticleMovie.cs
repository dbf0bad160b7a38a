/*
 * Scales a particle effect and all of its child systems by scaleSize, can keep it on a target rig,
 * and destroys it after destroyTime seconds. Start records the original sizes in a flat list.
 * Update rescales each frame, reading that list back in the same child order, so the set and order
 * of child systems must stay as they were at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleMovie : MonoBehaviour
{
    private ParticleSystem[] particleSystems;
    public float destroyTime = 1.0f;

    List<float> initialSizes = new List<float>();

    public Rig _target;
    public bool _isBindTarget;
    public float scaleSize;

    void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
        particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (var ps in particleSystems)
        {
            // Each system stores startSizeMultiplier, then lengthScale and velocityScale when it
            // has a renderer, so it takes three slots with a renderer and one without.
            initialSizes.Add(ps.main.startSizeMultiplier);
            ParticleSystemRenderer r = ps.GetComponent<ParticleSystemRenderer>();
            if (r)
            {
                initialSizes.Add(r.lengthScale);
                initialSizes.Add(r.velocityScale);
            }
        }

        Destroy(gameObject, destroyTime);
    }

    private void Update()
    {
        // A scaleSize of 0 leaves the effect unscaled and unbound.
        if (scaleSize == 0)
        {
            return;
        }

        if (_isBindTarget)
        {
            // A bound effect hides itself once its target is gone.
            if (_target == null)
            {
                gameObject.SetActive(false);
                return;
            }

            transform.localPosition = _target.transform.localPosition;
        }

        gameObject.transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
        int i = 0;
        ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (var ps in particleSystems)
        {
            var main = ps.main;
            // Sizes scale by scaleSize, so scaleSize 1 keeps the original sizes.
            main.startSizeMultiplier = initialSizes[i++] * scaleSize;
            ParticleSystemRenderer r = ps.GetComponent<ParticleSystemRenderer>();
            if (r)
            {
                r.lengthScale = initialSizes[i++] * scaleSize;
                r.velocityScale = initialSizes[i++] * scaleSize;
            }
        }
    }

    private void OnDestroy()
    {
    }
}
