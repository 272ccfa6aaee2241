using UnityEngine;
using Xunit;

public class ChatLoginTests : GameTest
{
    [Fact]
    public void TheLoginChatWelcomesSendsAndReceivesTheOperatorsReplies()
    {
        string ip = IPManager.GetIpv4();
        Start();
        Run("wait 1", "click LoginScript.ChattingLogin", "click LoginScript.ScreenLandscapeChat", "wait 0.5");
        Assert.Equal("Operator : Selamat datang, ada yang bisa kami bantu?\n", Text("LoginScript.Chatting"));

        Run("click ChatLogin.KirimPesanChat", "wait 0.1");
        Assert.Equal("PESAN BELUM DIISI\nTERIMA KASIH", Text("Peringatan.textTMP"));

        Transform scroll = Script<ChatScrollBar>().transform;
        (scroll.position, scroll.localPosition) = (new Vector3(640, 360, 5), new Vector3(12, 0, 0));
        Run("type ChatLogin.Pesan mau daftar -> budi", "click ChatLogin.KirimPesanChat", "wait 0.1");
        Assert.EndsWith(ip + " : mau daftar -> budi\n", Text("LoginScript.Chatting"));
        Assert.Contains(ip + ">mau daftar -> budi", Server.ChatLog);
        Assert.Equal((12f, 0f), (scroll.localPosition.x, scroll.localPosition.z));

        Server.OperatorReply(ip, "silahkan registrasi");
        Run("wait 3.1");
        Assert.EndsWith("Operator : silahkan registrasi\n", Text("LoginScript.Chatting"));

        Run("close LoginScript.ChatCanvas", "click LoginScript.TutupChatting", "wait 0.5");
        Assert.True(Open("LoginScript.LoginCanvas"));
        Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
    }

    [Fact]
    public void AnOperatorsReplyOpensTheChatAndClosingReturnsToRegistration()
    {
        Server.OperatorReply(IPManager.GetIpv4(), "halo");
        Start();
        Run("wait 2");
        Assert.True(Open("LoginScript.ChatCanvas"));
        Run("wait 3");
        Assert.EndsWith("Operator : halo\n", Text("LoginScript.Chatting"));

        Run("click LoginScript.ChattingRegistrasi", "close LoginScript.ChatCanvas", "click LoginScript.TutupChatting", "wait 0.5");
        Assert.True(Open("LoginScript.RegistrasiCanvas"));
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }
}
