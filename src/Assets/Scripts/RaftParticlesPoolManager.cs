using System.Collections.Generic;
using UnityEngine;

public class RaftParticlesPoolManager : MonoBehaviour
{
    private static RaftParticlesPoolManager instance;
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

    public RaftParticlesPoolManager()
    {
    }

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

    private ParticleSystem GetSpecificSmokeParticle(List<ParticleSystem> smokeParticlesList)
    {
        int index1 = Random.Range(0, smokeParticlesList.Count);
        int tries = 0;
        while (smokeParticlesList[index1].isPlaying && tries < smokeParticlesList.Count)
        {
            int num = index1 == smokeParticlesList.Count - 1 ? 0 : index1 + 1;
            index1 = num;
            ++tries;
        }
        return smokeParticlesList[index1];
    }

    public ParticleSystem GetPickUpParticle()
    {
        int index1 = Random.Range(0, pickUpParticles.Count);
        int tries = 0;
        while (pickUpParticles[index1].isPlaying && tries < pickUpParticles.Count)
        {
            int num = index1 == pickUpParticles.Count - 1 ? 0 : index1 + 1;
            index1 = num;
            ++tries;
        }
        return pickUpParticles[index1];
    }

    public static RaftParticlesPoolManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("Spawner").GetComponent<RaftParticlesPoolManager>();
        return instance;
    }
}
