/*
 * Checks LuaCallManager from Lua: invokeCall runs a function after a delay unless the returned
 * handle is passed to cancelInvokeCall, and wwwCall fetches a URL and calls back with the owner
 * table as self plus the text. The frame counts bracket the 0.5-second delay: no call after 25
 * frames, and only the kept call 10 frames later.
 */
using GameFramework;
using Xunit;

public class LuaCallManagerTest
{
    const string Script = @"
        GameManager = {}
        fired = {}
        function GameManager.run(calls, url)
            calls:invokeCall(function() fired[#fired + 1] = 'kept' end, 0.5)
            local co = calls:invokeCall(function() fired[#fired + 1] = 'cancelled' end, 0.5)
            calls:cancelInvokeCall(co)
            local owner = {}
            calls:wwwCall(owner, url, function(self, text) got = tostring(self == owner) .. ':' .. text end)
        end
    ";

    [Fact]
    public void DelayedCallsAndFetchesReachLua()
    {
        using (GameHost game = new GameHost(Script))
        {
            string path = game.Write("notice.txt", "hello");
            Util.CallMethod("GameManager", "run", LuaHelper.GetLuaCallManager(), "file://" + path);
            game.Frames(25);
            Assert.Equal(0.0, game.Get("#fired"));
            game.Frames(10);
            Assert.Equal(new object[] { 1.0, "kept" }, game.Lua("return #fired, fired[1]"));
            Assert.True(game.RunUntil(() => game.Get("got") != null));
            // "true" shows that the owner arrived as self, and "hello" is the file's text.
            Assert.Equal("true:hello", game.Get("got"));
        }
    }
}
