using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Boots the game's start the way the host does, on a fresh data folder whose Lua entry script
/// is the given source, and runs its frames.
/// </summary>
public sealed class GameHost : IDisposable
{
    public readonly string DataPath;

    public GameHost(string gameManagerLua, bool start = true)
    {
        DataPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        Write("Resources/lua/GameManager.lua", gameManagerLua);
        if (start)
            Start();
    }

    /// <summary>Writes a file under the data folder, for the game to find.</summary>
    public string Write(string relativePath, string content)
    {
        string path = Path.Combine(DataPath, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, content);
        return path;
    }

    public string Write(string relativePath, byte[] content)
    {
        string path = Write(relativePath, "");
        File.WriteAllBytes(path, content);
        return path;
    }

    public void Start()
    {
        PlayerLoop.Reset(DataPath);
        new GameObject("GameManager").AddComponent<GameFramework.Main>();
        PlayerLoop.Frame();
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            PlayerLoop.Frame();
    }

    /// <summary>Runs frames until the condition holds, for at most the given real seconds.</summary>
    public bool RunUntil(Func<bool> condition, double seconds = 10)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            PlayerLoop.Frame();
            System.Threading.Thread.Sleep(1);
        }
        return true;
    }

    /// <summary>Runs a chunk in the game's Lua state and returns its results.</summary>
    public object[] Lua(string chunk)
    {
        return GameFramework.AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").DoString(chunk);
    }

    /// <summary>Calls a global Lua function with C# values and returns its results.</summary>
    public object[] LuaCall(string function, params object[] args)
    {
        return GameFramework.AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").GetLuaFunction(function).Call(args);
    }

    public void Dispose()
    {
        PlayerLoop.Quit();
        try
        {
            Directory.Delete(DataPath, true);
        }
        catch (IOException)
        {
        }
    }
}
