using LuaInterface;
using Spine.Unity;
using UnityEngine;
using veltelix;
using Xunit;

public class UiTest
{
    /// <summary>Runs a Lua function, given as source, with the objects of the scene.</summary>
    static object[] CallLua(GameHost game, string function, params object[] args)
    {
        return ((LuaFunction)game.Lua("return " + function)[0]).Call(args);
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static UIAtlas Atlas(params int[] widths)
    {
        UIAtlas atlas = Add<UIAtlas>("Atlas");
        for (int i = 0; i < widths.Length; i++)
            atlas.spriteList.Add(new UISpriteData { name = (i + 1).ToString(), width = widths[i], height = 30 });
        return atlas;
    }

    [Fact]
    public void AidImagesShowsTheTextWithTheAtlasSprites()
    {
        using (GameHost game = new GameHost(""))
        {
            AidImages images = Add<AidImages>("Number");
            images.uiAtlas = Atlas(20, 10);
            images.text = "1x2";
            game.Frames(1);
            Transform row = images.imagesGO.transform;
            Assert.Equal(row, images.transform.Find("Images"));
            Assert.Equal(2, row.childCount);
            UISprite one = row.GetChild(0).GetComponent<UISprite>(), two = row.GetChild(1).GetComponent<UISprite>();
            Assert.Equal("1", one.spriteName);
            Assert.Equal(new[] { 20, 10 }, new[] { one.width, two.width });
            Assert.Equal(new Vector3(-5, 0, 0), one.transform.localPosition);
            Assert.Equal(new Vector3(10, 0, 0), two.transform.localPosition);

            images.depth = 5;
            images.fontSize = 2;
            images.pivot = UIWidget.Pivot.Left;
            Assert.Equal(new[] { 5, 6 }, new[] { one.depth, two.depth });
            Assert.Equal(new Vector3(20, 0, 0), one.transform.localPosition);
            Assert.Equal(new Vector3(50, 0, 0), two.transform.localPosition);

            images.uiAtlas = Atlas(8);
            Assert.Equal(1, row.childCount);
            Assert.Equal(images.uiAtlas, row.GetChild(0).GetComponent<UISprite>().atlas);
            Assert.Equal(new Vector3(2, 2, 2), row.GetChild(0).localScale);
        }
    }

