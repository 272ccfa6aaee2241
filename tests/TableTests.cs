using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
    public TableTests() : base(12, Dead) { }

    private static string Label(string name) => PlayerLoop.Objects.First(o => o.name == name).GetComponent<UnityEngine.UI.Text>().text;

    [Fact]
    public void ChoosingARoomListsItsTablesAndTakingOneSetsTheTable()
    {
        SignIn();
        Server.Tables.First(t => t.Room == "50c x5" && t.Meja == "2").User = "SITI";
        Run("open AllTable.tablePilihan", "click AllTable.PilihRoom 50c x5", "wait 0.1");
        Assert.True(Open("AllTable.tableDetail"));
        Assert.False(Open("AllTable.tablePilihan"));
        Assert.Equal(("2", "SITI", "400"), (Label("TableDetail[1].meja"), Label("TableDetail[1].username"), Label("TableDetail[1].royalflush")));
        Assert.Equal("50c x5", DataGlobal.instance.RoomTableSelected);

        Run("click TableDetail[1].SelectMeja", "wait 0.1");
        Assert.Equal("MEJA 2 SEDANG DIPAKAI\nSILAHKAN PILIH MEJA LAIN", Text("PeringatanPlay.textTMP"));
        Run("click TableDetail[0].SelectMeja", "wait 0.1");
        Assert.Equal(("5", "50", "50c x5", "001", "x5"), (Menu.lbKali, Menu.bPlay, Text("MenuPanel.Room"), Text("MenuPanel.Meja"), Text("MenuPanel.BetRoom")));
        Assert.Equal(("400", "200", "100", "50"), (Text("MenuPanel.NilaiBonusRoyalFlush"), Text("MenuPanel.NilaiBonus5ofAKing"), Text("MenuPanel.NilaiBonusStraightFlush"), Text("MenuPanel.NilaiBonus4ofAKing")));
        Assert.False(AllTable.instance.gameObject.activeSelf);
        Assert.Equal("BUDI", Server.Tables.First(t => t.Room == "50c x5" && t.Meja == "1").User);
    }

    [Fact]
    public void AZeroDepositAndACreditLeftOnATableAreRefused()
    {
        SignIn(deposit: 0);
        Run("open AllTable.tablePilihan", "click AllTable.PilihRoom 10c", "wait 0.1", "click TableDetail[0].SelectMeja", "wait 0.1");
        Assert.Equal("DEPOSIT TIDAK CUKUP\nSILAHKAN ISI DEPOSIT TERLEBIH DAHULU", Text("PeringatanPlay.textTMP"));
        Menu.Deposit.text = "5 0 0";
        Menu.AngkaCredit.text = "30";
        Run("click TableDetail[0].SelectMeja", "wait 0.1");
        Assert.Equal("TIDAK BISA MASUK MEJA\nSILAHKAN 0 KREDIT TERLEBIH DAHULU", Text("PeringatanPlay.textTMP"));
        Assert.Equal("", Server.Tables.First(t => t.Room == "10c" && t.Meja == "1").User);
    }

    [Fact]
    public void APlayerHoldsOneTableWhoseHistoryListsItsRoundsNewestFirst()
    {
        Server.Deals.Add("h2s4c9dKs6h8c3 X 25 1 4");
        SignIn();
        Run("open AllTable.tablePilihan", "click AllTable.PilihRoom 10c", "wait 0.1", "click TableDetail[1].SelectMeja", "wait 0.1");
        TakeTable();
        Run("click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5", "click MenuPanel.bet", "wait 2", "click MenuPanel.deal", "wait 5");
        Run("open AllTable.tablePilihan", "click AllTable.PilihRoom 10c", "wait 0.1");
        Assert.Equal("2 PERMAINAN, TERAKHIR X 0c", Label("TableDetail[0].history"));
        Assert.Equal("", Label("TableDetail[1].username"));
        Run("click TableDetail[1].SelectHistory", "wait 0.1");
        Assert.False(Open("HistoryDetail.window"));
        Run("click TableDetail[0].SelectHistory", "wait 0.1");
        Assert.True(Open("HistoryDetail.window"));
        Assert.True(PlayerLoop.Objects.First(o => o.name == "TableHistory[1]").activeSelf);
        Assert.False(PlayerLoop.Objects.First(o => o.name == "TableHistory[2]").activeSelf);
        Run("click TableHistory[1].ButtonClickedFunction");
        Assert.Equal("KARTU : h2s4c9dKs6h8c3\nHASIL : X\nCOIN : 0 (BET 10)", Text("HistoryDetail.detail"));
        Assert.Equal(Color.yellow, PlayerLoop.Objects.First(o => o.name == "TableHistory[1].text").GetComponent<TextMeshProUGUI>().color);
        Assert.Equal(Color.white, PlayerLoop.Objects.First(o => o.name == "TableHistory[0].text").GetComponent<TextMeshProUGUI>().color);
    }
}
