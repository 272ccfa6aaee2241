using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplaySideTests : GameTest
{
    [Fact]
    public void APasswordChangeNeedsTheOldPasswordAndTakesEffectOnTheServer()
    {
        SignIn();
        Run("type GantiPasswordScript.PasswordLama salah1", "type GantiPasswordScript.PasswordBaru baru123", "click GantiPasswordScript.GantiPassword", "wait 0.1");
        Assert.Equal("PASSWORD LAMA SALAH", Text("PeringatanPlay.textTMP"));
        Run("clear GantiPasswordScript.PasswordLama", "type GantiPasswordScript.PasswordLama rahasia", "click GantiPasswordScript.GantiPassword", "wait 0.1");
        Assert.Equal("CHANGE PASSWORD SUCCESS", Text("PeringatanPlay.textTMP"));
        Assert.Equal("baru123", Server.Users["BUDI"].Password);

        Run("click GantiPasswordScript.ShowHintPasswordBaru");
        Assert.Equal(InputField.ContentType.Standard, Field<InputField>(Script<GantiPasswordScript>(), "PasswordBaru").contentType);
        Assert.Equal(InputField.ContentType.Standard, Field<InputField>(Script<GantiPasswordScript>(), "PasswordLama").contentType);
    }

    [Theory]
    [InlineData("", "baru123", "PASSWORD LAMA BELUM DIISI")]
    [InlineData("rahasia", "", "PASSWORD BARU BELUM DIISI")]
    [InlineData("rahasia", "baru1", "PASSWORD BARU < 6")]
    [InlineData("rahasia", "baru123456789", "PASSWORD BARU > 12")]
    public void PasswordChecks(string lama, string baru, string message)
    {
        SignIn();
        Run("type GantiPasswordScript.PasswordLama " + lama, "type GantiPasswordScript.PasswordBaru " + baru, "click GantiPasswordScript.GantiPassword", "wait 0.1");
        Assert.Equal(message, Text("PeringatanPlay.textTMP"));
        Assert.Equal("rahasia", Server.Users["BUDI"].Password);
    }

    [Fact]
    public void TheInGameChatWelcomesSendsAndReceives()
    {
        SignIn();
        Run("open MenuPanel.ChatCanvas", "click ChatPlayScript.PesanChat", "click ChatPlayScript.KirimPesanChat", "wait 0.1");
        Assert.Equal("PESAN BELUM DIISI\nTERIMA KASIH", Text("PeringatanPlay.textTMP"));
        Run("type ChatPlayScript.Pesan minta bonus", "click ChatPlayScript.KirimPesanChat", "wait 0.1");
        Assert.Equal("Halo, selamat bermain. Ada yang bisa kami bantu?\n\nBUDI : minta bonus\n", Text("MenuPanel.Chatting"));
        Server.OperatorReply("BUDI", "sudah ya");
        Run("wait 3.1");
        Assert.EndsWith("Operator : sudah ya\n", Text("MenuPanel.Chatting"));
    }

    [Fact]
    public void TheRunningTextShowsAnnouncementsInTurnAndAReportedWinWithItsSound()
    {
        SignIn();
        Assert.Equal("SELAMAT DATANG, SELAMAT BERMAIN", Text("MenuPanel.TextBerjalan"));
        Run("wait 12");
        Assert.Equal("DEPOSIT DAN WITHDRAW 24 JAM", Text("MenuPanel.TextBerjalan"));
        DataGlobal.instance.MusicWin = false;
        Server.Wins.Add("SITI meja 10c no.001 - 12:00 - 5K 40c");
        Run("show", "wait 12");
        Assert.Equal("SITI meja 10c no.001 - 12:00 - 5K 40c", Text("MenuPanel.TextBerjalan"));
        Assert.Contains("DataGlobal.Win5kTb", Run("show"));
    }
}
