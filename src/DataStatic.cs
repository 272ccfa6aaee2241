/*
 * Holds the server base address and the full endpoint URLs built from it as public static strings,
 * which other scripts read without an instance, as the chat panel does when posting its forms.
 * Each URL is fixed when the class is first initialized.
 */
using UnityEngine;

public class DataStatic : MonoBehaviour
{
    /// <summary>
    /// Static initializers run top to bottom, so this must stay above every URL that uses it, or
    /// those URLs would be built without it. Each URL is concatenated once, so assigning a new
    /// address later leaves them pointing at the old one. The trailing slash is the only separator,
    /// so removing it would fuse host and file name.
    /// </summary>
    public static string ServerAddress = "https://game.example/";
    /// <summary>
    /// Unlike the entries below, this is a plain value, not built from ServerAddress.
    /// </summary>
    public static string ApplicationVersion = "3.1.1.1.1.6";
    /// <summary>
    /// For example, this yields the base address followed directly by versi2.php.
    /// </summary>
    public static string CekVersion = ServerAddress + "versi2.php";
    public static string CekFreePort = ServerAddress + "cekfreeport.php";
    public static string CekWebsite = ServerAddress + "cekwebsite.php";
    public static string Registrasi = ServerAddress + "registrasi.php";
    public static string Login = ServerAddress + "masuk2.php";
    public static string ExitLogin = ServerAddress + "exitlogin.php";
    public static string CekPort = ServerAddress + "cekport.php";
    public static string CekPesan = ServerAddress + "cekpesan.php";
    public static string CekPesanLogin = ServerAddress + "cekpesanlogin.php";
    public static string CekDeposit = ServerAddress + "cekdeposit.php";
    public static string Pembukuan = ServerAddress + "pembukuan.php";
    public static string Pengumuman = ServerAddress + "pengumuman.php";
    public static string CekTanggal = ServerAddress + "cektanggal.php";
    public static string AwalMain = ServerAddress + "awalmain2.php";
    public static string Logout = ServerAddress + "logout.php";
    public static string Keluar = ServerAddress + "keluar.php";
    public static string KeluarMeja = ServerAddress + "keluarmeja.php";
    public static string Gantung = ServerAddress + "gantung.php";
    public static string KeluarCoin = ServerAddress + "keluarcoin.php";
    public static string MasukCoin = ServerAddress + "masukcoin.php";
    public static string MasukKartu = ServerAddress + "masukkartu2.php";
    public static string Step = ServerAddress + "step.php";
    public static string Step2 = ServerAddress + "step2.php";
    public static string Refresh = ServerAddress + "refresh.php";
    public static string RefreshWin = ServerAddress + "refreshwin.php";
    public static string AkhirBigSmall = ServerAddress + "akhirbigsmall.php";
    public static string AkhirTie = ServerAddress + "akhirtie.php";
    public static string PesanPertama = ServerAddress + "pesanpertama.php";
    /// <summary>
    /// The chat panel posts to these three: this one from PesanChat, TerimaPesanChat on its Update
    /// timer, and KirimPesanChat for each sent message.
    /// </summary>
    public static string PesanPertamaChat = ServerAddress + "pesanpertamachat.php";
    public static string KirimPesanChat = ServerAddress + "kirimpesanchat.php";
    public static string TerimaPesanChat = ServerAddress + "terimapesanchat.php";
    public static string PilihRoom = ServerAddress + "pilihroom.php";
    public static string CekHistori = ServerAddress + "cekhistori.php";
    public static string MasukMeja = ServerAddress + "masukmeja.php";
    public static string UbahColok = ServerAddress + "ubahcolok.php";
    public static string MasukTipe = ServerAddress + "masuktipe.php";
    public static string InformasiRekening = ServerAddress + "informasirekening.php";
    public static string KonfirmasiDeposit = ServerAddress + "konfirmasideposit.php";
    public static string KirimKonfirmasiDeposit = ServerAddress + "kirimkonfirmasideposit.php";
    public static string KirimPenarikanDeposit = ServerAddress + "kirimpenarikandeposit.php";
    public static string PenerimaDeposit = ServerAddress + "penerimadeposit.php";
    public static string KirimTransferDeposit = ServerAddress + "kirimtransferdeposit.php";
    public static string GantiPassword = ServerAddress + "gantipassword.php";
}
