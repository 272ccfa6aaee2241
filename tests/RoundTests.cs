extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    public RoundTests() : base(12, TwoPair, Dead, Dead) { }


    private static string Card(int slot) => PlayerLoop.Objects.First(o => o.name == $"MenuPanel.Kartu[{slot}]").GetComponent<SpriteRenderer>().sprite?.name;

    [Fact]
    public void AFourStageRoundOnTwoPairPaysThePrizeAndDealsTheNext()
    {
        SignIn();
        TakeTable();
        Assert.Equal("100", Text("MenuPanel.AngkaCredit"));
        Assert.Equal("9 9 9 0 0", Text("MenuPanel.Deposit"));
        Run("click MenuPanel.bet", "wait 2");
        Assert.Equal(("MenuPanel.spade[12]", "MenuPanel.tutup[0]", "MenuPanel.club[9]"), (Card(1), Card(2), Card(3)));
        Run("click MenuPanel.bet", "wait 2");
        Assert.Equal("MenuPanel.spade[6]", Card(5));
        Run("click MenuPanel.bet", "wait 1", "click MenuPanel.bet", "wait 2");
        Assert.Equal(("MenuPanel.club[2]", "MenuPanel.heart[12]", "MenuPanel.diamond[9]"), (Card(7), Card(2), Card(4)));
        Assert.Equal("60", Text("MenuPanel.AngkaCredit"));
        Assert.Equal("40", Text("MenuPanel.NilaiPair2"));
        Run("wait 1.5");
        Assert.True(Menu.TombolBet.interactable);
        Run("click MenuPanel.bet", "wait 3");
        Assert.Equal("100", Text("MenuPanel.AngkaCredit"));
        Assert.Equal(Dead, Menu.eData);
        Assert.Equal("0", Text("MenuPanel.BetSatu"));
        Assert.Null(Card(1));
        Assert.Equal("2P 40c", Server.Tables.First(t => t.User == "BUDI").History[0][0]);
    }

    [Fact]
    public void ARoundReleasedAfterTheFirstStakeOnADeadHandReportsAndDealsTheNext()
    {
        Server.Deals.Reverse();
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 2.5");
        Assert.Contains("MusicManager.KartuMati", Run("show"));
        Run("wait 1");
        Assert.Equal("90", Text("MenuPanel.AngkaCredit"));
        Assert.Equal(Dead, Menu.eData);
        Assert.Single(Server.Tables.First(t => t.User == "BUDI").History);
    }

    [Fact]
    public void AServerAwayForAWhileDelaysTheScreenAndTheRoundButStallsNeither()
    {
        Server.Deals.Reverse();
        AddUser("BUDI", 100000);
        Start();
        Run("wait 1", "type LoginScript.username BUDI", "type LoginScript.password rahasia", "click LoginScript.Login", "wait 1");
        Server.Stop();
        Run("wait 1");
        Assert.Equal("GameplayScreen", PlayerLoop.SceneName);
        RestartServer();
        Run("wait 8");
        Assert.True(Open("MenuPanel.PesanPertamaCanvas"));
        Assert.Equal("SELAMAT DATANG, SELAMAT BERMAIN", Text("MenuPanel.TextBerjalan"));

        TakeTable();
        Run("click MenuPanel.bet", "wait 2");
        Server.Stop();
        Run("click MenuPanel.deal", "wait 5");
        RestartServer();
        Run("wait 4");
        Assert.Equal("90", Text("MenuPanel.AngkaCredit"));
        Assert.Single(Server.Tables.First(t => t.User == "BUDI").History);
        Assert.True(Menu.TombolBet.interactable);
    }

    [Fact]
    public void CoinInAndOutInAFiveTimesRoom()
    {
        SignIn(deposit: 1200);
        TakeTable("50c x5", coins: 3);
        Assert.Equal(("200", "2 0 0"), (Text("MenuPanel.AngkaCredit"), Text("MenuPanel.Deposit")));
        Run("click MenuPanel.coinOut", "wait 0.1");
        Assert.Equal(("0", "1 2 0 0"), (Text("MenuPanel.AngkaCredit"), Text("MenuPanel.Deposit")));
        Assert.Equal(1200, Server.Users["BUDI"].Deposit);
    }

    [Fact]
    public void UbahColokCyclesFromKToAAndPostsIt()
    {
        SignIn();
        Server.Tables.First(t => t.Room == "10c" && t.Meja == "1").Colok = "K";
        TakeTable();
        Run("click MenuPanel.UbahColok", "wait 0.1");
        Assert.Equal("A", Text("MenuPanel.AngkaFull"));
        Assert.Equal("A", Server.Tables.First(t => t.User == "BUDI").Colok);
        Run("click MenuPanel.UbahColok", "wait 0.1");
        Assert.Equal("2", Text("MenuPanel.AngkaFull"));
    }

    [Fact]
    public void APairOfCardsFiveAndSevenIsRecordedAsFiftySeven()
    {
        var user = AddUser("BUDI", 1000);
        user.Round = new[] { "1", "A", "100", "0", "0", "0", "0", "400", "200", "100", "50", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0", "0",
            "1000", "10c", "hAs4c9dKs6h8c6 0 X 25 1 1", "0", "0", "10", "1", "00000000000000", "B" };
        SignIn();
        Assert.Equal(("6", "57"), (Field<string>(Menu, "Colok1"), Field<string>(Menu, "TutupColok1")));
    }
}
