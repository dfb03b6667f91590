/*
 * Checks where AssetManager and require get Lua source. Scripts written under Resources/lua are
 * the shipped ones, and an entry in VersionManager's luaUpdateMap overrides them for require
 * unless the entry is empty. The host is created with false and started only after the files
 * exist, so the entry script can load them.
 */
using veltelix;
using Xunit;

public class ScriptLoadingTest
{
    [Fact]
    public void ScriptsComeFromTheUpdateFirstThenResourcesForRequireAndModules()
    {
        using (GameHost game = new GameHost(@"
            util = require 'util'
            local am = veltelix.AssetManager.GetInstance()
            bag = am:loadLua('Bag/Bag')
            missing = am:loadLua('Nothing')
            mod = am:loadLuaModule('Bag')
            bytes = am:loadLuaBytes('util.lua')
            function all(list)
                local t = {}
                for i = 0, list.Count - 1 do t[#t + 1] = list:get_Item(i) end
                return table.concat(t, '|')
            end
        ", false))
        {
            game.Write("Resources/lua/util.lua", "return 'shipped'");
            game.Write("Resources/lua/Bag/Bag.lua", "requireLua \"Item\"\nrequireLua \"Gone\"");
            game.Write("Resources/lua/Bag/Item.lua", "item = 1");
            game.Start();

            Assert.Equal("shipped", game.Get("util"));
            Assert.StartsWith("requireLua \"Item\"", (string)game.Get("bag"));
            Assert.Null(game.Get("missing"));
            // loadLuaModule('Bag') returns two lists: the sources of Bag.lua and Item.lua, and the
            // names Bag and Bag_Item. The missing Gone adds to neither.
            Assert.Equal(new object[] { "requireLua \"Item\"\nrequireLua \"Gone\"|item = 1", "Bag|Bag_Item" }, game.Lua("return all(mod[1]), all(mod[2])"));
            // loadLuaBytes gives the 16 bytes of util.lua's text, and the first is the code of
            // 'r'.
            Assert.Equal(new object[] { 16.0, (double)'r' }, game.Lua("return #bytes, bytes[1]"));

            // A downloaded script replaces the shipped one for require; an empty one does not.
            VersionManager.GetInstance().luaUpdateMap["lua/util"] = "return 'updated'";
            Assert.Equal("updated", game.Lua("package.loaded.util = nil return require 'util'")[0]);
            VersionManager.GetInstance().luaUpdateMap["lua/util"] = "";
            Assert.Equal("shipped", game.Lua("package.loaded.util = nil return require 'util'")[0]);
        }
    }
}
