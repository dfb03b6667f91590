/*
 * Checks AssetManager's modules. loadModule loads a module's main bundle with the dependencies
 * listed in moduleDepend.txt, finds its root object and starts its Lua controller. Modules
 * registered with AddModule are destroyed on close unless made permanent, which only hides them.
 * changeScene forgets modules without destroying them, while DestroyAllModule and Clear destroy
 * them. Start writes the bundles and the dependency file before starting the host, and Module
 * makes a BaseModule whose main asset is its own object.
 */
using System.Collections.Generic;
using UnityEngine;
using veltelix;
using Xunit;

public class ModuleTest
{
    const string Lua = @"
        BagControler = {}
        function BagControler.Start(go) started = go end
        am = veltelix.AssetManager.GetInstance()
        function load()
            am:loadModule('Bag', function(go, map, param)
                loads = (loads or 0) + 1
                root, bundles, main = go, map, map and am:getMainFromBundles(map, 'Bag')
            end, veltelix.ViewData.New())
        end
        function module(name)
            return UnityEngine.GameObject.Find(name):GetComponent(UnityEngine.MonoBehaviour.GetClassType())
        end
        function add()
            am:AddPermanentMoudle('Bag')
            am:AddModule('Bag', module('bag'))
            am:AddModule('Shop', module('shop'))
        end
    ";

    static GameHost Start()
    {
        GameHost game = new GameHost(Lua, false);
        game.Write("StreamingAssets/UI/bagmain.unity3d", "%YAML bag");
        game.Write("StreamingAssets/UI/bagatlas.unity3d", "atlas");
        game.Write("Resources/moduleDepend.txt", "Shop:UI/shopatlas\nBag:UI/bagatlas\n");
        game.Start();
        return game;
    }

    static BaseModule Module(string name)
    {
        BaseModule m = new GameObject(name).AddComponent<BaseModule>();
        m.mainAsset = m.gameObject;
        return m;
    }

    [Fact]
    public void ModulesLoadTheirBundlesAndPermanentOnesAreOnlyHidden()
    {
        using (GameHost game = Start())
        {
            // An object named bagmain already in the scene becomes the module's root, and a frame
            // later BagControler.Start receives it.
            GameObject scene = new GameObject("bagmain");
            game.Lua("load()");
            Assert.True(game.RunUntil(() => game.Get("loads") != null));
            var bundles = (IDictionary<string, AssetBundle>)game.Get("bundles");
            Assert.Equal(new[] { "bagatlas", "bagmain" }, new SortedSet<string>(bundles.Keys));
            Assert.Same(scene, game.Get("root"));
            Assert.Equal("bagmain", ((GameObject)game.Get("main")).name);
            game.Frames(1);
            Assert.Same(scene, game.Get("started"));
            // Loaded before: the same bundles at once, without a root.
            game.Lua("load()");
            // A second load calls back at once with the same bundle dictionary but a nil root.
            Assert.Equal(new object[] { 2.0, null, bundles }, game.Lua("return loads, root, bundles"));

            BaseModule bag = Module("bag"), shop = Module("shop");
            game.Lua("add()");
            // Bag is permanent, so DestroyModule only hides it and leaves it registered; Shop's
            // object is destroyed and unregistered.
            game.Lua("am:AddModule('Shop', nil) am:DestroyModule('Bag') am:DestroyModule('Shop')");
            game.Frames(1);
            Assert.False(bag.gameObject.activeSelf);
            Assert.True(shop == null);
            Assert.Equal(new object[] { bag, bag, null }, game.Lua("return am:getModule('Bag'), am:getOftenModule('Bag'), am:getModule('Shop')"));
            // Hiding a permanent module keeps its bundle loaded.
            Assert.True(bundles["bagmain"] != null);

            // The true flag destroys even the permanent Bag, unloads its bundle and unregisters
            // it.
            game.Lua("am:DestroyModule('Bag', true)");
            game.Frames(1);
            Assert.True(bag == null);
            Assert.True(bundles["bagmain"] == null);
            Assert.Null(game.Get("am:getModule('Bag')"));
            // Registered again, the new one is what a close hides.
            bag = Module("bag");
            game.Lua("am:AddModule('Bag', module('bag')) am:DestroyModule('Bag')");
            // Closing hides the new object, so the permanent mark for Bag still applies.
            Assert.False(bag.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ChangeSceneForgetsModulesWhileDestroyAllAndClearDestroyThem()
    {
        using (GameHost game = Start())
        {
            BaseModule bag = Module("bag"), shop = Module("shop");
            game.Lua("add()");
            game.Lua("am:changeScene()");
            game.Frames(1);
            // changeScene drops every registration, permanent ones included, while both objects
            // survive.
            Assert.True(bag != null && shop != null);
            Assert.Equal(new object[] { null, null }, game.Lua("return am:getModule('Bag'), am:getOftenModule('Bag')"));

            game.Lua("add()");
            game.Lua("am:DestroyAllModule()");
            game.Frames(1);
            // DestroyAllModule destroys both objects and also clears the permanent list.
            Assert.True(bag == null && shop == null);
            Assert.Null(game.Get("am:getOftenModule('Bag')"));

            GameObject kept = new GameObject("kept");
            game.Lua("load()");
            Assert.True(game.RunUntil(() => game.Get("loads") != null));
            var bundles = (IDictionary<string, AssetBundle>)game.Get("bundles");
            AssetManager.GetInstance().registerDontDestroyObject("kept", kept);
            game.Lua("am:Clear()");
            game.Frames(1);
            // Clear destroys even an object registered with registerDontDestroyObject, and empties
            // the loaded bundle map.
            Assert.True(kept == null && bundles.Count == 0);
        }
    }
}
