// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass). This machine has no
// Java runtime and no Android services: making a class or object fails as a missing Java class does,
// with an AndroidJavaException.
using System;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        static Exception NoService(string methodName)
        {
            return new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
        }

        public void Call(string methodName, params object[] args) { throw NoService(methodName); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { throw NoService(methodName); }
        public void CallStatic(string methodName, params object[] args) { throw NoService(methodName); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw NoService(methodName); }
        public FieldType Get<FieldType>(string fieldName) { throw NoService(fieldName); }
        public void Set<FieldType>(string fieldName, FieldType val) { throw NoService(fieldName); }
        public FieldType GetStatic<FieldType>(string fieldName) { throw NoService(fieldName); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
    }
}
