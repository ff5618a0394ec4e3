// Stand-in for the Unity engine (the host program): the bridge to Android's Java classes (the payment and login
// SDKs). There is no Android here: doSdkPay goes to the pay SDK's stand-in (PaySdk), other calls are accepted and
// ignored, and a static field read gives a new stand-in object.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { if (methodName == "doSdkPay") PaySdk.doSdkPay(args); }
        public T GetStatic<T>(string fieldName)
        {
            return typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject() : default(T);
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
