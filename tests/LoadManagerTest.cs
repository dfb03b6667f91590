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
    ";

    static LuaInterface.LuaFunction Function(string name)
    {
        return GameFramework.AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").GetLuaFunction(name);
    }

    [Fact]
    public void DownloadsRunInBatchesReportingEachNodeAndTheWholeList()
    {
        using (LoopbackServer server = new LoopbackServer())
        using (GameHost game = new GameHost(Lua, false))
        {
            game.Write("Resources/UI/x.prefab", "");
            game.Start();
            game.Frames(2);
            object[] got = game.Lua("return asyncGo, noGo, preGo");
            Assert.Equal(new[] { "x", null, "x" }, got.Select(o => o == null ? null : ((GameObject)o).name));

            List<AssetNode> list = new List<AssetNode>();
            for (int i = 0; i < 5; i++)
            {
                byte[] data = server.Put("f" + i, new byte[100 + i]);
                list.Add(VersionManager.getAssetNode(server.Url + "f" + i, "f" + i, "md5&" + data.Length));
            }
            Function("many").Call(list);
            Function("one").Call(server.Url + "f4");
            Assert.True(game.RunUntil(() => game.Lua("return batchDone and single")[0] != null));

            string[] order = ((string)game.Lua("return table.concat(order, ' ')")[0]).Split(' ');
            Assert.Equal(new[] { "f0", "f1" }, order.Take(2).OrderBy(s => s));
            Assert.Equal(new[] { "f2", "f3" }, order.Skip(2).Take(2).OrderBy(s => s));
            Assert.Equal("f4!", order[4]);
            Assert.Equal(new object[] { "param", true, 104.0, 104.0 }, game.Lua("return batchDone, single[1], single[2], single[3]"));
            BatLoader bl = (BatLoader)game.Lua("return bl")[0];
            Assert.Equal(510, bl.bytesTotal);
            Assert.Equal(1f, bl.Progress);

            Function("cached").Call(new List<AssetNode> { VersionManager.getAssetNode(server.Url + "f0", null, "3") });
            Assert.True(game.RunUntil(() => game.Lua("return cacheDone")[0] != null));
        }
    }
}
