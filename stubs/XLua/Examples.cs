// Stand-in for xLua's runtime (not xLua's code): its attributes, and the xLua example types that the
// generated register and CopyByValue name, with the members that the project uses.
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.All)] public class LuaCallCSharpAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class CSharpCallLuaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class ReflectionUseAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class GCOptimizeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>
    /// Empty here; xLua's example LuaBehaviour holds a Lua script and injections and runs its
    /// Awake, Start and Update functions.
    /// </summary>
    public class LuaBehaviour : UnityEngine.MonoBehaviour { }
}

namespace XLuaTest
{
    public struct Pedding { public byte c; }
    public struct MyStruct { public int a; public int b; public decimal c; public Pedding e; }
    public enum MyEnum { E1, E2 }
    public class NoGc { }
    public interface IExchanger { }
}

namespace Tutorial
{
    public class BaseClass { }
    public enum TestEnum { E1, E2 }
    public class DrivenClass : BaseClass
    {
        public enum TestEnumInner { E3, E4 }
    }
    public class Calc { }
    public static class DrivenClassExtensions { }
}

namespace InvokeLua
{
    public interface ICalc { }
}

namespace CSCallLua
{
    public interface ItfD { }
}

public struct PushAsTableStruct { public int x; public int y; }
public class Coroutine_Runner : UnityEngine.MonoBehaviour { }
public class Foo1Parent { }
public class Foo2Parent { }
public class Foo1Child : Foo1Parent { }
public class Foo2Child : Foo2Parent { }
public class Foo { }
public static class FooExtension { }
