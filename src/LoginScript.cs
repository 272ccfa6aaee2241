/*
 * Drives the login screen: it checks opening hours and the app version with the server, gets a
 * Port for the session, logs the player in and then loads the gameplay scene. Start switches to
 * landscape and, after 0.45 s, StartFormLogin either shows the closed popup or runs CekVersi.
 * CekVersi's decrypted reply leads to an update message, a closed or full popup, or PlayGame with
 * the reply as the Port. PlayGame stores that Port and starts two polls, CekPort and CekPesan,
 * which can quit the app or open the chat canvas. Login and TryLogin then send the Port, and
 * TryExit sends it again before quitting. Requests are form posts whose fields go through
 * AESEncrypt.Encrypt.
 */
using UnityEngine;
using TMPro;
using System.IO;
using System;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class LoginScript : MonoBehaviour
{
    [SerializeField]
    private InputField username, password;
    [SerializeField]
    private Image loadingBar;
    [SerializeField]
    private GameObject loading;
    [SerializeField]
    private GameObject peringatanUpdateCanvas;
    [SerializeField]
    private TextMeshProUGUI TextUpdate;
    [SerializeField]
    private GameObject peringatanPlayUpdateCanvas;
    [SerializeField]
    private TextMeshProUGUI TextUpdatePlay;
    [SerializeField]
    private GameObject peringatanTutupCanvas;
    [SerializeField]
    private TextMeshProUGUI pesanPeringatanTutup;
    [SerializeField]
    private GameObject peringatanCanvas;
    [SerializeField]
    private TextMeshProUGUI pesanPeringatan;
    [SerializeField]
    private Button tombolPassword;
    [SerializeField]
    private Sprite[] gambarTombolShowHintPassword;
    /// <summary>
    /// FormLogin, FormRegistrasi and FormChatting switch these canvases on after an orientation
    /// change; LoadingCanvas is shown on a successful login.
    /// </summary>
    [SerializeField]
    private GameObject LoginCanvas, LoadingCanvas, RegistrasiCanvas, ChatCanvas;
    [SerializeField]
    private TextMeshProUGUI Chatting;
    /// <summary>
    /// Set only by PlayGame and sent by TryLogin, TryExit and CekPortCoroutine, so it is null until
    /// a port has been handed out.
    /// </summary>
    private string Port;
    /// <summary>
    /// Seconds between calls of both polls, CekPort and CekPesan; the first call of each poll comes
    /// 1 s after it is started.
    /// </summary>
    private const float refreshRate = 3f;
    /// <summary>
    /// Tells TutupChatting which form to return to, either "Login" or "Registrasi"; while it is
    /// empty, TutupChatting does nothing.
    /// </summary>
    private string JenisChatting= "";
    /// <summary>
    /// Landscape camera aspect is ratioWidth / ratioHeight, which is 18 / 9 = 2.0 with the
    /// defaults; portrait uses the inverse, 0.5.
    /// </summary>
    [SerializeField]
    float ratioWidth = 18, ratioHeight = 9;
    /// <summary>
    /// Starts CekFreePort, which sends this device's IPv4 address and passes the decrypted reply to
    /// PlayGame as the Port.
    /// </summary>
    public void Play()
    {
        StartCoroutine(CekFreePort());
    }

    IEnumerator CekFreePort()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("ip", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekFreePort, form);
        yield return www.SendWebRequest();
        string hasil = www.result == UnityWebRequest.Result.Success ? AESEncrypt.Decrypt(www.downloadHandler.text) : "FULLTABLE";
        loading.SetActive(false);

        // "FULLTABLE", or a request that failed, is treated as full; every other decrypted reply is
        // taken as the Port.
        if (hasil == "FULLTABLE")
        {
            pesanPeringatanTutup.text = "SILAHKAN LOGIN BEBERAPA SAAT LAGI" + "\n" + "SILAHKAN KUNJUNGI WEBSITE KAMI";

            peringatanTutupCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            PlayGame(hasil);
        }

        yield return null;
    }
    /// <summary>
    /// Fetches the website address through the parameterless CekWebsite, opens it, and then the app
    /// quits.
    /// </summary>
    public void UpdateWebsite()
    {
        StartCoroutine(CekWebsite());
    }

    IEnumerator CekWebsite(string play)
    {
        WWWForm form = new WWWForm();
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekWebsite, form);
        yield return www.SendWebRequest();
        string hasil = AESEncrypt.Decrypt(www.downloadHandler.text);

        if (play == "PLAYOLD")
        {
            TextUpdatePlay.text = hasil.Replace("https://", "");

            peringatanPlayUpdateCanvas.gameObject.SetActive(true);
        }
        else if (play == "NEWUPDATE")
        {
            TextUpdate.text = hasil.Replace("https://", "");

            peringatanUpdateCanvas.gameObject.SetActive(true);
        }
        MusicManagerLogin.instance.SoundPesanPeringatanLogin();

        yield return null;
    }

    /// <summary>
    /// Opens the decrypted reply as a URL; OpenURL then quits the app 0.45 s later.
    /// </summary>
    IEnumerator CekWebsite()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekWebsite, form);
        yield return www.SendWebRequest();
        string hasil = AESEncrypt.Decrypt(www.downloadHandler.text);

        loading.SetActive(false);

        OpenURL(hasil);

        yield return null;
    }

    /// <summary>
    /// Sprite 1 marks a visible password and sprite 0 a masked one; the field is reselected after
    /// each switch.
    /// </summary>
    public void ShowHintPassword()
    {
        if (password.contentType == InputField.ContentType.Password)
        {
            password.contentType = InputField.ContentType.Standard;
            tombolPassword.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            password.Select();
        }
        else
        {
            password.contentType = InputField.ContentType.Password;
            tombolPassword.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            password.Select();
        }
    }

    /// <summary>
    /// FormLogin is called by name through Invoke 0.45 s later, so renaming that method breaks the
    /// call without a compile error. The same holds for every other Invoke, InvokeRepeating and
    /// CancelInvoke string in this class.
    /// </summary>
    public void ScreenLandscapeLogin()
    {
        Camera.main.aspect = ratioWidth / ratioHeight;
        Screen.orientation = ScreenOrientation.Landscape;
        Invoke("FormLogin", .45f);
    }
    /// <summary>
    /// Here the orientation is set before the aspect, the reverse of the landscape methods; with
    /// the defaults the aspect becomes 9 / 18 = 0.5.
    /// </summary>
    public void ScreenPortraitRegistrasi()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Camera.main.aspect = ratioHeight / ratioWidth;
        Invoke("FormRegistrasi", .45f);
    }

    /// <summary>
    /// The chat canvas appears 0.45 s after the switch to landscape.
    /// </summary>
    public void ScreenLandscapeChat()
    {
        Camera.main.aspect = ratioWidth / ratioHeight;
        Screen.orientation = ScreenOrientation.Landscape;
        Invoke("FormChatting", .45f);
    }
    void Start()
    {
        // Keeps the device screen from sleeping for the whole app, not only for this scene.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        ScreenLandscapeLogin();
        // Fires at the same 0.45 s delay as the FormLogin call scheduled by ScreenLandscapeLogin,
        // so the login canvas and the hour check come together.
        Invoke("StartFormLogin", .45f);
    }

    private void FormLogin()
    {
        LoginCanvas.SetActive(true);
    }

    private void FormRegistrasi()
    {
        RegistrasiCanvas.SetActive(true);
    }

    private void FormChatting()
    {
        ChatCanvas.SetActive(true);
    }

    private void StartFormLogin()
    {
        // The "HH" format gives the local hour on a 24-hour clock with two digits. Hours 04
        // through 09 (04:00 to 09:59) show the closed popup and skip CekVersi: 09:59 gives "09"
        // and is closed, while 10:00 gives "10" and goes on.
        string jam = DateTime.Now.ToString("HH");

        if (jam == "04" || jam == "05" || jam == "06" || jam == "07" || jam == "08"|| jam == "09")
        {
            pesanPeringatanTutup.text = "GAME BELUM BUKA" + "\n" + "SILAHKAN KUNJUNGI WEBSITE KAMI";

            peringatanTutupCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            StartCoroutine(CekVersi());
        }

    }

    IEnumerator CekVersi()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        // Sends the app version and this device's IPv4 address; the reply either names an outcome
        // or carries the Port.
        form.AddField("versi", AESEncrypt.Encrypt(DataStatic.ApplicationVersion));
        form.AddField("ip", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekVersion, form);
        yield return www.SendWebRequest();
        // A request that failed is answered as a full server: the player is asked to come back later.
        string hasil = www.result == UnityWebRequest.Result.Success ? AESEncrypt.Decrypt(www.downloadHandler.text) : "FULLTABLE";
        loading.SetActive(false);

        // The four known words are checked first; any other decrypted reply, whatever it holds, is
        // passed to PlayGame as the Port.
        if (hasil== "PLAYOLD" || hasil == "NEWUPDATE")
        {
            StartCoroutine(CekWebsite(hasil));
        }
        else if (hasil == "FULLTABLE")
        {
            pesanPeringatanTutup.text = "SILAHKAN LOGIN BEBERAPA SAAT LAGI" + "\n" + "SILAHKAN KUNJUNGI WEBSITE KAMI";

            peringatanTutupCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (hasil == "TUTUP")
        {
            pesanPeringatanTutup.text = "GAME BELUM BUKA" + "\n" + "SILAHKAN KUNJUNGI WEBSITE KAMI";

            peringatanTutupCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            PlayGame(hasil);
        }

        yield return null;
    }

    /// <summary>
    /// Prefills the username from the file TryLogin writes, stores the Port and starts both polls;
    /// it does not log in.
    /// </summary>
    public void PlayGame(string port)
    {
        string fileUsername = Application.persistentDataPath + "/idk1.txt";
        if (File.Exists(fileUsername)) 
        {
            string lines = "";
            StreamReader r = new StreamReader(fileUsername);
            // Each pass overwrites lines, so only the last line of the file is kept and decrypted.
            while (!r.EndOfStream)
            {
                lines = r.ReadLine();
            }
            r.Close();
            username.text = AESEncrypt.Decrypt(lines);

        }

        Port = port;

        // The first CekPort call comes after 1 s, then one every refreshRate seconds until
        // CancelInvoke is called with the same name.
        InvokeRepeating("CekPort", 1f, refreshRate);
        StartCekPesan();

        DataGlobal.instance.MusicWin = true;
        DataGlobal.instance.SoundIntro();
    }

    /// <summary>
    /// The app quits 0.45 s after the URL is handed to the platform.
    /// </summary>
    public void OpenURL(string url)
    {
        Application.OpenURL(url);

        Invoke("Exit", .45f);
    }

    /// <summary>
    /// Only the last character is checked. A one-character text is cleared unless it is a letter or
    /// digit. A longer text is uppercased and loses its last character unless that character is a
    /// letter, digit, dot, space or hyphen. Earlier characters are never checked again, so text
    /// that arrives all at once keeps whatever it holds before its end.
    /// </summary>
    public void UseUsername()
    {
        if (username.text.Length != 0)
        {
            if (username.text.Length == 1)
            {
                if (username.text == "." || username.text == " " || username.text == "-")
                {
                    username.text = "";
                }
                else
                {
                    // The single character is uppercased before the test, so a lower-case letter
                    // is kept as its capital.
                    username.text = username.text.ToUpper();
                    if (username.text == "0" || username.text == "1" || username.text == "2" || username.text == "3" || username.text == "4"
                    || username.text == "5" || username.text == "6" || username.text == "7" || username.text == "8" || username.text == "9"
                    || username.text == "A" || username.text == "B" || username.text == "C" || username.text == "D" || username.text == "E"
                    || username.text == "F" || username.text == "G" || username.text == "H" || username.text == "I" || username.text == "J"
                    || username.text == "K" || username.text == "L" || username.text == "M" || username.text == "N" || username.text == "O"
                    || username.text == "P" || username.text == "Q" || username.text == "R" || username.text == "S" || username.text == "T"
                    || username.text == "U" || username.text == "V" || username.text == "W" || username.text == "X" || username.text == "Y"
                    || username.text == "Z" || username.text == "a" || username.text == "b" || username.text == "c" || username.text == "d"
                    || username.text == "e" || username.text == "f" || username.text == "g" || username.text == "h" || username.text == "i"
                    || username.text == "j" || username.text == "k" || username.text == "l" || username.text == "m" || username.text == "n"
                    || username.text == "o" || username.text == "p" || username.text == "q" || username.text == "r" || username.text == "s"
                    || username.text == "t" || username.text == "u" || username.text == "v" || username.text == "w" || username.text == "x"
                    || username.text == "y" || username.text == "z")
                    {

                    }
                    else
                    {
                        username.text = "";
                    }
                }
            }
            else
            {
                username.text = username.text.ToUpper();
                if (username.text.Substring(username.text.Length - 1) == "0" || username.text.Substring(username.text.Length - 1) == "1" || username.text.Substring(username.text.Length - 1) == "2" || username.text.Substring(username.text.Length - 1) == "3" || username.text.Substring(username.text.Length - 1) == "4"
                        || username.text.Substring(username.text.Length - 1) == "5" || username.text.Substring(username.text.Length - 1) == "6" || username.text.Substring(username.text.Length - 1) == "7" || username.text.Substring(username.text.Length - 1) == "8" || username.text.Substring(username.text.Length - 1) == "9"
                        || username.text.Substring(username.text.Length - 1) == "A" || username.text.Substring(username.text.Length - 1) == "B" || username.text.Substring(username.text.Length - 1) == "C" || username.text.Substring(username.text.Length - 1) == "D" || username.text.Substring(username.text.Length - 1) == "E"
                        || username.text.Substring(username.text.Length - 1) == "F" || username.text.Substring(username.text.Length - 1) == "G" || username.text.Substring(username.text.Length - 1) == "H" || username.text.Substring(username.text.Length - 1) == "I" || username.text.Substring(username.text.Length - 1) == "J"
                        || username.text.Substring(username.text.Length - 1) == "K" || username.text.Substring(username.text.Length - 1) == "L" || username.text.Substring(username.text.Length - 1) == "M" || username.text.Substring(username.text.Length - 1) == "N" || username.text.Substring(username.text.Length - 1) == "O"
                        || username.text.Substring(username.text.Length - 1) == "P" || username.text.Substring(username.text.Length - 1) == "Q" || username.text.Substring(username.text.Length - 1) == "R" || username.text.Substring(username.text.Length - 1) == "S" || username.text.Substring(username.text.Length - 1) == "T"
                        || username.text.Substring(username.text.Length - 1) == "U" || username.text.Substring(username.text.Length - 1) == "V" || username.text.Substring(username.text.Length - 1) == "W" || username.text.Substring(username.text.Length - 1) == "X" || username.text.Substring(username.text.Length - 1) == "Y"
                        || username.text.Substring(username.text.Length - 1) == "Z" || username.text.Substring(username.text.Length - 1) == "a" || username.text.Substring(username.text.Length - 1) == "b" || username.text.Substring(username.text.Length - 1) == "c" || username.text.Substring(username.text.Length - 1) == "d"
                        || username.text.Substring(username.text.Length - 1) == "e" || username.text.Substring(username.text.Length - 1) == "f" || username.text.Substring(username.text.Length - 1) == "g" || username.text.Substring(username.text.Length - 1) == "h" || username.text.Substring(username.text.Length - 1) == "i"
                        || username.text.Substring(username.text.Length - 1) == "j" || username.text.Substring(username.text.Length - 1) == "k" || username.text.Substring(username.text.Length - 1) == "l" || username.text.Substring(username.text.Length - 1) == "m" || username.text.Substring(username.text.Length - 1) == "n"
                        || username.text.Substring(username.text.Length - 1) == "o" || username.text.Substring(username.text.Length - 1) == "p" || username.text.Substring(username.text.Length - 1) == "q" || username.text.Substring(username.text.Length - 1) == "r" || username.text.Substring(username.text.Length - 1) == "s"
                        || username.text.Substring(username.text.Length - 1) == "t" || username.text.Substring(username.text.Length - 1) == "u" || username.text.Substring(username.text.Length - 1) == "v" || username.text.Substring(username.text.Length - 1) == "w" || username.text.Substring(username.text.Length - 1) == "x"
                        || username.text.Substring(username.text.Length - 1) == "y" || username.text.Substring(username.text.Length - 1) == "z" || username.text.Substring(username.text.Length - 1) == "." || username.text.Substring(username.text.Length - 1) == " " || username.text.Substring(username.text.Length - 1) == "-")
                {
                    // A dot, space or hyphen is kept only while it is the first of its kind,
                    // because Split returns one more part than there are separators. For example,
                    // "AB.C." splits into 3 parts, meaning 2 dots, so the last dot is removed,
                    // leaving "AB.C".
                    if (username.text.Substring(username.text.Length - 1) == ".")
                    {
                        if (username.text.Split('.').Length - 1 > 1)
                        {
                            username.text = username.text.Substring(0, username.text.Length - 1);
                        }
                    }
                    else if (username.text.Substring(username.text.Length - 1) == " ")
                    {
                        if (username.text.Split(' ').Length - 1 > 1)
                        {
                            username.text = username.text.Substring(0, username.text.Length - 1);
                        }
                    }
                    else if (username.text.Substring(username.text.Length - 1) == "-")
                    {
                        if (username.text.Split('-').Length - 1 > 1)
                        {
                            username.text = username.text.Substring(0, username.text.Length - 1);
                        }
                    }
                }
                else
                {
                    username.text = username.text.Substring(0, username.text.Length - 1);
                }
            }
        }

    }

    /// <summary>
    /// Checks the username first, then the password; the login request runs only when both are
    /// non-empty.
    /// </summary>
    public void Login()
    {
        if (username.text.Length == 0)
        {
            pesanPeringatan.text = "USERNAME BELUM DIISI" + "\n";
            peringatanCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (password.text.Length == 0)
        {
            pesanPeringatan.text = "PASSWORD BELUM DIISI" + "\n";
            peringatanCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            StartCoroutine(TryLogin());
        }

    }

    /// <summary>
    /// The login reply is read as plain text, not decrypted; any reply of a request that succeeded,
    /// other than the three error words, is a success and becomes the Deposit value.
    /// </summary>
    IEnumerator TryLogin()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(username.text));
        form.AddField("password", AESEncrypt.Encrypt(password.text));
        form.AddField("ip", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Login, form);
        yield return www.SendWebRequest();

        loading.SetActive(false);
        if (www.downloadHandler.text == "unknownuser")
        {
            pesanPeringatan.text = "USERNAME SALAH" + "\n" + "SILAHKAN COBA LOGIN LAGI";

            peringatanCanvas.gameObject.SetActive(true);

            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (www.downloadHandler.text == "unknownpassword")
        {
            pesanPeringatan.text = "PASSWORD SALAH" + "\n" + "SILAHKAN COBA LOGIN LAGI";

            peringatanCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (www.downloadHandler.text == "payah")
        {
            pesanPeringatan.text = "USERNAME " + username.text.ToUpper() + " TIDAK BISA DIGUNAKAN" + "\n" + "SILAHKAN KONFIRMASI KE OPERATOR" + "\n";

            peringatanCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (www.result != UnityWebRequest.Result.Success)
        {
            pesanPeringatan.text = "LOGIN GAGAL" + "\n" + "SILAHKAN COBA LOGIN LAGI";

            peringatanCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            // Deleting first leaves the file holding one line, the encrypted username of the
            // latest successful login, which PlayGame reads back next time; File.Delete does not
            // throw when the file is missing.
            string fileUsername = Application.persistentDataPath + "/idk1.txt";
            File.Delete(fileUsername);

            if (!File.Exists(fileUsername))
            {
                StreamWriter writer = new StreamWriter(fileUsername, true);
                writer.WriteLine(AESEncrypt.Encrypt(username.text));
                writer.Close();
            }

            // DataGlobal keeps the uppercased username, the reply body as Deposit and the Port for
            // the gameplay scene.
            DataGlobal.instance.Username = username.text.ToUpper();
            DataGlobal.instance.Deposit = www.downloadHandler.text;
            DataGlobal.instance.Port = Port;

            LoadingCanvas.SetActive(true);
            // The bar's X scale tweens to 1 over 1.5 s, and the scene loads only when the tween
            // completes; "GameplayScreen" must be a scene in the build.
            loadingBar.transform.DOScaleX(1f, 1.5f).OnComplete(() =>
            {
                SceneManager.LoadScene("GameplayScreen");
            });
        }

        yield return null;
    }

    public void ExitLogin()
    {
        StartCoroutine(TryExit());
    }

    /// <summary>
    /// Sends this device's IPv4 address as "user" along with the Port. Only a decrypted "CLOSE"
    /// stops both polls and quits. Any other reply, or a failed request read as an empty string,
    /// just hides the loader and leaves the app running.
    /// </summary>
    IEnumerator TryExit()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.ExitLogin, form);
        yield return www.SendWebRequest();
        string hasil = www.result == UnityWebRequest.Result.Success ? AESEncrypt.Decrypt(www.downloadHandler.text) : "";
        if (hasil == "CLOSE")
        {
            yield return null;

            CancelInvoke("CekPort");
            CancelInvoke("CekPesan");
            Exit();
        }
        else
        {
            loading.SetActive(false);
        }
    }

    void CekPort()
    {
        StartCoroutine(CekPortCoroutine());
    }

    /// <summary>
    /// The reply is compared as plain text: "0" stops the port poll and quits the app, while any
    /// other reply or a failed request leaves polling running.
    /// </summary>
    IEnumerator CekPortCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPort, form);
        yield return www.SendWebRequest();
        if (www.downloadHandler.text == "0")
        {
            yield return null;
            CancelInvoke("CekPort");
            Exit();
        }
    }


    /// <summary>
    /// Uses the same 1 s first delay and refreshRate interval as the port poll.
    /// </summary>
    public void StartCekPesan()
    {
        InvokeRepeating("CekPesan", 1f, refreshRate);
    }

    public void StopCekPesan()
    {
        CancelInvoke("CekPesan");
    }

    void CekPesan()
    {
        StartCoroutine(CekPesanCoroutine());
    }

    /// <summary>
    /// Posts this device's IPv4 address. A plain-text "1" stops the message poll, clears the chat
    /// text and shows ChatCanvas, and polling stays stopped until StartCekPesan runs again.
    /// </summary>
    IEnumerator CekPesanCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(IPManager.GetIpv4()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPesanLogin, form);
        yield return www.SendWebRequest();
        if (www.downloadHandler.text == "1")
        {
            CancelInvoke("CekPesan");
            Chatting.text = "";
            ChatCanvas.SetActive(true);
        }

        yield return null;
    }

    public void ChattingRegistrasi()
    {
        JenisChatting = "Registrasi";
    }

    public void ChattingLogin()
    {
        JenisChatting = "Login";
    }

    /// <summary>
    /// Brings back the form chosen by ChattingLogin or ChattingRegistrasi, with its orientation;
    /// ChatCanvas itself is not hidden here.
    /// </summary>
    public void TutupChatting()
    {
        if (JenisChatting == "Login")
        {
            ScreenLandscapeLogin();
        }
        else if (JenisChatting == "Registrasi")
        {
            ScreenPortraitRegistrasi();
        }
    }

    /// <summary>
    /// Application.Quit has no effect when running inside the Unity Editor.
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }
}
