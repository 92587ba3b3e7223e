// Stand-in for the Unity engine (not Unity's code): the Android bridge. The raw object of
// UnityPlayer.currentActivity points at a native struct whose one field is the player's
// UnitySendMessage(gameObject, method, message); native plug-ins answer through it.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly IntPtr raw;
        internal AndroidJavaObject(IntPtr raw) { this.raw = raw; }
        public IntPtr GetRawObject() { return raw; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void SendMessageFunction(IntPtr gameObject, IntPtr method, IntPtr message);

        static readonly SendMessageFunction send = (g, m, s) =>
            Player.UnitySendMessage(Marshal.PtrToStringUTF8(g), Marshal.PtrToStringUTF8(m), Marshal.PtrToStringUTF8(s));
        static readonly IntPtr activity = MakeActivity();

        readonly string className;
        public AndroidJavaClass(string className) : base(IntPtr.Zero) { this.className = className; }

        static IntPtr MakeActivity()
        {
            IntPtr p = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(p, Marshal.GetFunctionPointerForDelegate(send));
            return p;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject(activity);
            throw new ArgumentException("No static field " + className + "." + fieldName);
        }
    }
}
