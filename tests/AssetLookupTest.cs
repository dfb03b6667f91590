/*
 * Checks where the Lua-facing AssetManager finds each asset. Files written under Resources and
 * StreamingAssets before Start are the defaults. A file placed in the local cache folder, once its
 * path is added to VersionManager's updateAsset set, takes over from them. Config and language
 * text follow the same order, with VersionManager's update maps standing in for the cache. Each
 * test hands a Lua script to GameHost and reads Lua globals back through Get and Lua, where
 * numbers arrive as doubles; Png builds just enough of a PNG header for a texture size to be read.
 */
using System.IO;
using UnityEngine;
using veltelix;
using Xunit;

public class AssetLookupTest
{
    [Fact]
    public void GameAssetsComeFromTheUpdateThenTheBundlesThenResources()
    {
        // The script defines get and getAsync as globals for the C# side. getAsync clears got
        // first, so a non-nil got can only come from that call's callback. The other lines run
        // once, and their results are read later as globals.
        using (GameHost game = new GameHost(@"
            local am = veltelix.AssetManager.GetInstance()
            function get(kind, path) return am:getGameAsset(kind, path, nil) end
            function getAsync(kind, path)
                got = nil
                am:getGameAssetAsync(kind, path, function(o) got = o end)
            end
            mainPrefab = am:getMainFromAssets('Bag')
            kept = am:registerDontDestroyObject('keep', mainPrefab)
            keptTwice = am:registerDontDestroyObject('keep', mainPrefab)
            am:destroyDontDestroyObject('keep')
            am:setModuleCache('Bag', 5)
            cached = am:getModuleCache('Bag')
            cachedAgain = am:getModuleCache('Bag')
            unloaded = pcall(function() am:UnloadUnusedAssets() am:gc() end)
        ", false))
        {
            game.Write("Resources/Configs/a.txt", "shipped");
            game.Write("Resources/UI/x.prefab", "");
            game.Write("Resources/UI/bagmain.prefab", "");
            game.Write("StreamingAssets/UI/y.unity3d", "%YAML stream");
            game.Start();
            new GameObject("BagMain");
            string cache = AssetConst.localCacheURI;

            // mainPrefab comes from Resources/UI/bagmain.prefab, hence the lowercase name, while
            // getMainScene finds the scene object created just above.
            Assert.Equal("bagmain", ((GameObject)game.Get("mainPrefab")).name);
            Assert.Equal("BagMain", ((GameObject)game.Get("veltelix.AssetManager.GetInstance():getMainScene('Bag')")).name);
            // Registering 'keep' a second time gives false. getModuleCache returns the cached 5
            // once and nil on the next read, so reading the entry also drops it. unloaded is
            // pcall's success flag.
            Assert.Equal(new object[] { true, false, 5.0, null, true }, game.Lua("return kept, keptTwice, cached, cachedAgain, unloaded"));
            // destroyDontDestroyObject destroyed mainPrefab, and a destroy only lands at the end
            // of a frame, so one frame must pass first. The cast to Object makes == use the
            // engine's rule that a destroyed object equals null.
            game.Frames(1);
            Assert.True((Object)game.Get("mainPrefab") == null);

            Assert.Equal("shipped", game.Get("get(6, 'Configs/a').text"));
            // Each kind is loaded as its own type; one that no bundle takes is answered at once.
            game.Lua("getAsync(6, 'Configs/a')");
            Assert.Equal("shipped", game.Get("got.text"));
            Assert.Single(AssetManager.GetInstance().loadAllFromResources<TextAsset>("Configs"));
            // A cache file plus an updateAsset entry for the same path wins over the shipped text,
            // with no reload needed between the two reads.
            File.WriteAllText(Directory.CreateDirectory(cache + "Configs").FullName + "/a.unity3d", "updated");
            VersionManager.GetInstance().updateAsset.Add("Configs/a");
            Assert.Equal("updated", game.Get("get(6, 'Configs/a').text"));

            // UI/x exists only under Resources, UI/z only in the cache and UI/y only in
            // StreamingAssets, so each name proves one source is used.
            Assert.Equal("x", ((GameObject)game.Get("get(1, 'UI/x')")).name);
            File.WriteAllText(Directory.CreateDirectory(cache + "UI").FullName + "/z.unity3d", "%YAML cached");
            VersionManager.GetInstance().updateAsset.Add("UI/z");
            Assert.Equal("z", ((GameObject)game.Get("get(1, 'UI/z')")).name);
            Assert.Equal("y", ((GameObject)game.Get("get(1, 'UI/y')")).name);

            // The texture file has no extension, and its size is read from the header that Png
            // builds.
            File.WriteAllBytes(Directory.CreateDirectory(cache + "Textures").FullName + "/t", Png(4, 3));
            VersionManager.GetInstance().updateAsset.Add("Textures/t");
            Texture t = (Texture)game.Get("get(2, 'Textures/t')");
            Assert.Equal(new[] { 4, 3 }, new[] { t.width, t.height });
            // A path found nowhere gives null rather than an error.
            Assert.Null(game.Get("get(1, 'UI/none')"));

            // Async: the update, then the streaming assets.
            foreach (string name in new[] { "z", "y" })
            {
                game.LuaCall("getAsync", 1, "UI/" + name);
                Assert.Null(game.Get("got"));
                Assert.True(game.RunUntil(() => game.Get("got") != null), name);
                Assert.Equal(name, ((GameObject)game.Get("got")).name);
            }
        }
    }

    [Fact]
    public void ConfigsAndLangsAreReadFromTheUpdateFirstThenResources()
    {
        using (GameHost game = new GameHost(@"
            local am = veltelix.AssetManager.GetInstance()
            function read()
                local items = am:loadConfig('item', 'id', 126, 10)
                local slim = am:loadConfigSlim('item')
                return items:getFieldValue('name', '2'), slim:Count(), am:loadConfigStr('item'), am:loadLang('cn'), am:loadConfigStr('none')
            end
        ", false))
        {
            game.Write("Resources/Configs/item.txt", "id~name\n1~sword\n2~shield\n");
            game.Write("Resources/Langs/cn.txt", "hello");
            game.Start();
            Assert.Equal(new object[] { "shield", 2.0, "id~name\n1~sword\n2~shield\n", "hello", null }, game.Lua("return read()"));

            // Entries in the update maps win over Resources on the next read. The empty language
            // text still replaces hello, so an empty update counts as present, and the one-row
            // table counts 1.
            VersionManager.GetInstance().configUpdateMap["Configs/item"] = "id~name\n2~bow";
            VersionManager.GetInstance().langUpdateMap["Langs/cn"] = "";
            Assert.Equal(new object[] { "bow", 1.0, "id~name\n2~bow", "", null }, game.Lua("return read()"));
        }
    }

    /// <summary>
    /// Writes the PNG signature and the IHDR chunk's length and tag. Width and height are 4-byte
    /// big-endian fields at offsets 16 and 20, of which only the low bytes 19 and 23 are set, so
    /// sizes must stay under 256.
    /// </summary>
    static byte[] Png(int width, int height)
    {
        byte[] b = new byte[24];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(b, 0);
        b[19] = (byte)width;
        b[23] = (byte)height;
        return b;
    }
}
