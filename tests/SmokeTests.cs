using Xunit;

public class SmokeTests
{
    [Fact]
    public void LogoOpensTheMainMenu()
    {
        using (TestGame game = new TestGame())
        {
            game.ToMenu();
            Assert.Contains("button Play", game.Screen());
        }
    }
}
