using System.Linq;
using UnityEngine;
using Xunit;

public class SessionTests : GameTest
{
    public SessionTests() : base(12, Dead) { }

    [Fact]
    public void AFreshPlayerSeesTheFirstMessage()
    {
        SignIn();
        Assert.True(Open("MenuPanel.PesanPertamaCanvas"));
        Assert.Equal("SELAMAT DATANG BUDI\nSELAMAT BERMAIN DAN SEMOGA BERUNTUNG", Text("MenuPanel.PesanPertamaText"));
        Assert.False(Menu.TombolBet.interactable);
    }

    [Fact]
    public void AnOperatorsReplyOpensTheChat()
    {
        SignIn();
        Assert.False(Open("MenuPanel.ChatCanvas"));
        Server.OperatorReply("BUDI", "bonus sudah masuk");
        Run("wait 3");
        Assert.True(Open("MenuPanel.ChatCanvas"));
        Run("wait 3");
        Assert.Equal("Operator : bonus sudah masuk\n", Text("MenuPanel.Chatting"));
    }

    [Fact]
    public void AConfirmedDepositRaisesTheDepositLabel()
    {
        SignIn(deposit: 1000);
        Run("click BankScript.KonfirmasiDeposit", "wait 0.1", "type BankScript.NilaiRupiahKonfirmasiDeposit 5000", "click BankScript.KirimKonfirmasiDeposit", "wait 3.1");
        Assert.Equal("6 0 0 0", Text("MenuPanel.Deposit"));
        Assert.True(Open("PesanBonusCoin.popUpObject"));
        Assert.Equal("DEPOSIT 5000 TELAH MASUK", Text("PesanBonusCoin.textTMP"));
        Run("wait 6");
        Assert.Equal("6 0 0 0", Text("MenuPanel.Deposit"));
    }

    [Fact]
    public void TwoHoursWithoutARoundPayTheCreditOutAndQuit()
    {
        SignIn(deposit: 1000);
        TakeTable(coins: 2);
        Assert.Equal(800, Server.Users["BUDI"].Deposit);
        Run("wait 7150");
        Assert.False(PlayerLoop.HasQuit);
        Run("wait 120");
        Assert.Equal("2 JAM TELAH BERLALU\nGAME DITUTUP OTOMATIS\nSILAHKAN LOGIN ULANG", Text("PeringatanPlay.textTMP"));
        Assert.Equal(1000, Server.Users["BUDI"].Deposit);
        Assert.Equal("", Server.Tables.First(t => t.Room == "10c" && t.Meja == "1").User);
        Assert.True(PlayerLoop.HasQuit);
        Assert.Empty(Server.PortOf);
    }

    [Fact]
    public void ASessionEndedOnTheServerQuitsTheGame()
    {
        SignIn();
        Run("wait 4");
        Assert.False(PlayerLoop.HasQuit);
        Server.PortOf.Clear();
        Run("wait 3.1");
        Assert.True(PlayerLoop.HasQuit);
    }
}
