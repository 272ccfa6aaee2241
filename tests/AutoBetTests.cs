using Xunit;

public class AutoBetTests : GameTest
{
    private const string SellAtOnce = "hAs4c9dKs6h8c2 X 25 1 1";

    public AutoBetTests() : base(12, SellAtOnce) { }

    private void StartAutoBet(string mode)
    {
        Run("open MenuPanel.CanvasAutoBet");
        if (mode == "F") Run("toggle MenuAutoBet.ToggleAutoBet[0] off", "toggle MenuAutoBet.ToggleAutoBet[1] on");
        Run("close MenuPanel.CanvasAutoBet", "click MenuPanel.TimerAutoBet");
    }

    [Fact]
    public void SmartAutoBetPlaysRoundsByItselfCountsDownAndStopsAtZero()
    {
        SignIn();
        TakeTable(coins: 4);
        StartAutoBet("S");
        Run("wait 7");
        Assert.Equal("29", Text("MenuPanel.TextAutoBetOn"));
        Assert.Equal("360", Text("MenuPanel.AngkaCredit"));
        Run("wait 200");
        Assert.Equal("N", Menu.TipeAutoBet);
        Assert.Equal("70", Text("MenuPanel.AngkaCredit"));
        Run("wait 10");
        Assert.Equal("70", Text("MenuPanel.AngkaCredit"));
        Assert.True(Menu.TombolBet.interactable);
    }

    [Fact]
    public void LosingFocusStopsAutoBet()
    {
        SignIn();
        TakeTable();
        StartAutoBet("S");
        Run("wait 1", "focus off", "wait 20");
        Assert.Equal(("N", "0"), (Menu.TipeAutoBet, Menu.JmlPutaran));
        Assert.Equal("90", Text("MenuPanel.AngkaCredit"));
    }

    [Fact]
    public void FullAutoBetNeverReleases()
    {
        SignIn();
        TakeTable();
        StartAutoBet("F");
        Run("wait 12");
        Assert.Equal("20", Text("MenuPanel.AngkaCredit"));
        Assert.Equal("28", Text("MenuPanel.TextAutoBetOn"));
    }

    [Fact]
    public void FullAutoBetReleasesOnceTheCreditIsSpent()
    {
        Server.Deals.Add("h2s4c9dKs6h8c3 X 25 1 4");
        SignIn(deposit: 105);
        TakeTable(coins: 2);
        StartAutoBet("F");
        Run("wait 25");
        Assert.Equal("0", Text("MenuPanel.AngkaCredit"));
        Assert.DoesNotContain(new[] { "BetSatu", "BetDua", "BetTiga", "BetEmpat" }, bet => Text("MenuPanel." + bet).Contains('-'));
    }
}
