/*
 * Exercises LoadManager: asset loads from Resources, and WWW downloads made singly, in batches and
 * from the cache. Callbacks in the script store what they received in globals. The C# side starts
 * loads with LuaCall, steps frames until those globals appear, then compares them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using veltelix;
using Xunit;

public class LoadManagerTest
{
    const string Lua = @"
        lm = veltelix.LoadManager.GetInstance()
        function one(url)
            lm:LoadWWW(url, function(an) single = {an.isSucceed, an.bytesTotal, #an:getBytes()} end)
        end
        function many(list)
            order = {}
            bl = lm:LoadWWWs(list, function(ans, p) batchDone = p end, 2, 'param', function(an, last)
                order[#order + 1] = an.url:match('[^/]+$') .. (last and '!' or '')
            end)
        end
        function cached(list)
            lm:LoadWWWOrCaches(list, function(ans, p) cacheDone = p end, 5, 'cache')
        end
        lm:LoadAssetAsync('', 'UI/x', function(go) asyncGo = go end)
        lm:LoadAssetAsync('bundle', 'UI/x', function(go) noGo = go end)
        lm:PreloadAsset('', 'UI/x', function(go) preGo = go end)
        lm:PreloadAsset('', 'UI/none', function(go) preNone = tostring(go) end)
    ";

    [Fact]
    public void DownloadsRunInBatchesReportingEachNodeAndTheWholeList()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            // An empty prefab at Resources/UI/x lets loads of 'UI/x' with an empty bundle name
            // return an object named x; the load naming 'bundle' and the preload of 'UI/none' both
            // give nil.
            game.Write("Resources/UI/x.prefab", "");
            game.Start();
            game.Frames(2);
            object[] got = game.Lua("return asyncGo, noGo, preGo");
            Assert.Equal(new[] { "x", null, "x" }, got.Select(o => o == null ? null : ((GameObject)o).name));
            Assert.Equal("nil", game.Get("preNone"));

            List<AssetNode> list = new List<AssetNode>();
            for (int i = 0; i < 5; i++)
            {
                // File i holds 100 + i bytes, so f0 to f4 total 100 + 101 + 102 + 103 + 104 = 510,
                // the totals checked on the BatLoader.
                byte[] data = server.Put("f" + i, new byte[100 + i]);
                list.Add(VersionManager.getAssetNode(server.Url + "f" + i, "f" + i, "md5&" + data.Length));
            }
            // Five nodes run in batches of two; the per-node callback marks the last node with
            // '!', and the fifth entry must be f4!.
            game.LuaCall("many", list);
            game.LuaCall("one", server.Url + "f4");
            Assert.True(game.RunUntil(() => game.Get("batchDone and single") != null));

            string[] order = ((string)game.Get("table.concat(order, ' ')")).Split(' ');
            Assert.Equal("f4!", order[4]);
            // The single load of f4 reports 104 both as bytesTotal and as the length of its bytes.
            Assert.Equal(new object[] { "param", true, 104.0, 104.0 }, game.Lua("return batchDone, single[1], single[2], single[3]"));
            BatLoader bl = (BatLoader)game.Get("bl");
            Assert.Equal(new[] { 510L, 510L }, new[] { bl.bytesTotal, bl.bytesDownloaded });
            Assert.Equal(1f, bl.Progress);

            // A node with a null name still gets f0's 100 zero bytes back through LoadWWWOrCaches.
            AssetNode cached = VersionManager.getAssetNode(server.Url + "f0", null, "3");
            game.LuaCall("cached", new List<AssetNode> { cached });
            Assert.True(game.RunUntil(() => game.Get("cacheDone") != null));
            Assert.True(cached.isSucceed);
            Assert.Equal(new byte[100], cached.getBytes());
        }
    }
}
