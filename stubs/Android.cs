// Stand-in for the Android activity and its ad SDK (UnityEngine's AndroidJavaClass and
// AndroidJavaObject): not an ad service. Each call prints one line and does nothing more: no ad is
// shown and nothing is granted. The activity's answers are sent to the object UIData by the start.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine(string.Join(" ", new object[] { "Android:", methodName }.Concat(args)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>The only static field asked for is the activity: currentActivity.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
