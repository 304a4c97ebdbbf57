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

    public RainManager()
    {
    }

    private void Awake()
    {
        rain = this.GetComponent<ParticleSystem>();
    }

    private void Start()
    {
        this.StartCoroutine(this.AnalyzeWeather());
    }

    private IEnumerator AnalyzeWeather()
    {
        RainManager rainManager = this;
        float time = Random.Range(rainManager.minTimeBeforeTwoRains, rainManager.maxTimeBeforeTwoRains);
        yield return new WaitForSeconds(time);
        rainManager.StartRain();
        rainManager.StartCoroutine(rainManager.LightOff());
        float rainDuration = Random.Range(rainManager.minRainDuration, rainManager.maxRainDuration);
        yield return new WaitForSeconds(rainDuration);
        rainManager.StartCoroutine(rainManager.StopRain());
        rainManager.StartCoroutine(rainManager.LightOn());
        rainManager.StartCoroutine(rainManager.AnalyzeWeather());
    }

    private void StartRain()
    {
        this.rain.loop = true;
        this.rain.Play();
    }

    private IEnumerator LightOff()
    {
        RainManager rainManager = this;
        while (rainManager.sceneLight[0].intensity > 0.200000002980232 && rainManager.sceneLight[1].intensity > 0.200000002980232)
        {
            float possibleValue = rainManager.sceneLight[0].intensity - 0.02f;
            rainManager.sceneLight[0].intensity = Mathf.Clamp(possibleValue, 0.2f, 0.8f);
            rainManager.sceneLight[1].intensity = rainManager.sceneLight[1].intensity - 0.02f;
            yield return new WaitForSeconds(0.005f);
        }
    }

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
        RainManager rainManager = this;
        while (rainManager.sceneLight[0].intensity < 0.6f && rainManager.sceneLight[0].intensity < 0.709999978542328)
        {
            float possibleValue = rainManager.sceneLight[0].intensity + 0.02f;
            rainManager.sceneLight[0].intensity = Mathf.Clamp(possibleValue, 0.2f, 0.6f);
            rainManager.sceneLight[1].intensity = rainManager.sceneLight[1].intensity + 0.02f;
            yield return new WaitForSeconds(0.005f);
        }
    }

    public static RainManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("Rain").GetComponent<RainManager>();
        return instance;
    }
}
