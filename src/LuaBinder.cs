using System;
using System.Reflection;

/// <summary>
/// Binds every generated wrap in the build: each class named *Wrap registers its type with Lua.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        foreach (Type t in typeof(LuaBinder).Assembly.GetTypes())
        {
            MethodInfo register = t.Name.EndsWith("Wrap") ? t.GetMethod("Register", new Type[] { typeof(IntPtr) }) : null;
            if (register != null && register.IsStatic)
                register.Invoke(null, new object[] { L });
        }
    }
}
