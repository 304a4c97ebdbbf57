/*
 * Runs an endless weather cycle as a coroutine. It waits a random interval, starts a looping rain
 * particle system and dims two scene lights, waits a random duration, then stops the rain,
 * brightens the lights and starts the cycle again. It needs a ParticleSystem on the same object
 * and at least two entries in sceneLight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainManager : MonoBehaviour
{
    private static RainManager instance;
    public float minTimeBeforeTwoRains;
    public float maxTimeBeforeTwoRains;
    public float minRainDuration;
    public float maxRainDuration;
    private ParticleSystem rain;
    public List<Light> sceneLight;

    private void Awake()
    {
        rain = GetComponent<ParticleSystem>();
    }

    private void Start()
    {
        StartCoroutine(AnalyzeWeather());
    }

    /// <summary>
    /// Each cycle ends by starting a fresh copy of this coroutine instead of looping, so only one
    /// cycle is waiting at a time.
    /// </summary>
    private IEnumerator AnalyzeWeather()
    {
        float time = Random.Range(minTimeBeforeTwoRains, maxTimeBeforeTwoRains);
        yield return new WaitForSeconds(time);
        StartRain();
        StartCoroutine(LightOff());
        float rainDuration = Random.Range(minRainDuration, maxRainDuration);
        yield return new WaitForSeconds(rainDuration);
        StartCoroutine(StopRain());
        StartCoroutine(LightOn());
        StartCoroutine(AnalyzeWeather());
    }

    private void StartRain()
    {
        rain.loop = true;
        rain.Play();
    }

    private IEnumerator LightOff()
    {
        // Lowers both lights by 0.02 per step, at most one step per frame, until either reaches
        // 0.2. Light 0 is clamped to 0.2–0.8, while light 1 is not clamped. Going from 0.6 to 0.2
        // takes 20 steps.
        while (sceneLight[0].intensity > 0.200000002980232 && sceneLight[1].intensity > 0.200000002980232)
        {
            float possibleValue = sceneLight[0].intensity - 0.02f;
            sceneLight[0].intensity = Mathf.Clamp(possibleValue, 0.2f, 0.8f);
            sceneLight[1].intensity = sceneLight[1].intensity - 0.02f;
            yield return new WaitForSeconds(0.005f);
        }
    }

    /// <summary>
    /// Turns looping off and stops emission after half a second. A second later, Clear removes any
    /// particles still falling.
    /// </summary>
    private IEnumerator StopRain()
    {
        yield return new WaitForSeconds(0.5f);
        rain.loop = false;
        rain.Stop();
        yield return new WaitForSeconds(1f);
        rain.Clear();
    }

    private IEnumerator LightOn()
    {
        // Raises light 0 by 0.02 per step until it reaches 0.6, clamped to 0.2–0.6. Light 1 rises
        // by the same amount on every step without a clamp, so it ends wherever that step count
        // takes it.
        while (sceneLight[0].intensity < 0.6f && sceneLight[0].intensity < 0.71f)
        {
            float possibleValue = sceneLight[0].intensity + 0.02f;
            sceneLight[0].intensity = Mathf.Clamp(possibleValue, 0.2f, 0.6f);
            sceneLight[1].intensity = sceneLight[1].intensity + 0.02f;
            yield return new WaitForSeconds(0.005f);
        }
    }

    /// <summary>
    /// Lazily finds the component on the active "Rain" object and caches it.
    /// </summary>
    public static RainManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("Rain").GetComponent<RainManager>();
        return instance;
    }
}
