/*
 * Runs the hot update end to end against a loopback HTTP server. The script records every load
 * state that setLoadState receives, and update() sets the resource URL and target version, then
 * chains initVersion into loadCom. The C# helper Update steps frames until loaded turns true and
 * samples progress while the state is 3. The tests vary what is cached and what is served: a full
 * download followed by a second run that requests nothing, resumed partial files, a file that
 * cannot be unpacked, and a failed request.
 */
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using veltelix;
using Xunit;

public class HotUpdateTest
{
    /// <summary>
    /// setLoadState both records the state and stores it in GameLoadState, which the C# side polls;
    /// it also captures vm.Progress when state 5 arrives. connetErrorMsg stores the message in
    /// failed.
    /// </summary>
    const string Lua = @"
        GameManager = {}
        states = {}
        function GameManager.setLoadState(n)
            states[#states + 1] = n
            veltelix.GameDefine.GameLoadState = n
            if n == 5 then progress = vm.Progress end
        end
        function GameManager.connetErrorMsg(msg) failed = msg end
        veltelix.GameDefine.GameLoadState = 0
        vm = veltelix.VersionManager.GetInstance()
        function update(url, version)
            versioned, loaded = false, false
            veltelix.GameDefine.ResourcesUrl = url
            veltelix.GameDefine.UpdateVersion = version
            vm:initVersion(function()
                versioned = true
                vm:loadCom(function() loaded = true end)
            end)
        end
    ";

    /// <summary>
    /// Config, language, Lua and UI files are served compressed, so the update must unpack them;
    /// the first test expects the config to be stored unpacked, and the raw texture to be stored
    /// exactly as served.
    /// </summary>
    static byte[] Compressed(string text)
    {
        return FileTool.CompressedBytes(Encoding.UTF8.GetBytes(text));
    }

    // Returns the most progress seen while the files came in.
    static float Update(GameHost game, LoopbackServer server, string version)
    {
        float most = 0;
        game.LuaCall("update", server.Url, version);
        Assert.True(game.RunUntil(() =>
        {
            // Progress is only sampled in state 3, and the returned maximum must stay within 0 to
            // 1.
            if (GameDefine.GameLoadState == 3) most = System.Math.Max(most, VersionManager.GetInstance().Progress);
            // On timeout the message shows the recorded states, the failure text and every
            // requested path.
            return (bool)game.Get("loaded");
        }), (string)game.Get("table.concat(states, ' ') .. tostring(failed)") + string.Join(" ", server.Requests));
        return most;
    }

    [Fact]
    public void ChangedFilesAreDownloadedStoredAndLoadedAndASecondRunDownloadsNothing()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            // The shipped version lists Configs/shipped.unity3d with key s1; the target version
            // keeps that key, so the file is never requested.
            game.Write("StreamingAssets/version", ";1;Configs/shipped.unity3d:s1");
            game.Write("StreamingAssets/comFileList", "comPrefabs.unity3d");
            game.Write("StreamingAssets/comPrefabs.unity3d", "%YAML com");
            // Bag depends on UI/bagatlas and UI/bagicons; only the main bag bundle is downloaded,
            // so GetModuleAssets later mixes cache and stream URLs.
            game.Write("Resources/moduleDepend.txt", "Bag:UI/bagatlas,UI/bagicons");
            game.Start();
            string[] files = { "Configs/item.unity3d", "Langs/cn.unity3d", "lua/Hello.unity3d", "UI/bagmain.unity3d", "Textures/big", "startMovie" };
            byte[][] served =
            {
                Compressed("id~name\n1~sword"), Compressed("hi"), Compressed("return 'hot'"), Compressed("%YAML bag"),
                Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray(), Encoding.UTF8.GetBytes("movie"),
            };
            string version = ";2;Configs/shipped.unity3d:s1&5";
            for (int i = 0; i < files.Length; i++)
            {
                server.Put("Standalone/" + files[i], served[i]);
                // Each entry is "path:m<i>&<served length>", for example "Textures/big:m4&40000"
                // for the raw texture.
                version += "," + files[i] + ":m" + i + "&" + served[i].Length;
            }

            Assert.InRange(Update(game, server, version), 0, 1);
            // A full run passes through states 2 3 5 6 7 8 with no error message.
            Assert.Equal(new object[] { "2 3 5 6 7 8", null }, game.Lua("return table.concat(states, ' '), failed"));
            // Each changed file is requested once under Standalone/, and no other path is
            // requested.
            Assert.Equal(files.Select(f => "/Standalone/" + f).OrderBy(f => f), server.Requests.OrderBy(f => f));
            string cache = AssetConst.localCacheURI;
            // The config is stored unpacked, while the raw texture keeps its served bytes.
            Assert.Equal("id~name\n1~sword", File.ReadAllText(cache + "Configs/item.unity3d"));
            Assert.Equal(served[4], File.ReadAllBytes(cache + "Textures/big"));
            // The local version file is rewritten with the new version number and the new entries.
            Assert.StartsWith(";2;", File.ReadAllText(VersionManager.GetInstance().localVersionPath));
            Assert.Contains("Textures/big:m4", File.ReadAllText(VersionManager.GetInstance().localVersionPath));

            Assert.Equal(new object[] { "sword", "hi", "hot" }, game.Lua(@"
                local am = veltelix.AssetManager.GetInstance()
                return am:loadConfig('item', 'id', 126, 10):getFieldValue('name', '1'), am:loadLang('cn'), (require 'Hello')"));
            Assert.Equal("x", ((GameObject)game.Get("veltelix.AssetManager.GetInstance():getGameAsset(0, 'Prefabs/x', nil)")).name);
            Assert.Equal(new object[] { cache + "startMovie", "file://" + cache + "UI/bagmain.unity3d", "file://" + AssetConst.localStreamURI + "UI/bagatlas.unity3d" },
                game.Lua("local ans = vm:GetModuleAssets('Bag') return vm:getStartMoviePath(), ans[3].url, ans[1].url"));
            VersionManager vm = VersionManager.GetInstance();
            long total = served.Sum(s => (long)s.Length);
            // Both counters equal the sum of the served lengths, which for compressed files are
            // the compressed sizes.
            Assert.Equal(new[] { total, total }, new[] { vm.downTotalLen, vm.downCurrentLen });
            System.Threading.Thread.Sleep(100);
            Assert.True(vm.downSpeed > 0);
            Assert.Equal(1.0, game.Get("progress"));

            // A second run with the same version skips state 3 and adds no requests, although
            // initVersion still calls back.
            Update(game, server, version);
            Assert.Equal(new object[] { "2 3 5 6 7 8 2 5 6 7 8", true }, game.Lua("return table.concat(states, ' '), versioned"));
            Assert.Equal(files.Length, server.Requests.Length);

            // clearCache removes the downloaded files from the cache folder.
            game.Lua("veltelix.VersionManager.clearCache()");
            Assert.False(File.Exists(cache + "Textures/big"));
        }
    }

    [Fact]
    public void APartialDownloadResumesOnlyWhenItWasRecordedForTheSameVersion()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            game.Write("StreamingAssets/comFileList", "");
            game.Start();
            byte[] a = server.Put("Standalone/Textures/a", Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray());
            byte[] b = server.Put("Standalone/Textures/b", Enumerable.Range(0, 40000).Select(i => (byte)(i * 7)).ToArray());
            string cache = AssetConst.localCacheURI;
            // File a is cached with its first 10000 bytes, and b with 10000 zero bytes.
            File.WriteAllBytes(Directory.CreateDirectory(cache + "Textures").FullName + "/a", a.Take(10000).ToArray());
            File.WriteAllBytes(cache + "Textures/b", new byte[10000]);
            File.WriteAllText(VersionManager.GetInstance().localVersionPath, ";2;");
            // Both files are recorded as unfinished downloads. The key for a, 'ma&40000', matches
            // the target version, but the key for b, 'old&40000', does not match 'mb&40000'.
            game.Lua("vm:UpdateDownFile('Textures/a', 'ma&40000') vm:UpdateDownFile('Textures/b', 'old&40000')");

            Update(game, server, ";2;Textures/a:ma&40000,Textures/b:mb&40000");
            // Only a resumes, with a range starting at the 10000 bytes already present; b is
            // fetched whole and replaces its stale prefix.
            Assert.Equal(new[] { "/Standalone/Textures/a bytes=10000-", "/Standalone/Textures/b" }, server.Requests.OrderBy(r => r));
            Assert.Equal(a, File.ReadAllBytes(cache + "Textures/a"));
            Assert.Equal(b, File.ReadAllBytes(cache + "Textures/b"));
            // Once a completes, its unfinished-download record is cleared.
            Assert.Null(VersionManager.GetInstance().GetUndoneDownFileKey("Textures/a"));
        }
    }

    [Fact]
    public void AFileThatCannotBeUnpackedIsLeftForTheNextRun()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            game.Write("StreamingAssets/comFileList", "");
            game.Start();
            server.Put("Standalone/Configs/a.unity3d", Compressed("a"));
            server.Put("Standalone/Configs/bad.unity3d", Encoding.UTF8.GetBytes("plain"));
            // "plain" is served uncompressed, so unpacking bad.unity3d fails.
            Update(game, server, ";2;Configs/a.unity3d:m&11,Configs/bad.unity3d:m&5");
            string saved = File.ReadAllText(VersionManager.GetInstance().localVersionPath);
            // Only the file that unpacked enters the saved version, so the next run requests
            // bad.unity3d again.
            Assert.Equal(new[] { true, false }, new[] { saved.Contains("Configs/a.unity3d"), saved.Contains("bad") });
        }
    }

    [Fact]
    public void AFailedDownloadStopsTheUpdateWithANetworkMessage()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            game.Start();
            server.Put("Standalone/Configs/a.unity3d", Compressed("a"));
            // Configs/gone.unity3d is never served, so its request fails.
            game.LuaCall("update", server.Url, ";2;Configs/a.unity3d:m&11,Configs/gone.unity3d:m&11");
            Assert.True(game.RunUntil(() => game.Get("failed") != null));
            // Extra frames after the failure make sure that nothing resumes the update later.
            game.Frames(30);
            // The states stop at 2 3, initVersion's callback never runs, and the failure text is
            // NetManager's network message.
            Assert.Equal(new object[] { "2 3", false, NetManager.netErrorMsg }, game.Lua("return table.concat(states, ' '), versioned, failed"));
        }
    }
}
