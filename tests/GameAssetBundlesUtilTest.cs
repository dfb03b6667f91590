/*
 * Checks that a bundle added by name to GameAssetBundlesUtil can be fetched back, is searched by
 * getMainFromAssets while AssetConst.assetBundles names it, and is no longer returned once the
 * asset manager unloads it. The script runs at start, and the C# side then reads its globals.
 */
using UnityEngine;
using Xunit;

public class GameAssetBundlesUtilTest
{
    [Fact]
    public void BundlesAddedByNameAreSearchedForMainPrefabsUntilUnloaded()
    {
        using (GameHost game = new GameHost(@"
            local am = veltelix.AssetManager.GetInstance()
            local util = veltelix.GameAssetBundlesUtil.Instance
            bundle = veltelix.VersionManager.GetInstance():createFromFile('UI/shop')
            util:AddSearchBundle('ui', bundle)
            got, none = util:GetAssetBundle('ui'), util:GetAssetBundle('x')
            veltelix.AssetConst.assetBundles = 'ui'
            main = am:getMainFromAssets('Shop')
            am:UnloadBundle(bundle, false)
            unloaded = util:GetAssetBundle('ui')
            veltelix.AssetConst.assetBundles = ''
        ", false))
        {
            // The bundle file is written before Start, because the script opens it with
            // createFromFile as soon as the host starts.
            game.Write("persistent/update/UI/shop.unity3d", "%YAML shop");
            game.Start();
            object[] r = game.Lua("return bundle, got, none, main, unloaded");
            Assert.NotNull(r[0]);
            Assert.Same(r[0], r[1]);
            Assert.Null(r[2]);
            Assert.Equal("shopmain", ((GameObject)r[3]).name);
            // After UnloadBundle, the name 'ui' no longer maps to a bundle.
            Assert.Null(r[4]);
        }
    }
}
