using System.Linq;
using UnityEngine;
using Xunit;

public class RestoreJackpotTests : GameTest
{
    public RestoreJackpotTests() : base(12, TwoPair, Dead) { }

    private static string Card(int slot) => PlayerLoop.Objects.First(o => o.name == $"MenuPanel.Kartu[{slot}]").GetComponent<SpriteRenderer>().sprite?.name;

    [Fact]
    public void ARoundLeftAfterItsSecondStakeComesBackAfterSigningInAgain()
    {
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.bet", "wait 2");
        PlayerLoop.Reset();
        SignIn();
        Assert.Equal(("1 0", "1 0", "80", "001", "10c"), (Text("MenuPanel.BetSatu"), Text("MenuPanel.BetDua"), Text("MenuPanel.AngkaCredit"), Text("MenuPanel.Meja"), Text("MenuPanel.Room")));
        Assert.Equal(("MenuPanel.spade[12]", "MenuPanel.tutup[0]", "MenuPanel.club[9]", "MenuPanel.spade[6]"), (Card(1), Card(2), Card(3), Card(5)));
        Assert.False(Open("MenuPanel.PesanPertamaCanvas"));
        Run("click MenuPanel.bet", "wait 1", "click MenuPanel.bet", "wait 5", "click MenuPanel.bet", "wait 3");
        Assert.Equal("100", Text("MenuPanel.AngkaCredit"));
        Assert.Equal(Dead, Menu.eData);
    }

    [Fact]
    public void AFourOfAKindJackpotDealPaysItsPrizeAndIsReported()
    {
        Server.Deals.Clear();
        Server.Deals.AddRange(new[] { Dead, TwoPair + ">J4K", Dead });
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5");
        Assert.Equal(TwoPair, Menu.eData);
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.bet", "wait 2", "click MenuPanel.bet", "wait 1", "click MenuPanel.bet", "wait 5");
        Assert.Contains("DataGlobal.Jp", Run("show"));
        Assert.True(Open("MenuPanel.CanvasBackgroundLogoJP"));
        Run("wait 100");
        Assert.Equal("JP4K", Field<string>(Menu, "eStatusJP"));
        Run("wait 200");
        Assert.Equal("2090", Text("MenuPanel.AngkaCredit"));
        Assert.Contains("JP4K", Server.Wins.Single());
        Assert.Equal(Dead, Menu.eData);
    }

    [Fact]
    public void AJackpotDealPairingCardsFiveAndSevenRecordsFiftySeven()
    {
        const string FiveSeven = "hAs4c9dKs6h8c6 0 X 25 1 1";
        Server.Deals.Clear();
        Server.Deals.AddRange(new[] { Dead, FiveSeven + ">J4K", Dead });
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5");
        Assert.Equal(FiveSeven, Menu.eData);
        Assert.Equal(("6", "57"), (Field<string>(Menu, "Colok1"), Field<string>(Menu, "TutupColok1")));
    }
}
