using Xunit;

public class StartTest
{
    [Fact]
    public void StartRunsTheLuaEntryAndStepsTimersAndBoundClasses()
    {
        using (GameHost game = new GameHost(@"
            fired = 0
            veltelix.Timer.invoke(function() fired = fired + 1 end, 0.1, 2)
            local config = veltelix.ConfigObject.New()
            rows = config:ToString()
        "))
        {
            Assert.Equal(0.0, game.Lua("return fired")[0]);
            Assert.True(game.RunUntil(() => (double)game.Lua("return fired")[0] == 2.0));
            game.Frames(30);
            Assert.Equal(2.0, game.Lua("return fired")[0]);
        }
    }
}
