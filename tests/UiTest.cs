/*
 * Tests the UI helper components from C# and Lua: number sprites, sorting layers, input
 * validation, Spine completion callbacks, drag and drop in a grid, a wrapping list, scale buttons
 * with particles and FPS, animation helpers and panel code generation. Add creates a named
 * GameObject, optionally parents it and attaches a component. Tests then drive the components
 * directly or pass them to a Lua function fetched and called by CallLua.
 */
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
        // game.Get evaluates the source, which must yield a function or the cast throws.
        return ((LuaFunction)game.Get(function)).Call(args);
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Sprites are named '1', '2' and so on in order, each with the given width and height 30.
    /// </summary>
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
            // Only sprites '1' and '2' exist, and the row holds two sprites. Widths 20 and 10 give
            // a 30-wide row centred on zero, with centres at -15+10=-5 and -15+20+5=10.
            game.Frames(1);
            Transform row = images.imagesGO.transform;
            Assert.Equal(row, images.transform.Find("Images"));
            Assert.Equal(2, row.childCount);
            UISprite one = row.GetChild(0).GetComponent<UISprite>(), two = row.GetChild(1).GetComponent<UISprite>();
            Assert.Equal("1", one.spriteName);
            Assert.Equal(new[] { 20, 10 }, new[] { one.width, two.width });
            Assert.Equal(new Vector3(-5, 0, 0), one.transform.localPosition);
            Assert.Equal(new Vector3(10, 0, 0), two.transform.localPosition);

            // Each setter applies at once: depths run from 5, and fontSize 2 with Left pivot and
            // padding moves the centres to 21 and 53.
            images.depth = 5;
            images.fontSize = 2;
            images.pivot = UIWidget.Pivot.Left;
            images.padding = new Vector2(1, 0);
            Assert.Equal(new[] { 5, 6 }, new[] { one.depth, two.depth });
            Assert.Equal(new Vector3(21, 0, 0), one.transform.localPosition);
            Assert.Equal(new Vector3(53, 0, 0), two.transform.localPosition);

            // A new atlas rebuilds the row; only sprite '1' exists now, so one sprite is left,
            // scaled by fontSize 2.
            images.uiAtlas = Atlas(8);
            Assert.Equal(1, row.childCount);
            Assert.Equal(images.uiAtlas, row.GetChild(0).GetComponent<UISprite>().atlas);
            Assert.Equal(new Vector3(2, 2, 2), row.GetChild(0).localScale);

            // Padding, size and depth set before Start are kept for the sprites made later.
            AidImages early = Add<AidImages>("Early");
            early.padding = new Vector2(2, 0);
            early.fontSize = 2;
            early.depth = 3;
            early.uiAtlas = Atlas(20, 10);
            early.text = "12";
            game.Frames(1);
            Transform first = early.imagesGO.transform.GetChild(0);
            Assert.Equal(new Vector3(-12, 0, 0), first.localPosition);
            Assert.Equal(3, first.GetComponent<UISprite>().depth);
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
            // ResetSortingOrder moves the panel from 3 to 10 and keeps the renderer's offset of 4
            // above it, giving 14. SortUIWidgetDepth renumbers from 4, so the highest widget depth
            // is 5. The index lookup must give 0 for Default and -1 for UI.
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
                AidInput.New():AddCallbackValidate(input, function(text, i, c) typed[#typed + 1] = text .. '|' .. i .. '|' .. c return c - 32 end)
            end", input);
            // Each character is passed with the text so far and its index, and the callback
            // returns the code minus 32. So 'ab' becomes 'AB', with records '' at 0 with 97, then
            // 'A' at 1 with 98.
            Assert.Equal("AB", input.Validate("ab"));
            Assert.Equal("|0|97,A|1|98", game.Get("table.concat(typed, ',')"));
            // A callback that is not a function must raise a LuaException.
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
            // 'run' lasts 0.5 s and 'idle' is queued after it. After 40 frames one completion is
            // reported, "true01" being tostring(true) then track 0 then loop count 1, and idle is
            // the current animation.
            CallLua(game, @"function(go, asset)
                hero = Spine.Unity.SkeletonAnimation.AddToGameObject(go, asset)
                hero.AnimationName = 'run'
                done = {}
                AidSpine.New():AddCallbackComplete(hero, function(skel, state, track, loops)
                    done[#done + 1] = tostring(skel == hero and state == hero.state) .. track .. loops
                end)
                hero.state:AddAnimation(0, 'idle', true, 0)
            end", new GameObject("Hero"), new SkeletonDataAsset(data));
            game.Frames(40);
            Assert.Equal(new object[] { "true01", "idle" }, game.Lua("return table.concat(done), hero.AnimationName"));
        }
    }

    [Fact]
    public void DroppingAnItemOnAnotherInTheSpecialGridSwapsThem()
    {
        using (GameHost game = new GameHost(""))
        {
            // Items are parented to a UIExtGrid named SpecialGrid, under a UIRoot, with 100-unit
            // cells.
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
            // Dropping item0 on item2 swaps them, and item1 dropped on nothing goes back to its
            // cell, giving x values 200, 100, 0.
            Drag(game, items[0], items[2].GetComponent<Collider2D>());
            Drag(game, items[1], null);
            Assert.Equal(new float[] { 200, 100, 0 }, System.Array.ConvertAll(items, it => it.transform.localPosition.x));

            // Under a drag root the item still finds its grid: a target it leaves is dropped.
            UIDragDropRoot.root = new GameObject("DragRoot").transform;
            try
            {
                // Under the drag root, dropping item2 on item1 swaps those two.
                Drag(game, items[2], items[1].GetComponent<Collider2D>());
                Assert.Equal(new float[] { 200, 0, 100 }, System.Array.ConvertAll(items, it => it.transform.localPosition.x));
                // This drag enters item0 and leaves it before it ends, so nothing moves.
                items[1].SendMessage("OnPress", true);
                items[1].SendMessage("OnDragStart");
                items[1].SendMessage("OnDrag", new Vector2(150, 0));
                items[1].SendMessage("OnTriggerEnter2D", items[0].GetComponent<Collider2D>());
                items[1].SendMessage("OnTriggerExit2D", items[0].GetComponent<Collider2D>());
                items[1].SendMessage("OnDragEnd");
                game.Frames(1);
                Assert.Equal(new float[] { 200, 0, 100 }, System.Array.ConvertAll(items, it => it.transform.localPosition.x));
            }
            finally
            {
                UIDragDropRoot.root = null;
            }
        }
    }

    /// <summary>
    /// Sends the press, drag start, drag and optional trigger-enter messages of a drag, ends it,
    /// and runs a frame so the grid places the items.
    /// </summary>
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
            // The clip region is centred at y -150 with width 100 and height 300.
            panel.baseClipRegion = new Vector4(0, -150, 100, 300);
            UIExtWrapContent content = Add<UIExtWrapContent>("Content", panel.gameObject);
            new GameObject("item").transform.parent = content.transform;
            // onInitializeItem reports each child's wrap index and its data row.
            CallLua(game, @"function(content)
                shown = {}
                content.maxVerticalIndex = 9
                content.onInitializeItem = function(go, wrapIndex, x, y) shown[#shown + 1] = wrapIndex .. ':' .. y end
            end", content);
            game.Frames(1);
            Assert.Equal(4, content.transform.childCount);
            panel.clipOffset = new Vector2(0, -150);
            panel.clipOffset = new Vector2(0, -1000);
            // Children 0 to 3 first take rows 0 to 3, and the first scroll moves child 0 to row 4.
            // The jump to -1000 puts all four on rows 6 to 9, none past maxVerticalIndex 9.
            Assert.Equal("0:0 1:1 2:2 3:3 0:4 0:8 1:9 2:6 3:7", game.Get("table.concat(shown, ' ')"));
        }
    }

    /// <summary>
    /// Target for ScaleButton's clickTarget and clickMethod: the private Hit method is reached by
    /// name and stores its argument.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public string got;

        void Hit(string param)
        {
            got = param;
        }
    }

    [Fact]
    public void ScaleButtonParticlesAndFpsWorkFromLua()
    {
        using (GameHost game = new GameHost(""))
        {
            ScaleButton button = Add<ScaleButton>("Button");
            GameObject icon = new GameObject("Icon");
            Receiver receiver = Add<Receiver>("Receiver");
            AidParticleScaler scaler = Add<AidParticleScaler>("Fx");
            ParticleSystem burst = Add<ParticleSystem>("Burst", scaler.gameObject);
            burst.startDelay = 0.5f;
            burst.duration = 1f;
            burst.startLifetime = 2f;
            burst.startSize = 3f;
            Add<ParticleSystem>("Smoke", scaler.gameObject).duration = 3f;
            ShowFPS fps = Add<ShowFPS>("FPS");
            object[] r = CallLua(game, @"function(btn, icon, receiver, fx, fxObject)
                clicks = 0
                btn.target = icon
                btn.scale = 2
                btn.callBack = function() clicks = clicks + 1 end
                btn.clickTarget = receiver
                btn.clickMethod = 'Hit'
                btn.clickParam = 'p1'
                fx.particleScale = 2
                return AidPlayDuration.GetParticleTime(fxObject)
            end", button, icon, receiver.gameObject, scaler, scaler.gameObject);
            // 3.5 equals the burst's start delay, duration and lifetime added together.
            Assert.Equal(3.5, r[0]);
            int clickedBack = 0;
            button.clickCallBack = new EventDelegate(() => clickedBack++);

            // Pressing scales the icon to btn.scale. Release and click restore it and fire
            // callBack, clickCallBack and Hit with 'p1', and isScale ends false.
            button.SendMessage("OnPress", true);
            Assert.Equal(new Vector3(2, 2, 2), icon.transform.localScale);
            button.SendMessage("OnPress", false);
            // The click sound exists before the click, so after 60 frames the click source holds
            // it.
            game.Write("Resources/Sounds/click.wav", GameHost.Wav(0.1f));
            button.SendMessage("OnClick");
            Assert.Equal(Vector3.one, icon.transform.localScale);
            Assert.Equal(new object[] { 1.0, false }, CallLua(game, "function(btn) return clicks, btn.isScale end", button));
            Assert.Equal(1, clickedBack);
            Assert.Equal("p1", receiver.got);

            game.Frames(60);
            Assert.Equal("click", GameObject.Find("_click_sound").GetComponent<AudioSource>().clip.name);
            // particleScale 2 doubles the burst's start size and the scaler's local scale.
            Assert.Equal(6f, burst.startSize);
            Assert.Equal(new Vector3(2, 2, 2), scaler.transform.localScale);
            Assert.Equal("60.00", CallLua(game, "function(fps) return fps:getAvgFps() end", fps)[0]);
        }
    }

    [Fact]
    public void AnimationUtilDrivesTheChildAnimationsAndCallBackObjectCallsByName()
    {
        using (GameHost game = new GameHost(""))
        {
            UIWidget widget = Add<UIWidget>("Effect");
            widget.drawCall = Add<UIDrawCall>("DrawCall");
            widget.drawCall.renderQueue = 3005;
            Animation[] anims = new Animation[2];
            for (int i = 0; i < 2; i++)
            {
                anims[i] = Add<Animation>("Part" + i, widget.gameObject);
                anims[i].AddClip(new AnimationClip(), "show");
                anims[i].AddClip(new AnimationClip(), "hide");
                anims[i].gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
            }
            AnimationUtil util = widget.gameObject.AddComponent<AnimationUtil>();
            util.play();
            util.wrapMode(WrapMode.Loop);
            // Moves one child's show clip forward, so reset with resetName 'show' can be checked
            // to rewind it to 0.
            anims[1]["show"].time = 0.4f;
            util.resetName = "show";
            util.reset();
            Assert.True(util.playing && anims[0].isPlaying && anims[1].IsPlaying("show"));
            // The child renderers' materials must end up with the widget's draw-call queue 3005.
            Assert.Equal(3005, anims[1].GetComponent<Renderer>().sharedMaterial.renderQueue);
            Assert.Equal(WrapMode.Loop, anims[0].wrapMode);
            Assert.Equal(0f, anims[1]["show"].time);
            util.stop();
            Assert.False(anims[0].isPlaying || anims[1].isPlaying);
            // After stop, playQueued must start hide on every child.
            util.playQueued("hide");
            Assert.True(anims[0].IsPlaying("hide") && anims[1].IsPlaying("hide"));

            ScaleButton button = Add<ScaleButton>("Button");
            // CallBackObject calls the named method on the target; Execute returns true, and
            // scaleButton sets isScale.
            Assert.True(new CallBackObject(button, "scaleButton").Execute());
            Assert.True(button.isScale);
        }
    }

    [Fact]
    public void PanelCreateHelperWritesThePanelClassAndRookieHelperThePath()
    {
        using (GameHost game = new GameHost(""))
        {
            // Builds Root/UI/MyPanel with title, bg, bg/icon, _hint and mask.
            GameObject ui = new GameObject("UI");
            ui.transform.parent = new GameObject("Root").transform;
            GameObject panel = new GameObject("MyPanel");
            panel.transform.parent = ui.transform;
            Add<UILabel>("title", panel);
            UISprite bg = Add<UISprite>("bg", panel);
            UITexture icon = Add<UITexture>("icon", bg.gameObject);
            Add<UILabel>("_hint", panel);
            Add<UISprite>("mask", panel);
            RookieHelper rookie = icon.gameObject.AddComponent<RookieHelper>();
            PanelCreateHelper helper = panel.AddComponent<PanelCreateHelper>();
            game.Frames(1);
            // RookieHelper's dir is the full hierarchy path of its object.
            Assert.Equal("Root/UI/MyPanel/bg/icon", rookie.dir);
            // The generated class declares title, bg and icon before isInit and finds icon and
            // mask by their paths from the panel. It clears icon's texture and leaves out the name
            // starting with an underscore.
            string code = helper.allCode;
            Assert.Contains("public class MyPanel : ComPanel", code);
            Assert.Contains("public UILabel title;\npublic UISprite bg;\npublic UITexture icon;\nbool isInit", code);
            Assert.Contains("icon = transform.FindChild(\"bg/icon\").GetComponent<UITexture>();", code);
            Assert.Contains("mask = transform.FindChild(\"mask\").GetComponent<UISprite>();", code);
            Assert.Contains("icon.mainTexture = null;\n\n}", code);
            Assert.DoesNotContain("_hint", code);
        }
    }
}
