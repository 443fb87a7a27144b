/*
 * Wraps the Flurry analytics singleton: Awake sets full logging and opens a session with the
 * serialized iOS and Android keys, and Start turns on Android logging. The event methods send
 * one-entry parameter dictionaries under a single event name. The static Instance finds the scene
 * component and caches it.
 */
using UnityEngine;
using Analytics;
using System.Collections.Generic;

public class LANRIDORFlurry : MonoBehaviour {
    private static LANRIDORFlurry _instance;
    /// <summary>
    /// Searches the scene only while nothing is cached, and returns null if no such component
    /// exists.
    /// </summary>
    public static LANRIDORFlurry Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<LANRIDORFlurry>();
            return _instance;
        }
    }

    [Header("Flurry Settings")]
    [SerializeField]
    private string _iosApiKey = string.Empty;

    [SerializeField]
    private string _androidApiKey = string.Empty;

    

    #region Unity lifecycle

    public void pSetEventKeyVal(string key, string val)
    {
        // Every call logs under the same event name "event", so only the key and value tell calls
        // apart.
        MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>
        {
            { key, val}

        });
    }
    public void pSetEventStr(string str)
    {
        MonoSingleton<Flurry>.Instance.LogEvent("event", new Dictionary<string, string>
        {
            { str, str}
        });

    }
    public void pSetEventInt(int x)
    {
        
    }

    void Awake()
    {
        IAnalytics instance = MonoSingleton<Flurry>.Instance;
        instance.SetLogLevel(LogLevel.All);
        instance.StartSession(_iosApiKey, _androidApiKey);
    }

    private void Start()
    {
        FlurryAndroid.SetLogEnabled(true);
    }

    /// <summary>
    /// Calls to a Conditional method are removed outside the editor, so their argument expressions
    /// are not evaluated there either.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void Assert(bool condition, string message, Object context)
    {
        if (condition)
        {
            return;
        }

        Debug.LogError(message, context);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void AssertNotNull(object target, string message, Object context)
    {
        
    }
    #endregion
}
