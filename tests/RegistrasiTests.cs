using UnityEngine;
using Xunit;

public class RegistrasiTests : GameTest
{
    private string Register(string username, string password, string bank, string nama, string nomer, string hp, string email = "")
    {
        Start();
        Run("wait 1", "click LoginScript.ScreenPortraitRegistrasi", "wait 0.5",
            "type RegistrasiLoginScript.username " + username, "type RegistrasiLoginScript.password " + password,
            "pick RegistrasiLoginScript.bank " + bank);
        if (bank == "LAINNYA") Run("type RegistrasiLoginScript.namabank bank jago");
        Run("type RegistrasiLoginScript.namarekening " + nama, "type RegistrasiLoginScript.nomerrekening " + nomer,
            "type RegistrasiLoginScript.nomerhandphone " + hp, "type RegistrasiLoginScript.email " + email,
            "click RegistrasiLoginScript.CekRegistrasi", "wait 0.1");
        return Open("RegistrasiLoginScript.PesanRegistrasiBerhasilCanvas")
            ? Text("RegistrasiLoginScript.PesanRegistrasiBerhasilText")
            : Text("RegistrasiLoginScript.PesanPeringatanRegistrasi");
    }

    [Fact]
    public void ANewAccountIsRegisteredWithItsBankDetails()
    {
        Assert.Equal("REGISTRASI BERHASIL\nSILAHKAN LOGIN BEBERAPA SAAT LAGI", Register("budi.s", "rahasia", "LAINNYA", "budi santoso", "123456", "0812"));
        var user = Server.Users["BUDI.S"];
        Assert.Equal(("rahasia", "BANK JAGO", "BUDI SANTOSO", "123456", "0812", "Tidak ada"), (user.Password, user.Bank, user.NamaRekening, user.NomerRekening, user.Hp, user.Email));
        Assert.Equal("", Field<UnityEngine.UI.InputField>(Script<RegistrasiLoginScript>(), "username").text);
    }

    [Theory]
    [InlineData("", "rahasia", "BCA", "BUDI", "123", "08", "USERNAME BELUM DIISI")]
    [InlineData("ab", "rahasia", "BCA", "BUDI", "123", "08", "USERNAME YANG DIPERBOLEHKAN\n3 SAMPAI 15 HURUF / ANGKA\nDAN\nMAKSIMUM 1 SPASI")]
    [InlineData("abcdefghijklmnop", "rahasia", "BCA", "BUDI", "123", "08", "USERNAME YANG DIPERBOLEHKAN\n3 SAMPAI 15 HURUF / ANGKA\nDAN\nMAKSIMUM 1 SPASI")]
    [InlineData("budi", "", "BCA", "BUDI", "123", "08", "PASSWORD BELUM DIISI")]
    [InlineData("budi", "12345", "BCA", "BUDI", "123", "08", "PEMBUATAN PASSWORD\nMINIMAL 6 DIGIT DAN MAKSIMAL 8 DIGIT")]
    [InlineData("budi", "123456789", "BCA", "BUDI", "123", "08", "PEMBUATAN PASSWORD\nMINIMAL 6 DIGIT DAN MAKSIMAL 8 DIGIT")]
    [InlineData("budi", "rahasia", "BCA", "", "123", "08", "NAMA REKENING BELUM DIISI")]
    [InlineData("budi", "rahasia", "BCA", "BUDI", "", "08", "NOMER REKENING BELUM DIISI")]
    [InlineData("budi", "rahasia", "BCA", "BUDI", "12345678901", "08", "PENULIASAN NOMER REKENING\nBCA\nHANYA MENGGUNAKAN 10 DIGIT")]
    [InlineData("budi", "rahasia", "MANDIRI", "BUDI", "12345678901234", "08", "PENULIASAN NOMER REKENING\nMANDIRI\nHANYA MENGGUNAKAN 13 DIGIT")]
    [InlineData("budi", "rahasia", "LAINNYA", "BUDI", "1234567890123456789012", "08", "PENULIASAN NOMER REKENING\nLAINNYA\nHANYA MENGGUNAKAN 21 DIGIT")]
    [InlineData("budi", "rahasia", "BRI", "BUDI", "123456789012345", "", "NOMER HP BELUM DIISI")]
    public void RegistrationChecksRunInOrder(string username, string password, string bank, string nama, string nomer, string hp, string message)
    {
        Assert.Equal(message, Register(username, password, bank, nama, nomer, hp));
        Assert.Empty(Server.Users);
        Assert.Contains("MusicManagerLogin.PesanPeringatanLogin", Run("show"));
    }

    [Fact]
    public void TheServersRefusalsAreShown()
    {
        AddUser("BUDI", 0).NomerRekening = "999";
        Assert.Equal("USERNAME SUDAH ADA YANG MENGGUNAKAN\nSILAHKAN MEMILIH USERNAME LAIN", Register("budi", "rahasia", "BCA", "BUDI", "123", "08"));
        PlayerLoop.Reset();
        Assert.Equal("NOMER REKENING TIDAK BISA DIGUNAKAN\nSILAHKAN MEMILIH NOMER REKENING LAIN", Register("siti", "rahasia", "BCA", "SITI", "999", "08"));
        PlayerLoop.Reset();
        Server.Stop();
        Assert.Equal("REGISTRASI GAGAL", Register("siti", "rahasia", "BCA", "SITI", "123", "08"));
    }
}
