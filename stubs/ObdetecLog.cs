// Stand-in for the analytics SDK: each custom event is written as one log line.
using UnityEngine;

public class ObdetecLog : Singleton<ObdetecLog>
{
    public void LogCustomEvent(string eventId, string eventName, string value)
    {
        Debug.Log(string.Format("[ObdetecLog] {0} {1} {2}", eventId, eventName, value));
    }
}