    [Fact]
    public void AidSortingLayerSortsRenderersPanelsAndWidgetsFromLua()
    {
        using (GameHost game = new GameHost(""))
        {
            UIPanel panel = Add<UIPanel>("Effects");
            panel.sortingOrder = 3;
            Renderer rend = Add<Renderer>("Glow", panel.gameObject);
            rend.sortingOrder = 7;
            Add<UISprite>("A", panel.gameObject);
            Add<UISprite>("B", panel.gameObject).depth = 9;
            object[] r = CallLua(game, @"function(fx, glow)
                AidSortingLayer.ResetSortingOrder(fx, 10)
                AidSortingLayer.SortingLayer(fx, 'UI')
                AidSortingLayer.SortUIWidgetDepth(fx, 4, false)
                return AidSortingLayer.GetSortingOrder(fx), AidSortingLayer.GetSortingOrder(glow),
                    AidSortingLayer.GetSortingLayerName(glow), AidSortingLayer.GetMaxWidgetDepth(fx),
                    AidSortingLayer.GetSortingLayerIndex('Default'), AidSortingLayer.GetSortingLayerIndex('UI'),
                    #AidSortingLayer.GetRenderers(fx)
            end", panel.gameObject, rend.gameObject);
            Assert.Equal(new object[] { 10.0, 14.0, "UI", 5.0, 0.0, -1.0, 2.0 }, r);
        }
    }

    [Fact]
    public void AidInputHandsEachTypedCharacterToLua()
    {
        using (GameHost game = new GameHost(""))
        {
            UIInput input = Add<UIInput>("Input");
            CallLua(game, @"function(input)
                typed = {}
                AidInput.New():AddCallbackValidate(input, function(text, i, c) typed[#typed + 1] = text .. '|' .. i .. '|' .. c end)
            end", input);
            Assert.Equal("  ", input.Validate("ab"));
            Assert.Equal("|0|97, |1|98", game.Lua("return table.concat(typed, ',')")[0]);
            Assert.Throws<LuaException>(() => CallLua(game, "function(input) AidInput.New():AddCallbackValidate(input, 5) end", input));
        }
    }

    [Fact]
    public void AidSpineCallsLuaWhenTheAnimationCompletes()
    {
        using (GameHost game = new GameHost(""))
        {
            Spine.SkeletonData data = new Spine.SkeletonData();
            data.Animations.Add(new Spine.Animation("run", 0.5f));
            data.Animations.Add(new Spine.Animation("idle", 1f));
            CallLua(game, @"function(go, asset)
                hero = Spine.Unity.SkeletonAnimation.AddToGameObject(go, asset)
                hero.AnimationName = 'run'
                done = {}
                AidSpine.New():AddCallbackComplete(hero, function(skel, state, track, loops)
                    done[#done + 1] = tostring(skel == hero and state == hero.state) .. track .. loops
                end)
                hero.state:AddAnimation(0, 'idle', true, 0)
            end", new GameObject("Hero"), new SkeletonDataAsset(data));
            game.Frames(20);
            Assert.Equal(new object[] { 0.0, "run" }, game.Lua("return #done, hero.state:ToString()"));
            game.Frames(20);
            Assert.Equal(new object[] { "true01", "idle" }, game.Lua("return table.concat(done), hero.AnimationName"));
        }
    }

    [Fact]
    public void DroppingAnItemOnAnotherInTheSpecialGridSwapsThem()
    {
        using (GameHost game = new GameHost(""))
        {
            UIExtGrid grid = Add<UIExtGrid>("SpecialGrid", Add<UIRoot>("UI Root").gameObject);
            grid.cellWidth = 100;
            UIExtDragDropItem[] items = new UIExtDragDropItem[3];
            for (int i = 0; i < 3; i++)
            {
                items[i] = Add<UIExtDragDropItem>("item" + i, grid.gameObject);
                items[i].gameObject.AddComponent<Collider2D>();
            }
            game.Frames(1);
            UICamera.currentTouchID = 1;
            Drag(game, items[0], items[2].GetComponent<Collider2D>());
            Drag(game, items[1], null);
            Assert.Equal(new float[] { 200, 100, 0 }, System.Array.ConvertAll(items, it => it.transform.localPosition.x));
        }
    }

    static void Drag(GameHost game, UIExtDragDropItem item, Collider2D over)
    {
        item.SendMessage("OnPress", true);
        item.SendMessage("OnDragStart");
        item.SendMessage("OnDrag", new Vector2(150, 0));
        if (over != null)
            item.SendMessage("OnTriggerEnter2D", over);
        item.SendMessage("OnDragEnd");
        game.Frames(1);
    }

    [Fact]
    public void UIExtWrapContentReusesChildrenAsTheListScrolls()
    {
        using (GameHost game = new GameHost(""))
        {
            UIPanel panel = Add<UIPanel>("List");
            panel.baseClipRegion = new Vector4(0, -150, 100, 300);
            UIExtWrapContent content = Add<UIExtWrapContent>("Content", panel.gameObject);
            new GameObject("item").transform.parent = content.transform;
            CallLua(game, @"function(content)
                shown = {}
                content.maxVerticalIndex = 9
                content.onInitializeItem = function(go, wrapIndex, x, y) shown[#shown + 1] = wrapIndex .. ':' .. y end
            end", content);
            game.Frames(1);
            Assert.Equal(4, content.transform.childCount);
            panel.clipOffset = new Vector2(0, -150);
            panel.clipOffset = new Vector2(0, -1000);
            Assert.Equal("0:0 1:1 2:2 3:3 0:4 0:8 1:9 2:6 3:7", game.Lua("return table.concat(shown, ' ')")[0]);
        }
    }
}
