using System.Collections.Generic;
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
        ", false))
        {
            game.Write("Resources/lua/util.lua", "return 'shipped'");
            game.Write("Resources/lua/Bag/Bag.lua", "requireLua \"Item\"\nrequireLua \"Gone\"");
            game.Write("Resources/lua/Bag/Item.lua", "item = 1");
            game.Start();

            Assert.Equal("shipped", game.Get("util"));
            Assert.StartsWith("requireLua \"Item\"", (string)game.Get("bag"));
            Assert.Null(game.Get("missing"));
            object[] mod = game.Lua("return mod[1], mod[2]");
            Assert.Equal(new[] { "requireLua \"Item\"\nrequireLua \"Gone\"", "item = 1" }, (List<string>)mod[0]);
            Assert.Equal(new[] { "Bag", "Bag_Item" }, (List<string>)mod[1]);
            Assert.Equal(new object[] { 16.0, (double)'r' }, game.Lua("return #bytes, bytes[1]"));

            // A downloaded script replaces the shipped one for require; an empty one does not.
            VersionManager.GetInstance().luaUpdateMap["lua/util"] = "return 'updated'";
            Assert.Equal("updated", game.Lua("package.loaded.util = nil return require 'util'")[0]);
            VersionManager.GetInstance().luaUpdateMap["lua/util"] = "";
            Assert.Equal("shipped", game.Lua("package.loaded.util = nil return require 'util'")[0]);
        }
    }
}
