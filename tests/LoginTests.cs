using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests : GameTest
{
    [Fact]
    public void TheStartShowsTheLoginFormAndTakesThePortTheServerHandedOut()
    {
        Start();
        Assert.False(Open("LoginScript.LoginCanvas"));
        Run("wait 0.5");
        Assert.True(Open("LoginScript.LoginCanvas"));
        Assert.Equal(Server.PortOf[IPManager.GetIpv4()], Field<string>(Script<LoginScript>(), "Port"));
    }

    [Theory]
    [InlineData(12, false, "")]
    [InlineData(12, true, "GAME BELUM BUKA\nSILAHKAN KUNJUNGI WEBSITE KAMI")]
    [InlineData(5, false, "GAME BELUM BUKA\nSILAHKAN KUNJUNGI WEBSITE KAMI")]
    public void OpeningChecksTheHoursThenTheServer(int hour, bool tutup, string popup)
    {
        SetLocalHour(hour);
        Server.Tutup = tutup;
        Start();
        string shown = Run("wait 1", "show");
        Assert.Equal(popup, Text("LoginScript.pesanPeringatanTutup"));
        Assert.Equal(popup != "", Open("LoginScript.peringatanTutupCanvas"));
        Assert.Equal(popup == "", Server.PortOf.ContainsKey(IPManager.GetIpv4()));
        if (popup != "") Assert.Contains("MusicManagerLogin.PesanPeringatanLogin", shown);
    }

    [Fact]
    public void AnOlderVersionShowsTheUpdatePopupWithTheSite()
    {
        Server.Version = "9.9";
        Start();
        Run("wait 1");
        Assert.True(Open("LoginScript.peringatanUpdateCanvas"));
        Assert.Equal("game.example/", Text("LoginScript.TextUpdate"));
    }

    [Fact]
    public void AFullServerRefusesTheOpeningAndThePlayRecheck()
    {
        Server.Capacity = 0;
        Start();
        Run("wait 1");
        Assert.Equal("SILAHKAN LOGIN BEBERAPA SAAT LAGI\nSILAHKAN KUNJUNGI WEBSITE KAMI", Text("LoginScript.pesanPeringatanTutup"));
        Server.Capacity = 1;
        Run("close LoginScript.peringatanTutupCanvas", "click LoginScript.Play", "wait 0.1");
        Assert.Equal("9001", Field<string>(Script<LoginScript>(), "Port"));
    }

    [Fact]
    public void AGoodSignInSavesTheUsernameFillsTheSessionAndLoadsTheGameplayScreen()
    {
        AddUser("BUDI", 2500);
        Start();
        Run("wait 1", "type LoginScript.username budi", "type LoginScript.password rahasia", "click LoginScript.Login", "wait 1");
        Assert.Equal("LoginScreen", Host.Run("show").Split('\n')[0].Substring(8));
        Run("wait 1");
        Assert.Equal("GameplayScreen", PlayerLoop.SceneName);
        Assert.Equal("BUDI", DataGlobal.instance.Username);
        Assert.Equal("2500", DataGlobal.instance.Deposit);
        Assert.Equal(Server.PortOf[IPManager.GetIpv4()], DataGlobal.instance.Port);
        Assert.Equal("2 5 0 0", Text("MenuPanel.Deposit"));
        Assert.Equal("BUDI", AESEncrypt.Decrypt(File.ReadAllLines(Path.Combine(Data, "idk1.txt"))[0]));

        PlayerLoop.Reset();
        Start();
        Run("wait 1");
        Assert.Equal("BUDI", Field<InputField>(Script<LoginScript>(), "username").text);
    }

    [Theory]
    [InlineData("", "rahasia", "USERNAME BELUM DIISI\n")]
    [InlineData("BUDI", "", "PASSWORD BELUM DIISI\n")]
    [InlineData("SITI", "rahasia", "USERNAME SALAH\nSILAHKAN COBA LOGIN LAGI")]
    [InlineData("BUDI", "salah1", "PASSWORD SALAH\nSILAHKAN COBA LOGIN LAGI")]
    [InlineData("BLOK", "rahasia", "USERNAME BLOK TIDAK BISA DIGUNAKAN\nSILAHKAN KONFIRMASI KE OPERATOR\n")]
    public void SignInRefusalsShowTheirWarning(string user, string password, string warning)
    {
        AddUser("BUDI", 0);
        AddUser("BLOK", 0).Blocked = true;
        Start();
        Run("wait 1", "type LoginScript.username " + user, "type LoginScript.password " + password, "click LoginScript.Login", "wait 0.1");
        Assert.Equal(warning, Text("LoginScript.pesanPeringatan"));
        Assert.Contains("MusicManagerLogin.PesanPeringatanLogin", Run("show"));
        Assert.Equal("LoginScreen", PlayerLoop.SceneName);
    }

    [Fact]
    public void AnUnreachableServerAsksToComeBackLaterAndNeverSignsIn()
    {
        AddUser("BUDI", 2500);
        Start();
        Run("wait 1");
        Server.Stop();
        Run("type LoginScript.username budi", "type LoginScript.password rahasia", "click LoginScript.Login", "wait 2");
        Assert.Equal("LOGIN GAGAL\nSILAHKAN COBA LOGIN LAGI", Text("LoginScript.pesanPeringatan"));
        Assert.Equal("LoginScreen", PlayerLoop.SceneName);
        Assert.False(File.Exists(Path.Combine(Data, "idk1.txt")));


        Run("click LoginScript.Play", "wait 0.1");
        Assert.Equal("SILAHKAN LOGIN BEBERAPA SAAT LAGI\nSILAHKAN KUNJUNGI WEBSITE KAMI", Text("LoginScript.pesanPeringatanTutup"));
        Assert.False(Open("LoginScript.loading"));
        PlayerLoop.Reset();
        Start();
        Run("wait 1");
        Assert.True(Open("LoginScript.peringatanTutupCanvas"));
        Assert.False(Open("LoginScript.loading"));
    }

    [Theory]
    [InlineData("budi", "BUDI")]
    [InlineData(".-a", "A")]
    [InlineData("a..b--c  d", "A.B-C D")]
    [InlineData("a$b%c", "ABC")]
    public void TheUsernameIsFilteredAsItIsTyped(string typed, string kept)
    {
        Start();
        Run("wait 1", "type LoginScript.username " + typed);
        Assert.Equal(kept, Field<InputField>(Script<LoginScript>(), "username").text);
    }

    [Fact]
    public void ShowHidePasswordTogglesTheFieldAndItsSprite()
    {
        Start();
        Run("wait 1", "type LoginScript.password rahasia");
        Assert.Contains("LoginScript.password: *******", Run("show"));
        Run("click LoginScript.ShowHintPassword");
        Assert.Contains("LoginScript.password: rahasia", Run("show"));
        Assert.Equal("LoginScript.gambarTombolShowHintPassword[1]", Field<Button>(Script<LoginScript>(), "tombolPassword").GetComponent<Image>().sprite.name);
        Run("click LoginScript.ShowHintPassword");
        Assert.Contains("LoginScript.password: *******", Run("show"));
    }

    [Fact]
    public void UpdateWebsiteOpensTheSiteAndQuits()
    {
        Start();
        string shown = Run("wait 1", "click LoginScript.UpdateWebsite", "wait 1", "show");
        Assert.Contains("urls: https://game.example/", shown);
        Assert.EndsWith("quit", shown);
    }

    [Fact]
    public void ExitLoginFreesThePortAndQuitsAndAnEndedSessionQuitsToo()
    {
        Start();
        Run("wait 1", "click LoginScript.ExitLogin", "wait 0.1");
        Assert.True(PlayerLoop.HasQuit);
        Assert.Empty(Server.PortOf);

        PlayerLoop.Reset();
        Start();
        Run("wait 2");
        Assert.False(PlayerLoop.HasQuit);
        Server.PortOf.Clear();
        Run("wait 3");
        Assert.True(PlayerLoop.HasQuit);
    }
}
