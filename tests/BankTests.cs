using UnityEngine.UI;
using Xunit;

public class BankTests : GameTest
{
    private string Popup() => Text("PeringatanPlay.textTMP");

    [Fact]
    public void AccountInfoAndAConfirmedDeposit()
    {
        SignIn(deposit: 0);
        Run("click BankScript.InformasiRekening", "click BankScript.KonfirmasiDeposit", "wait 0.1");
        Assert.Equal("BCA 1234567890 A/N OPERATOR", Text("BankScript.InfoRekening"));
        Assert.Equal("BCA / 400", Text("BankScript.BankNomerRekeningKonfirmasiDeposit"));
        Assert.Equal("PEMILIK BUDI", Text("BankScript.NamaRekeningKonfirmasiDeposit"));

        Run("open BankScript.CanvasBank", "type BankScript.NilaiRupiahKonfirmasiDeposit 5x", "click BankScript.KirimKonfirmasiDeposit");
        Assert.Equal("DEPOSIT HARUS ANGKA", Popup());
        Run("clear BankScript.NilaiRupiahKonfirmasiDeposit", "type BankScript.NilaiRupiahKonfirmasiDeposit 5000", "click BankScript.KirimKonfirmasiDeposit", "wait 0.1");
        Assert.Equal("KONFIRMASI DEPOSIT BERHASIL", Popup());
        Assert.False(Open("BankScript.CanvasBank"));
        Assert.Equal(5000, Server.Users["BUDI"].Deposit);
    }

    [Fact]
    public void TheBankFormsAndTheChatLetTheLoaderGoWhenTheServerIsAway()
    {
        SignIn(deposit: 10000);
        Server.Stop();
        foreach (string form in new[] { "InformasiRekening", "KonfirmasiDeposit", "PenarikanDeposit", "PenerimaDeposit" })
        {
            Run("click BankScript." + form, "wait 0.1");
            Assert.False(Open("BankScript.loading"), form);
        }
        Run("open MenuPanel.ChatCanvas", "click ChatPlayScript.PesanChat", "wait 0.1");
        Assert.False(Open("ChatPlayScript.loading"));
        Assert.Equal("", Text("MenuPanel.Chatting"));
    }

    [Fact]
    public void AWithdrawalLowersTheDepositOnTheServerAndTheLabel()
    {
        SignIn(deposit: 10000);
        Run("click BankScript.PenarikanDeposit", "wait 0.1", "type BankScript.PenarikanSaldoDeposit 3000",
            "type BankScript.PasswordPenarikanDeposit salah1", "click BankScript.KirimPenarikanDeposit", "wait 0.1");
        Assert.Equal("PASSWORD SALAH", Popup());
        Run("clear BankScript.PasswordPenarikanDeposit", "type BankScript.PasswordPenarikanDeposit rahasia", "click BankScript.KirimPenarikanDeposit", "wait 0.1");
        Assert.Equal("NEW DEPOSIT BALANCE : <color=green><size=16>7 0 0 0</size></color>", Popup());
        Assert.Equal("7 0 0 0", Text("MenuPanel.Deposit"));
        Assert.Equal(7000, Server.Users["BUDI"].Deposit);
    }

    [Theory]
    [InlineData("", "rahasia", "NILAI WITHDRAW BELUM DIISI")]
    [InlineData("1a", "rahasia", "WITHDRAW HARUS ANGKA")]
    [InlineData("11000", "rahasia", "WITHDRAW GAGAL!\nNILAI MELEBIHI DEPOSIT BALANCE")]
    [InlineData("0", "rahasia", "WITHDRAW HARUS KELIPATAN 1,000c")]
    [InlineData("1500", "rahasia", "WITHDRAW HARUS KELIPATAN 1,000c")]
    [InlineData("1000", "", "PASSWORD BELUM DIISI")]
    public void WithdrawalAmountChecks(string amount, string password, string message)
    {
        SignIn(deposit: 10000);
        Run("click BankScript.PenarikanDeposit", "wait 0.1", "type BankScript.PenarikanSaldoDeposit " + amount,
            "type BankScript.PasswordPenarikanDeposit " + password, "click BankScript.KirimPenarikanDeposit", "wait 0.1");
        Assert.Equal(message, Popup());
        Assert.Equal(10000, Server.Users["BUDI"].Deposit);
    }

    [Fact]
    public void ATransferMovesDepositToTheChosenUser()
    {
        SignIn(deposit: 10000);
        Run("click BankScript.PenerimaDeposit", "wait 0.1");
        Assert.Equal("PILIH USER", Field<Dropdown>(Script<BankScript>(), "NamaPenerimaTransferDeposit").options[0].text);
        AddUser("SITI", 100);
        Run("click BankScript.PenerimaDeposit", "wait 0.1", "pick BankScript.NamaPenerimaTransferDeposit SITI",
            "type BankScript.TransferSaldoDeposit 1500", "type BankScript.PasswordTransferDeposit rahasia", "click BankScript.KirimTransferDeposit", "wait 0.1");
        Assert.Equal("NEW DEPOSIT BALANCE : <color=green><size=16>8 5 0 0</size></color>", Popup());
        Assert.Equal(1600, Server.Users["SITI"].Deposit);
        Assert.Equal(8500, Server.Users["BUDI"].Deposit);
    }

    [Theory]
    [InlineData("", "1000", "SILAHKAN PILIH USER TUJUAN")]
    [InlineData("SITI", "", "NILAI TRANSFER BELUM DIISI")]
    [InlineData("SITI", "20000", "TRANSFER GAGAL!\nNILAI MELEBIHI DEPOSIT BALANCE")]
    [InlineData("SITI", "700", "TRANSFER HARUS KELIPATAN 500c")]
    public void TransferAmountChecks(string to, string amount, string message)
    {
        AddUser("SITI", 100);
        SignIn(deposit: 10000);
        Run("click BankScript.PenerimaDeposit", "wait 0.1", "type BankScript.TransferSaldoDeposit " + amount,
            "type BankScript.PasswordTransferDeposit rahasia");
        if (to != "") Run("pick BankScript.NamaPenerimaTransferDeposit " + to);
        Run("click BankScript.KirimTransferDeposit", "wait 0.1");
        Assert.Equal(message, Popup());
        Assert.Equal(100, Server.Users["SITI"].Deposit);
    }
}
