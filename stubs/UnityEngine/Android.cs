// Stand-in for the Unity engine's Android bridge and the publisher's SDK activity behind it. Each call
// to the SDK is logged and kept in a list that the host and the tests read; the SDK never answers, so
// no ad is shown and the store never pays. Where the SDK would answer through UnitySendMessage, the
// host's part calls Service's callback method itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("[sdk] " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // "currentActivity": the SDK's activity.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
