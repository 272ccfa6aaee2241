using System.Linq;
using UnityEngine;
using Xunit;

public class StepTests : GameTest
{
    private const string Twins = "hAhAc9dKs6h8c2 0 X 25 1 1";
    private const string FullHouse = "sKhKc9d9dKh3c2 0 FH 67 1 1";

    public StepTests() : base(12, Dead) { }

    private static string Card(int slot) => PlayerLoop.Objects.First(o => o.name == $"MenuPanel.Kartu[{slot}]").GetComponent<SpriteRenderer>().sprite?.name;

    [Fact]
    public void ADealWithTwoIdenticalCardsIsReplacedBeforeItIsPlayed()
    {
        Server.Deals.AddRange(new[] { Twins, TwoPair });
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5");
        Assert.Equal(TwoPair, Menu.eData);
        Assert.Equal(TwoPair, Server.Tables.First(t => t.User == "BUDI").Data);
        Assert.Equal("0", Text("MenuPanel.BetSatu"));
    }

    [Fact]
    public void AColokChangeBeforeTheFirstStakeDealsNewCardsAndKeepsTheStake()
    {
        Server.Deals.AddRange(new[] { FullHouse, Dead, TwoPair });
        Server.Tables.First(t => t.Room == "10c" && t.Meja == "1").Colok = "Q";
        SignIn();
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5");
        Assert.Equal(FullHouse, Menu.eData);
        Run("click MenuPanel.UbahColok", "click MenuPanel.bet", "wait 2");
        Assert.Equal(TwoPair, Menu.eData);
        Assert.Equal(("MenuPanel.spade[12]", "MenuPanel.club[9]"), (Card(1), Card(3)));
        Assert.Equal("1 0", Text("MenuPanel.BetSatu"));
        Assert.Equal("TDK", Field<string>(Menu, "lbGantiColok"));
        Assert.Equal("K", Server.Tables.First(t => t.User == "BUDI").Colok);
    }
}
