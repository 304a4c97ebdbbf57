/*
 * Keeps pools of pre-made, inactive GameObjects for each obstacle and pickup kind and for each
 * category of raft sequence, and hands out free instances on request. InstantiateSpecificObject
 * and InstantiateRaftSequences fill the private lists from the Inspector prefab arrays.
 * GetObjectFromPool then activates an inactive member, and DeactivateObject hands it back by
 * switching it, or its parent, off again. Raft sequences are chosen by PickARaftSequence, which
 * uses bounded queues to avoid recently used indexes and serves the first ten normal picks from a
 * shuffled list of easy indexes. Awake must run before any pick, because it builds those queues
 * and shuffles the easy list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Cached component, filled lazily by GetInstance on its first call.
    /// </summary>
    private static PoolManager instance;
    /// <summary>
    /// Prefab arrays set in the Inspector. InstantiateObject cycles through each array, so a pool
    /// gets an even mix of its variants. GetPrefabScale reads only element 0, so every array that
    /// is used needs at least one entry.
    /// </summary>
    public GameObject[] littleRockPrefabs;
    public GameObject[] mediumRockPrefabs;
    public GameObject[] bigRockPrefabs;
    public GameObject[] trunkPrefabs;
    public GameObject[] rotatingTrunkPrefabs;
    public GameObject[] movingTrunkPrefabs;
    public GameObject[] diamondPrefabs;
    public GameObject[] coinPrefabs;
    public GameObject[] magnetPrefabs;
    public GameObject[] rampPrefabs;
    public GameObject[] invincibilityPrefabs;
    public GameObject[] arkPrefabs;
    public GameObject[] bonusArkPrefabs;
    public GameObject[] sharkPrefabs;
    public GameObject[] dangerSignPrefabs;
    public GameObject[] speedUpPrefabs;
    public GameObject[] slowDownPrefabs;
    public GameObject[] vortexPrefabs;
    public GameObject[] minePrefabs;
    public GameObject[] pillarPrefabs;
    public GameObject[] barrelPrefabs;
    public GameObject[] arrivalLinePrefabs;
    public GameObject[] beginDetectorPrefabs;
    public GameObject[] flowerLotusPrefabs;
    public GameObject[] bambooPrefabs;
    /// <summary>
    /// Each sequence prefab is instantiated exactly once and in list order, so an index into a pool
    /// list matches the index of its prefab here.
    /// </summary>
    public List<GameObject> normalSequencesRaftPrefabs = new List<GameObject>();
    public List<GameObject> bonusSequencesRaftPrefabs = new List<GameObject>();
    public List<GameObject> hardcoreSequencesRaftPrefabs = new List<GameObject>();
    public List<GameObject> tutorialSequencesRaftPrefabs = new List<GameObject>();
    public List<GameObject> normalTransitionSequencesRaftPrefabs = new List<GameObject>();
    public List<GameObject> bonusTransitionSequencesRaftPrefabs = new List<GameObject>();
    /// <summary>
    /// Indexes into normalSequencesRaft that count as easy. They are shuffled in Awake, and each of
    /// the first ten normal picks takes one from the front and removes it. The list therefore needs
    /// at least ten entries, or easySequencesIndexes[0] throws.
    /// </summary>
    public List<int> easySequencesIndexes;
    /// <summary>
    /// Runtime pools. A member counts as free exactly when it is inactive (activeSelf is false), so
    /// activation state is the only record of ownership.
    /// </summary>
    private List<GameObject> littleRocks = new List<GameObject>();
    private List<GameObject> mediumRocks = new List<GameObject>();
    private List<GameObject> bigRocks = new List<GameObject>();
    private List<GameObject> trunks = new List<GameObject>();
    private List<GameObject> rotatingTrunks = new List<GameObject>();
    private List<GameObject> movingTrunks = new List<GameObject>();
    private List<GameObject> diamonds = new List<GameObject>();
    private List<GameObject> coins = new List<GameObject>();
    private List<GameObject> magnets = new List<GameObject>();
    private List<GameObject> ramps = new List<GameObject>();
    private List<GameObject> invincibilities = new List<GameObject>();
    private List<GameObject> arks = new List<GameObject>();
    private List<GameObject> bonusArks = new List<GameObject>();
    private List<GameObject> sharks = new List<GameObject>();
    private List<GameObject> dangerSigns = new List<GameObject>();
    private List<GameObject> speedUps = new List<GameObject>();
    private List<GameObject> slowDowns = new List<GameObject>();
    private List<GameObject> vortexs = new List<GameObject>();
    private List<GameObject> mines = new List<GameObject>();
    private List<GameObject> pillars = new List<GameObject>();
    private List<GameObject> barrels = new List<GameObject>();
    private List<GameObject> arrivalLines = new List<GameObject>();
    private List<GameObject> beginDetectors = new List<GameObject>();
    private List<GameObject> flowerLotus = new List<GameObject>();
    private List<GameObject> bamboos = new List<GameObject>();
    private List<GameObject> normalSequencesRaft = new List<GameObject>();
    private List<GameObject> bonusSequencesRaft = new List<GameObject>();
    private List<GameObject> hardcoreSequencesRaft = new List<GameObject>();
    /// <summary>
    /// Filled at runtime like the other sequence pools, but public and hidden in the Inspector.
    /// None of the picking methods here draw from it.
    /// </summary>
    [HideInInspector] public List<GameObject> tutorialSequencesRaft = new List<GameObject>();
    private List<GameObject> normalTransitionSequencesRaft = new List<GameObject>();
    private List<GameObject> bonusTransitionSequencesRaft = new List<GameObject>();
    /// <summary>
    /// How many recent picks each category remembers and steers away from. A value of zero or below
    /// never trims the queue, because its Count never equals the limit.
    /// </summary>
    public int maxNumberOfLastNormalSequences = 5;
    public int maxNumberOfLastBonusSequences = 2;
    public int maxNumberOfLastHardcoreSequences = 2;
    /// <summary>
    /// FIFO queues of recently returned indexes, one per category, trimmed to the matching maximum
    /// in PickASpecificSequence.
    /// </summary>
    private Queue<int> lastNormalSequencesUsed;
    private Queue<int> lastBonusSequencesUsed;
    private Queue<int> lastHardcoreSequenceUsed;
    /// <summary>
    /// Counts the normal picks served from the easy list. It only increases inside that branch, so
    /// it stops at 10.
    /// </summary>
    private int numberSequencesSpawned = 0;
    /// <summary>
    /// The four power-up types that GetRandomBonusFromPool chooses between with equal odds.
    /// </summary>
    private List<PoolObjectType> bonusTypes;

    /// <summary>
    /// Private, so only this class could call it; Unity creates the component when it is attached
    /// to an object.
    /// </summary>
    private PoolManager()
    {
    }

    /// <summary>
    /// The queue sizes are read from the serialized fields, so values set in the Inspector apply.
    /// The constructor capacity is only an initial size; the real cap is enforced when picking.
    /// Shuffling gives each run a different order of easy sequences.
    /// </summary>
    private void Awake()
    {
        lastNormalSequencesUsed = new Queue<int>(maxNumberOfLastNormalSequences);
        lastBonusSequencesUsed = new Queue<int>(maxNumberOfLastBonusSequences);
        lastHardcoreSequenceUsed = new Queue<int>(maxNumberOfLastHardcoreSequences);
        bonusTypes = new List<PoolObjectType>();
        bonusTypes.Add(PoolObjectType.Invincibility);
        bonusTypes.Add(PoolObjectType.Magnet);
        bonusTypes.Add(PoolObjectType.SpeedUp);
        bonusTypes.Add(PoolObjectType.SlowDown);
        Shuffle(easySequencesIndexes);
        numberSequencesSpawned = 0;
    }

    /// <summary>
    /// Must run before PickARaftSequence. With an empty pool, Random.Range(0, 0) returns 0 and the
    /// list lookup throws.
    /// </summary>
    public void InstantiateRaftSequences()
    {
        foreach (GameObject prefab in normalSequencesRaftPrefabs)
            InstantiateSpecificSequence(normalSequencesRaft, prefab);
        foreach (GameObject prefab in bonusSequencesRaftPrefabs)
            InstantiateSpecificSequence(bonusSequencesRaft, prefab);
        foreach (GameObject prefab in hardcoreSequencesRaftPrefabs)
            InstantiateSpecificSequence(hardcoreSequencesRaft, prefab);
        foreach (GameObject prefab in tutorialSequencesRaftPrefabs)
            InstantiateSpecificSequence(tutorialSequencesRaft, prefab);
        foreach (GameObject prefab in normalTransitionSequencesRaftPrefabs)
            InstantiateSpecificSequence(normalTransitionSequencesRaft, prefab);
        foreach (GameObject prefab in bonusTransitionSequencesRaftPrefabs)
            InstantiateSpecificSequence(bonusTransitionSequencesRaft, prefab);
    }

    private void InstantiateSpecificSequence(List<GameObject> list, GameObject sequence)
    {
        // Wraps the single prefab in a one-element array, so InstantiateObject makes exactly one
        // copy of it.
        InstantiateObject(list, new GameObject[] { sequence }, 1);
    }

    /// <summary>
    /// Routes a type to its pool and prefab array. New instances are appended, so calling this
    /// again grows a pool rather than replacing it. None and any type not listed create nothing.
    /// </summary>
    public void InstantiateSpecificObject(PoolObjectType objectType, int quantity)
    {
        switch (objectType)
        {
            case PoolObjectType.None:
                break;
            case PoolObjectType.LittleRock:
                InstantiateObject(littleRocks, littleRockPrefabs, quantity);
                break;
            case PoolObjectType.MediumRock:
                InstantiateObject(mediumRocks, mediumRockPrefabs, quantity);
                break;
            case PoolObjectType.BigRock:
                InstantiateObject(bigRocks, bigRockPrefabs, quantity);
                break;
            case PoolObjectType.Diamond:
                InstantiateObject(diamonds, diamondPrefabs, quantity);
                break;
            case PoolObjectType.Coin:
                InstantiateObject(coins, coinPrefabs, quantity);
                break;
            case PoolObjectType.Trunk:
                InstantiateObject(trunks, trunkPrefabs, quantity);
                break;
            case PoolObjectType.RotatingTrunk:
                InstantiateObject(rotatingTrunks, rotatingTrunkPrefabs, quantity);
                break;
            case PoolObjectType.Magnet:
                InstantiateObject(magnets, magnetPrefabs, quantity);
                break;
            case PoolObjectType.Ramp:
                InstantiateObject(ramps, rampPrefabs, quantity);
                break;
            case PoolObjectType.Invincibility:
                InstantiateObject(invincibilities, invincibilityPrefabs, quantity);
                break;
            case PoolObjectType.Ark:
                InstantiateObject(arks, arkPrefabs, quantity);
                break;
            case PoolObjectType.BonusArk:
                InstantiateObject(bonusArks, bonusArkPrefabs, quantity);
                break;
            case PoolObjectType.Shark:
                InstantiateObject(sharks, sharkPrefabs, quantity);
                break;
            case PoolObjectType.DangerSign:
                InstantiateObject(dangerSigns, dangerSignPrefabs, quantity);
                break;
            case PoolObjectType.SpeedUp:
                InstantiateObject(speedUps, speedUpPrefabs, quantity);
                break;
            case PoolObjectType.SlowDown:
                InstantiateObject(slowDowns, slowDownPrefabs, quantity);
                break;
            case PoolObjectType.Vortex:
                InstantiateObject(vortexs, vortexPrefabs, quantity);
                break;
            case PoolObjectType.Mine:
                InstantiateObject(mines, minePrefabs, quantity);
                break;
            case PoolObjectType.Pillar:
                InstantiateObject(pillars, pillarPrefabs, quantity);
                break;
            case PoolObjectType.Barrel:
                InstantiateObject(barrels, barrelPrefabs, quantity);
                break;
            case PoolObjectType.MovingTrunk:
                InstantiateObject(movingTrunks, movingTrunkPrefabs, quantity);
                break;
            case PoolObjectType.ArrivalLine:
                InstantiateObject(arrivalLines, arrivalLinePrefabs, quantity);
                break;
            case PoolObjectType.BeginDetector:
                InstantiateObject(beginDetectors, beginDetectorPrefabs, quantity);
                break;
            case PoolObjectType.Lotus:
                InstantiateObject(flowerLotus, flowerLotusPrefabs, quantity);
                break;
            case PoolObjectType.Bamboo:
                InstantiateObject(bamboos, bambooPrefabs, quantity);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Creates quantity instances, cycling round-robin through the prefabs. For example, with
    /// prefabs A, B, C and quantity 7 the pool gains A B C A B C A. An empty prefab array with a
    /// quantity above zero throws on the first lookup.
    /// </summary>
    private void InstantiateObject(List<GameObject> list, GameObject[] objectToSpawn, int quantity)
    {
        int length = objectToSpawn.Length;
        int index = 0;
        for (int i = 0; i < quantity; ++i)
        {
            GameObject pooledObject = Instantiate(objectToSpawn[index]);
            // Strips the "(Clone)" suffix that Instantiate adds, so instance names match their
            // prefab names.
            pooledObject.name = pooledObject.name.Replace("(Clone)", string.Empty);
            // Starting inactive marks the instance as free for FindObject.
            pooledObject.SetActive(false);
            list.Add(pooledObject);
            index = index + 1 == length ? 0 : index + 1;
        }
    }

    /// <summary>
    /// 0 is normal, 1 is bonus, 2 is hardcore and 3 is a transition; any other value returns null.
    /// </summary>
    public GameObject PickARaftSequence(int sequenceType)
    {
        GameObject sequence = null;
        switch (sequenceType)
        {
            case 0:
                sequence = PickASpecificSequence(normalSequencesRaft, lastNormalSequencesUsed, maxNumberOfLastNormalSequences);
                break;
            case 1:
                sequence = PickASpecificSequence(bonusSequencesRaft, lastBonusSequencesUsed, maxNumberOfLastBonusSequences);
                break;
            case 2:
                sequence = PickASpecificSequence(hardcoreSequencesRaft, lastHardcoreSequenceUsed, maxNumberOfLastHardcoreSequences);
                break;
            case 3:
                sequence = PickATransitionSequence();
                break;
        }
        return sequence;
    }

    /// <summary>
    /// Starts at a random index and walks forward, wrapping at the end, past indexes still in the
    /// recent queue. For example, with 8 sequences, a queue of {3, 4} and a start of 3, it tries 3,
    /// then 4, and returns 5. After Count tries it keeps whatever index it reached, even if that
    /// one is recent.
    /// </summary>
    public GameObject PickASpecificSequence(List<GameObject> sequenceList, Queue<int> lastSequencesUsed, int maxNumberOfLastSequences)
    {
        int index = UnityEngine.Random.Range(0, sequenceList.Count);

        // The easy branch skips the recency check entirely, but its index is still recorded in the
        // queue below.
        if (numberSequencesSpawned < 10 && sequenceList == normalSequencesRaft) // First sequences are easy if it's a normal sequence
        {
            index = easySequencesIndexes[0];
            easySequencesIndexes.RemoveAt(0);
            numberSequencesSpawned++;
        }
        else
        {
            int tries = 0;
            while (lastSequencesUsed.Contains(index) && tries < sequenceList.Count)
            {
                index = index == sequenceList.Count - 1 ? 0 : index + 1;
                ++tries;
            }
        }

        // Drops the oldest index once the queue is full. With a limit of 2, a queue of {3, 4} and
        // a pick of 5, the queue becomes {4, 5}.
        if (lastSequencesUsed.Count == maxNumberOfLastSequences)
            lastSequencesUsed.Dequeue();
        lastSequencesUsed.Enqueue(index);

        // Returns the pooled instance itself. It is neither activated nor checked for being active
        // already.
        return sequenceList[index];
    }

    /// <summary>
    /// Random.Range with floats includes both ends of the range, so a value of 0.95 or more
    /// (roughly 5% of picks) takes a bonus transition; otherwise it takes a normal one. Each is
    /// drawn uniformly from its list.
    /// </summary>
    public GameObject PickATransitionSequence()
    {
        return UnityEngine.Random.Range(0.0f, 1f) >= 0.95f ? bonusTransitionSequencesRaft[UnityEngine.Random.Range(0, bonusTransitionSequencesRaft.Count)] : normalTransitionSequencesRaft[UnityEngine.Random.Range(0, normalTransitionSequencesRaft.Count)];
    }

    /// <summary>
    /// Returns null when the chosen bonus pool has no free instance, even if another bonus pool has
    /// one.
    /// </summary>
    public GameObject GetRandomBonusFromPool()
    {
        return this.GetObjectFromPool(this.bonusTypes[UnityEngine.Random.Range(0, this.bonusTypes.Count)]);
    }

    /// <summary>
    /// None and unlisted types return null. Every listed type goes to FindObject, which activates
    /// the instance it returns.
    /// </summary>
    public GameObject GetObjectFromPool(PoolObjectType objectType)
    {
        if (objectType == PoolObjectType.None)
            return null;
        switch (objectType)
        {
            case PoolObjectType.LittleRock:
                return this.FindObject(this.littleRocks);
            case PoolObjectType.MediumRock:
                return this.FindObject(this.mediumRocks);
            case PoolObjectType.BigRock:
                return this.FindObject(this.bigRocks);
            case PoolObjectType.Trunk:
                return this.FindObject(this.trunks);
            case PoolObjectType.Shark:
                return this.FindObject(this.sharks);
            case PoolObjectType.Mine:
                return this.FindObject(this.mines);
            case PoolObjectType.Pillar:
                return this.FindObject(this.pillars);
            case PoolObjectType.Diamond:
                return this.FindObject(this.diamonds);
            case PoolObjectType.Coin:
                return this.FindObject(this.coins);
            case PoolObjectType.RotatingTrunk:
                return this.FindObject(this.rotatingTrunks);
            case PoolObjectType.Magnet:
                return this.FindObject(this.magnets);
            case PoolObjectType.Ramp:
                return this.FindObject(this.ramps);
            case PoolObjectType.Invincibility:
                return this.FindObject(this.invincibilities);
            case PoolObjectType.SpeedUp:
                return this.FindObject(this.speedUps);
            case PoolObjectType.SlowDown:
                return this.FindObject(this.slowDowns);
            case PoolObjectType.Vortex:
                return this.FindObject(this.vortexs);
            case PoolObjectType.Barrel:
                return this.FindObject(this.barrels);
            case PoolObjectType.MovingTrunk:
                return this.FindObject(this.movingTrunks);
            case PoolObjectType.BeginDetector:
                return this.FindObject(this.beginDetectors);
            case PoolObjectType.Ark:
                return this.FindObject(this.arks);
            case PoolObjectType.BonusArk:
                return this.FindObject(this.bonusArks);
            case PoolObjectType.DangerSign:
                return this.FindObject(this.dangerSigns);
            case PoolObjectType.ArrivalLine:
                return this.FindObject(this.arrivalLines);
            case PoolObjectType.Lotus:
                return this.FindObject(this.flowerLotus);
            case PoolObjectType.Bamboo:
                return this.FindObject(this.bamboos);
            default:
                return null;
        }
    }

    /// <summary>
    /// Scans from a random start, wrapping around, for the first inactive member, then activates
    /// it. For example, with 5 members and a start of 3, it checks 3, 4, 0, 1, 2. It returns null
    /// when all members are active. The log line reads list[0], so the pool must not be empty.
    /// </summary>
    private GameObject FindObject(List<GameObject> list)
    {
        int index = UnityEngine.Random.Range(0, list.Count);
        int tries = 0;
        GameObject freeObject = null;
        while (tries < list.Count && freeObject == null)
        {
            if (!list[index].activeSelf)
                freeObject = list[index];
            index = index + 1 == list.Count ? 0 : index + 1;
            ++tries;
        }
        if (freeObject != null)
            freeObject.SetActive(true);
        if (freeObject == null)
            UnityEngine.Debug.Log("Va falloir en rajouter : " + list[0].gameObject);
        return freeObject;
    }

    /// <summary>
    /// When the object has a parent, the whole parent is switched off instead, which hides every
    /// sibling along with it. Only a root object deactivates itself.
    /// </summary>
    public void DeactivateObject(GameObject pooledObject)
    {
        if (pooledObject.transform.parent != null)
            pooledObject.transform.parent.gameObject.SetActive(false);
        else
            pooledObject.SetActive(false);
    }

    /// <summary>
    /// Reads the local scale of the first prefab in the array, not of a pooled instance. It returns
    /// Vector3.zero for None, and for ArrivalLine and any other unlisted type.
    /// </summary>
    public Vector3 GetPrefabScale(PoolObjectType type)
    {
        switch (type)
        {
            case PoolObjectType.LittleRock:
                return this.littleRockPrefabs[0].transform.localScale;
            case PoolObjectType.MediumRock:
                return this.mediumRockPrefabs[0].transform.localScale;
            case PoolObjectType.BigRock:
                return this.bigRockPrefabs[0].transform.localScale;
            case PoolObjectType.Trunk:
                return this.trunkPrefabs[0].transform.localScale;
            case PoolObjectType.Shark:
                return this.sharkPrefabs[0].transform.localScale;
            case PoolObjectType.Mine:
                return this.minePrefabs[0].transform.localScale;
            case PoolObjectType.Pillar:
                return this.pillarPrefabs[0].transform.localScale;
            case PoolObjectType.Diamond:
                return this.diamondPrefabs[0].transform.localScale;
            case PoolObjectType.Coin:
                return this.coinPrefabs[0].transform.localScale;
            case PoolObjectType.RotatingTrunk:
                return this.rotatingTrunkPrefabs[0].transform.localScale;
            case PoolObjectType.Magnet:
                return this.magnetPrefabs[0].transform.localScale;
            case PoolObjectType.Ramp:
                return this.rampPrefabs[0].transform.localScale;
            case PoolObjectType.Invincibility:
                return this.invincibilityPrefabs[0].transform.localScale;
            case PoolObjectType.Ark:
                return this.arkPrefabs[0].transform.localScale;
            case PoolObjectType.BonusArk:
                return this.bonusArkPrefabs[0].transform.localScale;
            case PoolObjectType.DangerSign:
                return this.dangerSignPrefabs[0].transform.localScale;
            case PoolObjectType.SpeedUp:
                return this.speedUpPrefabs[0].transform.localScale;
            case PoolObjectType.SlowDown:
                return this.slowDownPrefabs[0].transform.localScale;
            case PoolObjectType.Vortex:
                return this.vortexPrefabs[0].transform.localScale;
            case PoolObjectType.Barrel:
                return this.barrelPrefabs[0].transform.localScale;
            case PoolObjectType.MovingTrunk:
                return this.movingTrunkPrefabs[0].transform.localScale;
            case PoolObjectType.BeginDetector:
                return this.beginDetectorPrefabs[0].transform.localScale;
            case PoolObjectType.Bamboo:
                return this.bambooPrefabs[0].transform.localScale;
            case PoolObjectType.Lotus:
                return this.flowerLotusPrefabs[0].transform.localScale;
            default:
                return Vector3.zero;
        }
    }

    /// <summary>
    /// In-place Fisher–Yates shuffle. The integer overload of Random.Range excludes its upper
    /// bound, so index + 1 lets an element stay where it is. For 3 items: slot 2 swaps with 0..2,
    /// then slot 1 swaps with 0..1.
    /// </summary>
    public void Shuffle<T>(IList<T> list)
    {
        int index = list.Count;
        while (index > 1)
        {
            --index;
            int randomIndex = UnityEngine.Random.Range(0, index + 1);
            T obj = list[randomIndex];
            list[randomIndex] = list[index];
            list[index] = obj;
        }
    }

    /// <summary>
    /// Returns the live pool list rather than a copy, so changes to it affect later picks.
    /// Transition and tutorial pools are not reachable here.
    /// </summary>
    public List<GameObject> GetListSequences(int type)
    {
        switch (type)
        {
            case 0:
                return normalSequencesRaft;
            case 1:
                return bonusSequencesRaft;
            case 2:
                return hardcoreSequencesRaft;
            default:
                return null;
        }
    }

    /// <summary>
    /// Looks up the GameObject named "Spawner" on the first call and caches the component.
    /// GameObject.Find skips inactive objects, so that object must be active and in the scene.
    /// </summary>
    public static PoolManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("Spawner").GetComponent<PoolManager>();
        return instance;
    }
}
