/*
 * Checks that Lua scripts reach C# through the wraps, through constructors, properties, static
 * fields, methods and their argument errors. It also checks that C# calls Lua functions by name
 * through Util.CallMethod, and that Lua functions turned into delegates by LuaHelper and
 * DelegateFactory run when C# code, Timer or a UI event calls them. Each script stores its results
 * in globals, which the C# side reads after stepping frames where timing matters.
 */
using GameFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaBridgeTest
{
    /// <summary>
    /// Logger.level is restored after being set to 1, and levelBack confirms the restore. The three
    /// pcall lines capture error texts: a table passed to New, a string where WriteInt expects a
    /// number, and WriteInt called with a dot, which passes 7 without the buffer.
    /// </summary>
    const string Script = @"
        GameManager = {}
        local n = SimpleJSON.JSONData.New(5)
        local s = SimpleJSON.JSONData.New('five')
        numeric, text = n.AsInt, s.Value
        s.Value = 'six'
        changed = s.Value
        local buf = GameFramework.ByteBuffer.New()
        buf:WriteInt(7)
        readBack = GameFramework.ByteBuffer.New(buf:ToBytes()):ReadInt()
        local level = veltelix.Logger.level
        veltelix.Logger.level = 1
        levelSet = tostring(veltelix.Logger.level)
        veltelix.Logger.level = level
        levelBack = (veltelix.Logger.level == level)
        classType = tostring(pureMVC.Notification.GetClassType())
        local note = pureMVC.Notification.New('Hello', 'body')
        noteText = note:getName() .. ':' .. note:getBody()
        _, errNew = pcall(SimpleJSON.JSONData.New, {})
        _, errArg = pcall(function() buf:WriteInt('x') end)
        _, errDot = pcall(function() buf.WriteInt(7) end)

        function GameManager.same(a, b) return a == b, tostring(a) end
    ";

    [Fact]
    public void ScriptsReachCSharpThroughTheWraps()
    {
        using (GameHost game = new GameHost(Script))
        {
            object[] r = game.Lua("return numeric, text, changed, readBack, levelSet, levelBack, classType, noteText");
            // Lua numbers come back as double, so 5 and 7 compare as 5.0 and 7.0, and setting
            // level 1 reads back as "Error".
            Assert.Equal(new object[] { 5.0, "five", "six", 7.0, "Error", true, "pureMVC.Notification", "Hello:body" }, r);
            Assert.Equal("invalid arguments to method: SimpleJSON.JSONData.New", game.Get("errNew"));
            // With a colon call the buffer is argument 1, so the string 'x' is argument 2.
            Assert.EndsWith(": bad argument #2 (number expected, got string)", (string)game.Get("errArg"));
            // The dot call supplies only the 7, one argument where the method with its buffer
            // needs two.
            Assert.EndsWith(": no overload for method takes '1' arguments, expected 2", (string)game.Get("errDot"));

            // C# calls Lua by name; Unity's == reaches Lua through __eq: destroyed objects equal.
            LuaBehaviour a = new GameObject("a").AddComponent<LuaBehaviour>();
            LuaBehaviour b = new GameObject("b").AddComponent<LuaBehaviour>();
            // Two live, distinct objects compare false, and tostring gives the object's name
            // followed by its type.
            Assert.Equal(new object[] { false, "a (GameFramework.LuaBehaviour)" }, Util.CallMethod("GameManager", "same", a, b));
            Object.Destroy(a.gameObject);
            Object.Destroy(b.gameObject);
            // Unity destroys objects at the end of the frame, so one frame must pass before the
            // comparison.
            game.Frames(1);
            Assert.Equal(true, Util.CallMethod("GameManager", "same", a, b)[0]);
            // Calling a Lua function that does not exist returns null.
            Assert.Null(Util.CallMethod("GameManager", "missing"));
        }
    }

    [Fact]
    public void LuaFunctionsBecomeDelegates()
    {
        using (GameHost game = new GameHost(@"
            got = {}
            local helper = GameFramework.LuaHelper
            local function record(...) got[#got + 1] = select('#', ...) .. ':' .. tostring((...)) end
            veltelix.Timer.invoke(helper.Action(record), 0.1, 1)
            clicked = helper.VoidDelegate(record)
            helper.OnCallLuaFunc('A\0B', function(s) got[#got + 1] = #s end)
            helper.OnJsonCallFunc('{""a"":1}', record)
            managers = tostring(helper.GetNetManager()) .. ',' .. tostring(helper.GetSoundManager())
            timerType = tostring(helper.GetType('veltelix.Timer'))
        "))
        {
            // Frames pass before the click, so the 0.1-second timer entry comes before the click
            // entry.
            game.Frames(10);
            GameObject go = new GameObject("button");
            UIEventListener.Get(go).onClick = (UIEventListener.VoidDelegate)game.Get("clicked");
            go.SendMessage("OnClick");
            // OnCallLuaFunc and OnJsonCallFunc call back while the script runs, giving 3 (the
            // embedded zero byte counts) and one JSON argument. The timer Action calls with no
            // arguments, giving "0:nil", and the click passes the button.
            Assert.Equal(new object[] { 3.0, "1:{\"a\":1}", "0:nil", "1:button (UnityEngine.GameObject)" }, game.Lua("return table.unpack(got)"));
            Assert.Equal(new object[] { "GameManager (veltelix.NetManager),GameManager (veltelix.SoundManager)", "veltelix.Timer" }, game.Lua("return managers, timerType"));
        }
    }

    [Fact]
    public void DelegateFactoryMakesDelegatesOfLuaFunctions()
    {
        using (GameHost game = new GameHost(@"
            hits = {}
            local function tick() end
            local tickAction = DelegateFactory.Action(tick)
            sameAction = DelegateFactory.Action(tick) == tickAction
            local counter = {name = 'counter'}
            function counter:hit() hits[#hits + 1] = self.name end
            veltelix.Timer.invoke(DelegateFactory.Action(counter.hit, counter), 0.1, 1)
            isB = DelegateFactory.Predicate_string(function(s) return s == 'b' end)
            byLength = DelegateFactory.Comparison_string(function(a, b) return #a - #b end)
            DelegateFactory.Clear()
            clearedDiffers = DelegateFactory.Action(tick) ~= tickAction
        "))
        {
            // The same Lua function gives the same Action until Clear, after which a new delegate
            // is made.
            Assert.Equal(new object[] { true, true }, game.Lua("return sameAction, clearedDiffers"));
            game.Frames(20);
            // Passing counter as the second argument makes it self for counter.hit when the timer
            // fires.
            Assert.Equal("counter", game.Get("table.concat(hits)"));

            System.Predicate<string> isB = (System.Predicate<string>)game.Get("isB");
            Assert.True(isB("b"));
            Assert.False(isB("a"));
            System.Collections.Generic.List<string> words = new System.Collections.Generic.List<string> { "ccc", "a", "bb" };
            // The comparison returns #a - #b, so sorting orders the words by length.
            words.Sort((System.Comparison<string>)game.Get("byLength"));
            Assert.Equal(new[] { "a", "bb", "ccc" }, words);
        }
    }

    [Fact]
    public void CancelInvokeStopsALuaFunctionThatInvokeScheduled()
    {
        using (GameHost game = new GameHost(@"
            fired = 0
            function tick() fired = fired + 1 end
            veltelix.Timer.invoke(tick, 0.05, 0)
        "))
        {
            game.Frames(10);
            object before = game.Get("fired");
            // The 0.05-second repeating invoke must have fired at least once before it is
            // cancelled.
            Assert.NotEqual(0.0, before);
            game.Lua("veltelix.Timer.cancelInvoke(tick)");
            game.Frames(10);
            // After cancelInvoke with the same function, the count stays frozen.
            Assert.Equal(before, game.Get("fired"));
        }
    }
}
