/*
 * Pre-creates fixed numbers of four particle-system prefabs in Awake and lends out one that is not
 * currently playing. The search starts at a random index and walks forward, wrapping around. Only
 * the pick-up pool has a public accessor. The instance is found through the GameObject named
 * "Spawner".
 */
using System.Collections.Generic;
using UnityEngine;

public class RaftParticlesPoolManager : MonoBehaviour
{
    private static RaftParticlesPoolManager instance;
    /// <summary>
    /// Pool sizes set in the Inspector. A count of zero leaves that pool empty, and its getter then
    /// throws on the first index lookup.
    /// </summary>
    [SerializeField] private int numberClassicSmokeParticles;
    [SerializeField] private int numberPillarSmokeParticles;
    [SerializeField] private int numberArkSmokeParticles;
    [SerializeField] private int numberPickUpParticles;
    public ParticleSystem classicSmokeParticlesPrefab;
    public ParticleSystem pillarSmokeParticlesPrefab;
    public ParticleSystem arkSmokeParticlesPrefab;
    public ParticleSystem pickUpParticlesPrefab;
    private List<ParticleSystem> classicSmokeParticles = new List<ParticleSystem>();
    private List<ParticleSystem> pillarSmokeParticles = new List<ParticleSystem>();
    private List<ParticleSystem> arkSmokeParticles = new List<ParticleSystem>();
    private List<ParticleSystem> pickUpParticles = new List<ParticleSystem>();

    /// <summary>
    /// Instances are created once here and only reused after that. Pools never grow later.
    /// </summary>
    private void Awake()
    {
        for (int index = 0; index < numberClassicSmokeParticles; ++index)
            classicSmokeParticles.Add(Instantiate(classicSmokeParticlesPrefab));
        for (int index = 0; index < numberPillarSmokeParticles; ++index)
            pillarSmokeParticles.Add(Instantiate(pillarSmokeParticlesPrefab));
        for (int index = 0; index < numberArkSmokeParticles; ++index)
            arkSmokeParticles.Add(Instantiate(arkSmokeParticlesPrefab));
        for (int index = 0; index < numberPickUpParticles; ++index)
            pickUpParticles.Add(Instantiate(pickUpParticlesPrefab));
    }

    /// <summary>
    /// Stops at the first system that is not playing. If every system is playing, Count steps bring
    /// the index back to its random start, and that still-playing system is returned. The system is
    /// not started here.
    /// </summary>
    private ParticleSystem GetSpecificSmokeParticle(List<ParticleSystem> smokeParticlesList)
    {
        int index = Random.Range(0, smokeParticlesList.Count);
        int tries = 0;
        while (smokeParticlesList[index].isPlaying && tries < smokeParticlesList.Count)
        {
            index = index == smokeParticlesList.Count - 1 ? 0 : index + 1;
            ++tries;
        }
        return smokeParticlesList[index];
    }

    /// <summary>
    /// Same search as the smoke pools. With 4 systems where only index 1 is idle and the start is
    /// 2, it checks 2, 3, 0, 1 and returns 1.
    /// </summary>
    public ParticleSystem GetPickUpParticle()
    {
        int index = Random.Range(0, pickUpParticles.Count);
        int tries = 0;
        while (pickUpParticles[index].isPlaying && tries < pickUpParticles.Count)
        {
            index = index == pickUpParticles.Count - 1 ? 0 : index + 1;
            ++tries;
        }
        return pickUpParticles[index];
    }

    /// <summary>
    /// Lazily finds the component on the active "Spawner" object and caches it.
    /// </summary>
    public static RaftParticlesPoolManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("Spawner").GetComponent<RaftParticlesPoolManager>();
        return instance;
    }
}
