using System;
using System.IO;
using System.Text;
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

    /// <summary>
    /// Runs frames of dt simulated seconds until the condition holds, for at most the given real
    /// seconds.
    /// </summary>
    public bool RunUntil(Func<bool> condition, double seconds = 10, float dt = 1f / 60f)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            PlayerLoop.Frame(dt);
            System.Threading.Thread.Sleep(1);
        }
        return true;
    }

    /// <summary>Runs a chunk in the game's Lua state and returns its results.</summary>
    public object[] Lua(string chunk)
    {
        return GameFramework.AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").DoString(chunk);
    }

    /// <summary>The value of a Lua expression.</summary>
    public object Get(string expr)
    {
        return Lua("return " + expr)[0];
    }

    /// <summary>Calls a global Lua function with C# values and returns its results.</summary>
    public object[] LuaCall(string function, params object[] args)
    {
        return GameFramework.AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").GetLuaFunction(function).Call(args);
    }

    /// <summary>Runs the action with the console's output and errors captured, and returns them.</summary>
    public static string Capture(Action action)
    {
        TextWriter stdout = Console.Out, stderr = Console.Error;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
        return output.ToString();
    }

    /// <summary>A silent 8-bit mono WAV file of the given length.</summary>
    public static byte[] Wav(float seconds)
    {
        int rate = 8000, size = (int)(seconds * rate);
        byte[] wav = new byte[44 + size];
        Encoding.ASCII.GetBytes("RIFF").CopyTo(wav, 0);
        BitConverter.GetBytes(36 + size).CopyTo(wav, 4);
        Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(wav, 8);
        BitConverter.GetBytes(16).CopyTo(wav, 16);
        BitConverter.GetBytes((short)1).CopyTo(wav, 20);
        BitConverter.GetBytes((short)1).CopyTo(wav, 22);
        BitConverter.GetBytes(rate).CopyTo(wav, 24);
        BitConverter.GetBytes(rate).CopyTo(wav, 28);
        BitConverter.GetBytes((short)1).CopyTo(wav, 32);
        BitConverter.GetBytes((short)8).CopyTo(wav, 34);
        Encoding.ASCII.GetBytes("data").CopyTo(wav, 36);
        BitConverter.GetBytes(size).CopyTo(wav, 40);
        return wav;
    }

    /// <summary>A command that counts its runs.</summary>
    public class CountCommand : pureMVC.ICommand
    {
        public static int runs;

        public void execute(pureMVC.INotification notification)
        {
            runs++;
        }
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
