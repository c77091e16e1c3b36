/*
 * Counts seconds while the app runs and keeps counting across scene loads. When the app loses
 * focus or quits, it reports the running total and the active scene's name through
 * GameManager.Track. Reports are throttled on unscaled time, so one that comes less than 30
 * seconds after the last report, or after Awake, is dropped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class OnlineTime : MonoBehaviour
{
    private float mTotalOnlineTime;

    const int minRequestInterval = 30;

    private float mLastRecordTime;//上次统计总在线时长的时间

    public float TotalOnlineTime
    {
        get { return mTotalOnlineTime; }
        private set
        {
            mTotalOnlineTime = value;
        }
    }

    /// <summary>
    /// Ticks once a second of real time; the object lives across scenes.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mLastRecordTime = Time.unscaledTime;
        InvokeRepeating("OnTick", 1f, 1f);
    }

    private void OnTick()
    {
        // The total is a count of ticks, not a measured duration.
        TotalOnlineTime += 1f;
    }

    private void OnApplicationFocus(bool isFocus)
    {
        if (!isFocus)
        {
            TrackOnlineTime();
        }
    }

    void OnApplicationQuit()
    {
        TrackOnlineTime();
    }

    /// <summary>
    /// Reports the total, at most once per minRequestInterval seconds.
    /// </summary>
    void TrackOnlineTime()
    {
        // For example, losing focus 20 seconds after the last report returns here, while losing
        // focus 45 seconds after it reports and restarts the window.
        if (Time.unscaledTime - mLastRecordTime < minRequestInterval)
        {
            return;
        }
        mLastRecordTime = Time.unscaledTime;
        // The cast to int truncates the total to whole seconds.
        GameManager.Track("online_time", new System.Collections.Generic.Dictionary<string, object>
        {
            { "total_online_time", (int)TotalOnlineTime },
            { "scene", SceneManager.GetActiveScene().name }
        });
    }
}
