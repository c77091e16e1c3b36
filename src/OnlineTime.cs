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
        // Private, so only this component changes the total.
        private set
        {
            mTotalOnlineTime = value;
        }
    }

    private void Awake()
    {
    }

    private void OnTick()
    {
    }

    /// <summary>
    /// Unity passes false when the app loses focus, for example when it goes to the background.
    /// </summary>
    private void OnApplicationFocus(bool isFocus)
    {
    }

    void OnApplicationQuit()
    {
    }

    void TrackOnlineTime()
    {
    }
}
