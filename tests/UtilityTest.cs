/*
 * Runs smoke tests over the engine helpers: text compression, time and number formatting, bit
 * flags, frame timers, the background worker, object pooling, logging levels, Lua-driven settings
 * and view data, and directory access rules. Tests that need Lua or frames build a GameHost, and
 * the using blocks dispose it before other code runs. Static settings changed by a test are
 * restored in a finally block so later tests see the defaults.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Timer = veltelix.Timer;
using veltelix;
using Xunit;

/// <summary>The helpers, timers, logging, settings and access control jobs.</summary>
public class UtilityTest
{
    [Fact]
    public void StringUtilDecompressesBZip2AndLzw()
    {
        Assert.Equal("h\u00e9 text", StringUtil.DeCompressTextBzip2(StringUtil.CompressedTextBzip2("h\u00e9 text")));
        // "abab" as written by Unix compress: the last code is the dictionary entry "ab".
        byte[] lzw = { 0x1f, 0x9d, 0x90, 0x61, 0xc4, 0x04, 0x04 };
        Assert.Equal("abab", StringUtil.DeCompressTextLZW(new MemoryStream(lzw)));
        // 90061 seconds is 25 h, 1 min and 1 s, so hours are not wrapped at 24.
        Assert.Equal("25:01:01", DateUtil.GetTime(90061));
        Assert.Equal(new[] { "1.15", "-1.15" }, new[] { StringUtil.ToFixed(1.15, 2), StringUtil.ToFixed(-1.15, 2) });
        // Sets the flag for 64 on a zero mask and reads the same flag back.
        Assert.True(BitUtil.getLogicStatus(BitUtil.setLogicStatus(0, 64, true), 64));
    }

    [Fact]
    public void TimerRepeatsUntilCancelledAndPoolsReuseClearedObjects()
    {
        using (GameHost game = new GameHost(""))
        {
            int n = 0;
            Action count = () => n++;
            // A repeat count of 0 keeps the action running until it is cancelled.
            Timer.invoke(count, 0.05f, 0);
            game.Frames(30);
            Assert.Equal(8, n);
            Timer.cancelInvoke(count);
            int before = n;
            // Registering the same action twice adds only one run, as the before + 1 check shows.
            Timer.invoke(count, 0.05f, 1);
            Timer.invoke(count, 0.05f, 1);
            game.Frames(30);
            Assert.Equal(before + 1, n);
            // 10 is raised to 15, while 18 and 3 are held at the max and min bounds.
            Assert.Equal(new[] { 15, GameDefine.netMaxFactor, GameDefine.netMinFactor },
                new[] { Timer.addFactor(10, true), Timer.addFactor(18, true), Timer.addFactor(3, false) });
        }

        int worker = 0;
        bool background = false;
        ManualResetEvent done = new ManualResetEvent(false);
        // An action that throws leaves the worker for the next; the worker lets the process exit.
        Threader.runFunc(() => { throw new InvalidOperationException("queued action failed"); });
        Threader.runFunc(() => { worker = Thread.CurrentThread.ManagedThreadId; background = Thread.CurrentThread.IsBackground; done.Set(); });
        // The five-second wait keeps a stuck worker from hanging the test.
        Assert.True(done.WaitOne(5000));
        Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, worker);
        Assert.True(background);

        // Clearing first keeps instances from earlier tests out of the pool.
        ObjectPool.Clear(typeof(ViewData));
        ViewData vd = new ViewData();
        vd.init("shop", openParam: 1);
        ObjectPool.ReturnInstance(vd);
        // The second return of the same object is not stored twice, so the second GetInstance must
        // build a new one.
        ObjectPool.ReturnInstance(vd);
        Assert.Same(vd, ObjectPool.GetInstance<ViewData>());
        // Returning to the pool clears the object's fields.
        Assert.Null(vd.openParam);
        Assert.NotSame(vd, ObjectPool.GetInstance<ViewData>());
    }

    [Fact]
    public void LoggerPrintsOnlyLevelsAtOrBelowItsLevel()
    {
        string log = GameHost.Capture(() =>
        {
            using (GameHost game = new GameHost(@"
                local L = veltelix.Logger
                L.level = 1
                L.Info('hidden-info') L.Debug('hidden-debug') L.Error('shown-error') L.Fatal('shown-fatal')
                veltelix.GameDefine.ShowLog = true
                L.initLog()
                L.log('shown-log') L.test('shown-test')
                L.setTimeGap('boot')
                L.timesShow()
            "))
            {
                // Level 1 reads back as Debug, yet the Info and Debug messages are still left out.
                Assert.Equal(Logger.LogLevel.Debug, game.Get("veltelix.Logger.level"));
            }
        });
        Assert.DoesNotContain("hidden", log);
        foreach (string shown in new[] { "shown-error", "shown-fatal", "shown-log", "shown-test", "boot:" })
            Assert.Contains(shown, log);
    }

    [Fact]
    public void SettingsAndViewDataFromLua()
    {
        using (GameHost game = new GameHost(@"
            veltelix.GameDefine.ServerPort = 9100.7
            GameFramework.Const.SocketPort = veltelix.GameDefine.ServerPort
            readOnly = pcall(function() GameFramework.Const.WebUrl = 'x' end)
            local v = veltelix.ViewData.New()
            v:init('shop', false, true, nil, true, false, 5)
            v.pushBack = true
            local c = v:copyTo(veltelix.ViewData.New())
            v:ClearCB()
            view = {c.name, c.hasScene, c.openParam, c.pushBack, v.openParam == nil, v.name}
        "))
        {
            try
            {
                // 9100.7 is stored as 9100, so the fractional part is dropped, and the Const copy
                // gets the same value.
                Assert.Equal(new object[] { 9100, 9100 }, new object[] { GameDefine.ServerPort, GameFramework.Const.SocketPort });
                // Assigning WebUrl fails inside pcall, so the constant is read-only from Lua.
                Assert.Equal(false, game.Get("readOnly"));
                // The copy keeps name, hasScene, openParam and pushBack, and Lua returns openParam
                // as 5.0. ClearCB on the source clears openParam but keeps its name.
                Assert.Equal(new object[] { "shop", false, 5.0, true, true, "shop" }, game.Lua("return table.unpack(view)"));
            }
            finally
            {
                GameDefine.ServerPort = GameFramework.Const.SocketPort = 9000;
            }
        }
    }

    [Fact]
    public void DirectorySecurityRulesAndSddlFromLua()
    {
        using (GameHost game = new GameHost(@"
            local d = System.Security.AccessControl.DirectorySecurity.New()
            d:SetSecurityDescriptorSddlForm('O:WDG:WDD:(A;;FA;;;WD)')
            function addRule(sid)
                local rule = d:AccessRuleFactory(sid, 1, false, 0, 0, 0)
                d:AddAccessRule(rule)
                local added = d:GetSecurityDescriptorSddlForm(2)
                d:RemoveAccessRuleSpecific(rule)
                return added, d:GetSecurityDescriptorSddlForm(15)
            end
        "))
        {
            // Access mask 1 for the built-in administrators SID appears as CC. Section flag 2
            // returns only the DACL and 15 returns all parts, which show the original descriptor
            // again once the rule is removed.
            Assert.Equal(new object[] { "D:(A;;FA;;;WD)(A;;CC;;;BA)", "O:WDG:WDD:(A;;FA;;;WD)" },
                game.LuaCall("addRule", new SecurityIdentifier("S-1-5-32-544")));
        }
    }
}
