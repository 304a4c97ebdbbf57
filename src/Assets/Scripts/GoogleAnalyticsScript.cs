/*
 * Keeps one analytics object alive across scenes. When it starts, it opens a session and logs an
 * Achievement/Level event labelled 1 with value 1. It stops the session when destroyed.
 */
using UnityEngine;

public class GoogleAnalyticsScript : MonoBehaviour
{
    private static bool exist = false;
    public GoogleAnalyticsV4 googleAnalytics;

    void Awake()
    {
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        googleAnalytics.StartSession();        
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Achievement").SetEventAction("Level").SetEventLabel("1").SetEventValue(1));
    }

    void OnDestroy() {
        googleAnalytics.StopSession();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
