/*
 * Destroys its own GameObject in the first frame in which every ParticleSystem found under it in
 * Start has stopped; systems added later are not checked.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    ParticleSystem[] particleSystems;
    public string _effectName;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // With no particle systems the flag stays true, so the object is destroyed on its first
        // Update.
        bool isFinsh = true;
        for (int i = 0; i < particleSystems.Length; i++)
        {
            ParticleSystem p = particleSystems[i];
            if (!p.isStopped)
            {
                isFinsh = false;
            }
        }
        if (isFinsh)
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
    }
}
