/*
 * Checks the first screen of a new game: the garage shows 5000 coins, 0 tickets, level 1, speed
 * 150 and a sign-in button. Clicking an unknown name only prints a message, and the run continues.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunOpensTheGarageWithTheSignInAndGoesOnAfterATypo()
    {
        var play = new Play();
        var screen = play.Screen;
        Assert.Contains("CarsViewPanel: txtPlayerCoin \"5000\"", screen);
        Assert.Contains("CarsViewPanel: txtPlayerTickets \"0\"", screen);
        Assert.Contains("CarsViewPanel: txtLevel \"1\"", screen);
        Assert.Contains("CarsViewPanel: txtSpeed \"150\"", screen);
        Assert.Contains("CarsViewPanel: [btnSign0]", screen);
        Assert.DoesNotContain("MenuViewPanel", screen);
        Assert.Contains("No such object on screen: btnNope", play.Do("click btnNope"));
    }
}
