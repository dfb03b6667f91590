/*
 * Checks that starting the host runs the Lua entry, that Timer.invoke fires a repeating callback
 * the set number of times, and that disposing the host clears the managers. GameManager.clearLogin
 * writes a marker to the static GameDefine.G_, which the test sets back to empty afterwards.
 */
using veltelix;
using Xunit;

public class StartTest
{
    [Fact]
    public void StartRunsTheLuaEntryAndStepsTimersAndQuitClearsTheManagers()
    {
        using (GameHost game = new GameHost(@"
            GameManager = {}
            function GameManager.clearLogin() veltelix.GameDefine.G_ = 'cleared' end
            fired = 0
            veltelix.Timer.invoke(function() fired = fired + 1 end, 0.1, 2)
        "))
        {
            Assert.Equal(0.0, game.Get("fired"));
            Assert.True(game.RunUntil(() => (double)game.Get("fired") == 2.0));
            // Thirty more frames must not raise fired past 2, and G_ stays empty until quit.
            game.Frames(30);
            Assert.Equal(new object[] { 2.0, "" }, game.Lua("return fired, veltelix.GameDefine.G_"));
        }
        // Quitting clears the managers: NetManager.Clear calls GameManager.clearLogin.
        Assert.Equal("cleared", GameDefine.G_);
        GameDefine.G_ = "";
    }
}
