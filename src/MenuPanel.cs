/*
 * Runs the main screen of a card betting game. On start it shows the user's deposit, fetches the
 * server date, then loads the saved table state and rebuilds the bets, payout values and dealt
 * cards from an encrypted reply separated by '>'. Update runs three clocks: an idle timer that
 * calls masukExt after waitTime, a scrolling announcement strip that asks for the next text once
 * the current one has left the view, and a periodic session check that also polls for new
 * deposits. The round steps post the table, user, colok and card data, then decrypt the reply and
 * hand it to the card-reading methods of this partial class. Auto bet runs on invoked timers that
 * call play, bet or deal until JmlPutaran runs out, and failed requests are retried through
 * Ulangi.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public partial class MenuPanel : MonoBehaviour
{
    public TextMeshProUGUI DataKartu;
    [SerializeField]
    private Image BackgroundTutorial;
    [SerializeField]
    private Sprite[] BackgroundTutorialSprites;
    private int Tutorial;
    public Button TombolNext;
    public Button TombolForward;
    public GameObject BackgroundCoin;
    public Image BackgroundCoinImage;
    public Sprite[] BackgroundCoinSprites;
    [SerializeField]
    private GameObject BackgroundStep;
    [SerializeField]
    private Image BackgroundStepImage;
    [SerializeField]
    private Sprite[] BackgroundStepSprites;
    [SerializeField]
    private GameObject CanvasAutoBet;
    private int CekAngkaCredit;
    private int CekPlay;
    private int batas;
    public Sprite[] GambarBackground;
    public Image Background;
    public GameObject BackgroundLogo;
    public GameObject TombolMenuAwal;
    public GameObject TombolPlay;
    public Button TombolColok;
    public Button TombolCoinIn;
    public Button TombolCoinOut;
    public Button TombolHome;
    public Button TombolMenu;
    public Button TombolAutoBet;
    public Button TombolBet;
    [SerializeField]
    private Image TombolBetImage;
    [SerializeField]
    private Sprite[] TombolBetSprites;
    [SerializeField]
    private Button TombolAutoBetOn;
    [SerializeField]
    private Button TombolAutoBetOff;
    [SerializeField]
    private TextMeshProUGUI TextAutoBetOn;
    [SerializeField]
    private GameObject ImageAutoBetOn;
    public Button TombolLepas;
    public Button TombolBesarKecil;
    public TextMeshProUGUI Username;
    public TextMeshProUGUI Deposit;
    public TextMeshProUGUI HurufMeja;
    public TextMeshProUGUI Meja;
    public TextMeshProUGUI Garis;
    public TextMeshProUGUI Room;
    public TextMeshProUGUI Room100;
    public TextMeshProUGUI AngkaFull;
    public TextMeshProUGUI Credit;
    public TextMeshProUGUI AngkaCredit;
    public TextMeshProUGUI Bet;
    public TextMeshProUGUI BetRoom;
    public TextMeshProUGUI BetSatu;
    public TextMeshProUGUI BetDua;
    public TextMeshProUGUI BetTiga;
    public TextMeshProUGUI BetEmpat;
    public TextMeshProUGUI NilaiBonusRoyalFlush;
    public TextMeshProUGUI NilaiBonus5ofAKing;
    public TextMeshProUGUI NilaiBonusStraightFlush;
    public TextMeshProUGUI NilaiBonus4ofAKing;
    public TextMeshProUGUI NilaiBonusFullHouse;
    public TextMeshProUGUI NilaiBonus;
    public TextMeshProUGUI eN;
    public TextMeshProUGUI Je;
    public TextMeshProUGUI eX;
    public TextMeshProUGUI Dua;
    public TextMeshProUGUI RoyalFlush;
    public TextMeshProUGUI AKingOf5;
    public TextMeshProUGUI StraightFlush;
    public TextMeshProUGUI AKingOf4;
    public TextMeshProUGUI FullHouse;
    public TextMeshProUGUI Flush;
    public TextMeshProUGUI Straight;
    public TextMeshProUGUI AKingOf3;
    public TextMeshProUGUI Pair2;
    public TextMeshProUGUI GarisMiring2P;
    public TextMeshProUGUI AcePair;
    public TextMeshProUGUI NilaiRoyalFlush;
    public TextMeshProUGUI NilaiAKingOf5;
    public TextMeshProUGUI NilaiStraightFlush;
    public TextMeshProUGUI NilaiAKingOf4;
    public TextMeshProUGUI NilaiFullHouse;
    public TextMeshProUGUI NilaiFlush;
    public TextMeshProUGUI NilaiStraight;
    public TextMeshProUGUI NilaiAKingOf3;
    public TextMeshProUGUI NilaiPair2;
    public TextMeshProUGUI NilaiAcePair;
    [SerializeField]
    private Button TombolKartu;
    [SerializeField]
    private Button TombolPilihMeja;
    [SerializeField]
    private Button TombolSetelan;
    [SerializeField]
    private Button TombolExit;
    [SerializeField]
    private Button TombolGantung;
    [SerializeField]
    private Button TombolBesarKecilAmbilExit;
    [SerializeField]
    private Button TombolBesarKecilBig;
    [SerializeField]
    private Button TombolBesarKecilSmall;
    [SerializeField]
    private Button TombolSetting;
    [SerializeField]
    private Button TombolChangePassword;

    private int NilaiDeposit;
    private int NilaiCredit;
    private int gantian5;
    private int gantian6;
    private int gantian7;
    private int gantian8;
    private int PlayRoom;
    private int kredit;
    private int deposit;
    private int Kali;
    private int bet01;
    private int bet02;
    private int bet03;
    private int bet04;

    private int AcakKartuBigSmall;
    private int Acak;

    private int KirimanDeposit;
    private int Hitung;
    private int hasil;

    public bool FlashAktifOrNot;
    public string lSatu, lDua, lTiga, lEmpat, lLima, lEnam, lTujuh;

    /// <summary>
    /// Holds eData split on spaces; lanjutBacaKartuLagi and step2 read StepKartu and KartuSmart
    /// from its last two parts.
    /// </summary>
    private string[] ptgKartu;

    private string[] KartuBigSmallDraw;
    private string[] KartuDrawSmallBig;

    [SerializeField]
    private SpriteRenderer[] Kartu;
    public Sprite[] club;
    public Sprite[] diamond;
    public Sprite[] heart;
    public Sprite[] spade;
    public Sprite[] tutup;
    public Sprite[] joker;

    [SerializeField]
    private int posisiBerapa;
    public int modeBerapa;

    [SerializeField]
    private GameObject BackgroundRoyalFlush;
    [SerializeField]
    private GameObject Background5ofAKing;
    [SerializeField]
    private GameObject BackgroundSTRFlush;
    [SerializeField]
    private GameObject Background4ofAKing;
    [SerializeField]
    private GameObject BackgroundFullHouse;
    [SerializeField]
    private GameObject BackgroundFlush;
    [SerializeField]
    private GameObject BackgroundStraight;
    [SerializeField]
    private GameObject Background3ofAKing;
    [SerializeField]
    private GameObject Background2Pairs;
    [SerializeField]
    private GameObject CanvasBackgroundLogoJP;
    [SerializeField]
    private Image BackgroundLogoJP;
    [SerializeField]
    private Sprite[] BackgroundLogoJPSprites;
    [SerializeField]
    private TextMeshProUGUI HasilBigSmall;
    [SerializeField]
    private GameObject PesanPertamaCanvas;
    [SerializeField]
    private TextMeshProUGUI PesanPertamaText;
    [SerializeField]
    private GameObject ChatCanvas;
    [SerializeField]
    private TextMeshProUGUI Chatting;

    [SerializeField]
    private GameObject loading;

    private string Port;
    private string Sekarang;
    private string Kemarin;
    private const float refreshRate = 3.0f;

    /// <summary>
    /// Set in Awake, so other scripts reach this panel through MenuPanel.instance; if several
    /// panels wake, it holds the last one.
    /// </summary>
    public static MenuPanel instance;
    private int PosisiKartu;
    private int PosisiKartuFlash;
    [SerializeField]
    private TextMeshProUGUI TextBerjalan;
    private TextMeshProUGUI m_cloneTextObject;
    private RectTransform m_textRectTransform;
    /// <summary>
    /// Sent back to the announcement service as NoWin, together with tempPengumuman as NoPeng, so
    /// the server knows which texts were already shown.
    /// </summary>
    private int tempWinner;
    /// <summary>
    /// Update moves the strip only while this is true; getAnnouncement clears it while a request
    /// runs and sets it again once a reply or a failure arrives.
    /// </summary>
    private bool okToScroll;
    private float lebar;
    /// <summary>
    /// The strip is placed at x = -scrollPosition, so the starting value of -326 puts it at x 326,
    /// and it moves left as the value grows.
    /// </summary>
    private float scrollPosition;
    private Vector3 startPosition;

    private int AcakMusik;
    private float timer;

    private void Awake()
    {
        instance = this;
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        // Losing focus ends auto bet, so rounds don't keep playing while the app is in the
        // background; StopAutoBet does nothing when auto bet is already off ("N").
        if (!focusStatus)
        {
            StopAutoBet();
        }
    }

    // Use this for initialization
    void Start()
    {
        // The camera aspect is forced to ratioWidth / ratioHeight (18 / 9 = 2 by default),
        // whatever the real screen ratio is.
        Camera.main.aspect = (ratioWidth / ratioHeight);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Username.text = DataGlobal.instance.Username;
        // A deposit of exactly "0" is shown as it stands; any other value goes through
        // BankScript.UbahAngka, and other code reads it back with spaces stripped.
        if (DataGlobal.instance.Deposit == "0")
        {
            Deposit.text = "0";
        }
        else
        {
            UbahAngka(Deposit, DataGlobal.instance.Deposit);
        }

        // Port identifies this session to CekPortCoroutine, LogoutCoroutine and KeluarCoroutine.
        Port = DataGlobal.instance.Port;
        // CekTanggal starts AwalMain only after its own request succeeds, so the table state loads
        // after the date is known.
        StartCoroutine(CekTanggal());

        m_textRectTransform = TextBerjalan.GetComponent<RectTransform>();

        startPosition = m_textRectTransform.position;
        scrollPosition = -326f;
        // Starts a ping loop: StartPing polls every 0.05 s until the ping is done and then calls
        // CheckPing again, so pings run back to back for as long as this object lives.
        CheckPing("https://ping.example/");
        UpdateAnnouncement();
    }

    public void CheckPing(string ip)
    {
        StartCoroutine(StartPing(ip));
    }
    IEnumerator StartPing(string ip)
    {
        WaitForSeconds f = new WaitForSeconds(0.05f);
        Ping p = new Ping(ip);

        while (p.isDone == false)
        {
            yield return f;
        }
        CheckPing(ip);
    }

    void UpdateAnnouncement()
    {
        try
        {
            // If starting the coroutine throws, it is started one more time; an exception from
            // that second start is not caught here.
            this.StartCoroutine(getAnnouncement());
        }
        catch (Exception)
        {
            this.StartCoroutine(getAnnouncement());
        }
    }

    IEnumerator getAnnouncement()
    {
        okToScroll = false;
        WWWForm form = new WWWForm();
        // The reply to this post has the form number#number#text; the two numbers are stored and
        // sent back on the next request.
        form.AddField("NoPeng", tempPengumuman.ToString());
        form.AddField("NoWin", tempWinner.ToString());
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Pengumuman, form);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            // The text shown scrolls on, and the next one is asked for once it has left the view.
            okToScroll = true;
            yield break;
        }
        string[] pjg = www.downloadHandler.text.Split('#');
        tempPengumuman = int.Parse(pjg[0]);
        tempWinner = int.Parse(pjg[1]);
        TextBerjalan.text = pjg[2];
        // Win sounds play only while MusicWin is false, and only the first matching test counts:
        // any text containing "STR" picks one of the four straight flush sounds, otherwise "5K",
        // then "RF". A text holding both STR and RF plays only a straight flush sound.
        if (!DataGlobal.instance.MusicWin)
        {
            if (TextBerjalan.text.Contains("STR") || TextBerjalan.text.Contains("STRM") || TextBerjalan.text.Contains("JPSTR"))
            {
                // random.Next(4) gives 0 to 3, which picks "1" to "4" from MusicWinColokStrfTb.
                AcakMusik = random.Next(MusicWinColokStrfTb.Length);
                MusicAcak = MusicWinColokStrfTb[AcakMusik];
                if (MusicAcak == "1")
                {
                    DataGlobal.instance.SoundWinStrfTb1();
                }
                else if (MusicAcak == "2")
                {
                    DataGlobal.instance.SoundWinStrfTb2();
                }
                else if (MusicAcak == "3")
                {
                    DataGlobal.instance.SoundWinStrfTb3();
                }
                else if (MusicAcak == "4")
                {
                    DataGlobal.instance.SoundWinStrfTb4();
                }
            }
            else if (TextBerjalan.text.Contains("5K") || TextBerjalan.text.Contains("5KM") || TextBerjalan.text.Contains("JP5K"))
            {
                DataGlobal.instance.SoundWin5kTb();
            }
            else if (TextBerjalan.text.Contains("RF") || TextBerjalan.text.Contains("RFM") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.SoundWinRfTb();
            }
        }
        // The text width sets when Update counts the strip as fully past and asks for the next
        // text.
        lebar = TextBerjalan.preferredWidth;
        okToScroll = true;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // timer is set back to 0 only here, right after masukExt is called, so with the default
        // waitTime masukExt runs every 7200 seconds of frames.
        if (timer > waitTime)
        {
            timer = 0;
            masukExt();
        }
        if (okToScroll)
        {
            if (TextBerjalan.gameObject.activeSelf == false)
            {
                TextBerjalan.gameObject.SetActive(true);
            }
            // The height is fixed at 152. The speed is scrollSpeed × 9 units a second, 90 by
            // default. A text 500 wide runs from -326 to past 826, which is 1152 units and about
            // 12.8 seconds.
            m_textRectTransform.localPosition = new Vector3(-scrollPosition, 152, startPosition.z);
            scrollPosition += (scrollSpeed * 9f) * Time.deltaTime;

            // The strip is hidden until the next reply sets okToScroll, and then the block above
            // shows it again from x 326.
            if (scrollPosition > (lebar + 326))
            {
                scrollPosition = -326;
                TextBerjalan.gameObject.SetActive(false);
                UpdateAnnouncement();
            }
        }
        time += Time.deltaTime;
        if (time >= interpolationPeriod)
        {
            // The period is subtracted rather than reset to 0, so the time left over carries into
            // the next period and checks stay about interpolationPeriod apart.
            time = time - interpolationPeriod;
            StartCoroutine(CekPortCoroutine());
            if (CekKirimanDeposit)
            {
                // Only one deposit check runs at a time: the flag is cleared here and set again in
                // CekDepositCoroutine once its reply arrives.
                CekKirimanDeposit = false;
                try
                {
                    StartCoroutine(CekDepositCoroutine());
                }
                catch (Exception)
                {
                    StartCoroutine(CekDepositCoroutine());
                }
            }
        }
    }

    public void KartuFlashStop()
    {
        // Stops a running card flash and leaves FlashAktifOrNot true, so KartuFlashStart may start
        // it again later; FormMain is cleared in every case.
        if (IsInvoking("KartuFlash"))
        {
            CancelInvoke("KartuFlash");
            ResetFlash();
            FlashAktifOrNot = true;
        }
        FormMain = false;
    }

    public void KartuFlashStart()
    {
        // The flash runs only while the credit label is shown and reads "0". It starts after one
        // second and repeats every KecepatanBukaanKartuFlash seconds from the first card, because
        // PosisiKartuFlash is set back to 0.
        if (AngkaCredit.gameObject.activeSelf == true && AngkaCredit.text == "0")
        {
            if (IsInvoking("KartuFlash") == false && FlashAktifOrNot == true)
            {
                PosisiKartuFlash = 0;
                InvokeRepeating("KartuFlash", 1, KecepatanBukaanKartuFlash);
                FlashAktifOrNot = true;
            }
            // FormMain is set even when the flash was already running.
            FormMain = true;
        }
    }

    public IEnumerator CekTanggal()
    {
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.CekTanggal);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            // A failed request is retried after interpolationPeriod, and AwalMain is not started
            // until one succeeds.
            StartCoroutine(Ulangi(CekTanggal));
            yield break;
        }
        // Sekarang takes the day from characters 8–9, the month from 5–6 and the year from 0–3,
        // which suits a separated year-month-day string. Kemarin takes 6–7, 4–5 and 0–3, which
        // suits one without separators. Both come out as day-month-year.
        string[] pjg = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        Sekarang = pjg[0].Substring(8, 2) + "-" + pjg[0].Substring(5, 2) + "-" + pjg[0].Substring(0, 4);
        Kemarin = pjg[1].Substring(6, 2) + "-" + pjg[1].Substring(4, 2) + "-" + pjg[1].Substring(0, 4);
        yield return null;
        StartCoroutine(AwalMain());
    }

    public IEnumerator AwalMain()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.AwalMain, form);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            StartCoroutine(Ulangi(AwalMain));
            yield break;
        }
        // A plain "null" reply means there is no saved round, so fresh cards are dealt; any other
        // reply is a round to restore, and the win sounds are stopped first.
        if (www.downloadHandler.text == "null")
        {
            AwalKartu();
        }
        else
        {
            DataGlobal.instance.MusicWin = false;
            DataGlobal.instance.StopSound();
            string[] pjg = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
            // The table number is padded to three digits: 7 becomes "007", 42 becomes "042", and
            // 123 stays "123".
            if (int.Parse(pjg[0]) < 10)
            {
                Meja.text = "00" + pjg[0];
            }
            else if (int.Parse(pjg[0]) > 9 && int.Parse(pjg[0]) < 100)
            {
                Meja.text = "0" + pjg[0];
            }
            else
            {
                Meja.text = pjg[0];
            }
            AngkaFull.text = pjg[1];

            AngkaCredit.text = pjg[2];
            UbahAngka(BetSatu, pjg[3]);
            UbahAngka(BetDua, pjg[4]);
            UbahAngka(BetTiga, pjg[5]);
            UbahAngka(BetEmpat, pjg[6]);
            NilaiBonusRoyalFlush.text = pjg[7];
            NilaiBonus5ofAKing.text = pjg[8];
            NilaiBonusStraightFlush.text = pjg[9];
            NilaiBonus4ofAKing.text = pjg[10];
            NilaiBonusFullHouse.text = pjg[11];
            NilaiRoyalFlush.text = pjg[12];
            NilaiAKingOf5.text = pjg[13];
            NilaiStraightFlush.text = pjg[14];
            NilaiAKingOf4.text = pjg[15];
            NilaiFullHouse.text = pjg[16];
            NilaiFlush.text = pjg[17];
            NilaiStraight.text = pjg[18];
            NilaiAKingOf3.text = pjg[19];
            NilaiPair2.text = pjg[20];
            NilaiAcePair.text = pjg[21];
            if (pjg[22] == "0")
            {
                Deposit.text = "0";
            }
            else
            {
                UbahAngka(Deposit, pjg[22]);
            }

            // bPlay is the stake that Kurang takes off the credit for each play.
            bPlay = pjg[27];
            DataGlobal.instance.RoomTable = pjg[23];
            Room.text = pjg[23];

            eData = pjg[24];
            bMouse = pjg[25];
            bKlik = pjg[26];
            lbKali = pjg[28];

            // A multiplier of "1" leaves BetRoom as it is; any other value is shown as "x"
            // followed by the value, so "5" shows "x5".
            if (pjg[28] != "1")
            {
                if (pjg[28] == "10")
                {
                    BetRoom.text = "x10";
                }
                else if (pjg[28] == "20")
                {
                    BetRoom.text = "x20";
                }
                else
                {
                    BetRoom.text = "x" + pjg[28];
                }
                BetRoom.gameObject.SetActive(true);
            }
            eBet = pjg[29];
            lbKodeJP = pjg[30];

            // The restored eData goes through the same card reading as a live deal.
            lanjutBacaKartuLagi();
        }
        yield return null;
    }

    public void lanjutBacaKartuLagi()
    {
        showing();
        // The first 14 characters of eData hold seven two-character card codes, read here into
        // bSatu to bTujuh.
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);
        ptgKartu = eData.Split(' ');

        // The colok values are cleared before reading, so values from an earlier round don't carry
        // over.
        Colok1 = "";
        Colok2 = "";
        Colok3 = "";
        TutupColok1 = "";
        TutupColok2 = "";
        TutupColok3 = "";

        // With six space-separated parts, StepKartu and KartuSmart are parts 4 and 5; otherwise
        // they are parts 3 and 4. Either way, for five or six parts they are the last two parts,
        // which is what step2 reads.
        if (ptgKartu.Length == 6)
        {
            StepKartu = ptgKartu[4];
            KartuSmart = ptgKartu[5];

            scanKembarlanjutBacaKartuLagi();
        }
        else
        {
            StepKartu = ptgKartu[3];
            KartuSmart = ptgKartu[4];
            lanjutBacaKartuLagi2();
        }
    }

    public string bSatu = "", bDua = "", bTiga = "", bEmpat = "", bLima = "", bEnam = "", bTujuh = "";
    public string eData = "";
    private string eBet = "";
    /// <summary>
    /// bMouse and bKlik come from fields 25 and 26 of the restored state; TimerAutoBet collects a
    /// win with bet() when bKlik is "1" and bMouse is "9".
    /// </summary>
    private string bMouse = "0";
    private string bKlik = "0";
    public string bPlay = "0";
    public string lbKali = "1";
    private string lbKodeJP = "B";
    /// <summary>
    /// eStatus and eStatusJP default to "B", the same "no jackpot" code that KodeJP returns.
    /// </summary>
    private string eStatus = "B";
    private string eStatusJP = "JP B";
    private string bType = "0";
    private string lbType = "0";
    private string bTimer = "0";
    private string lbTimer = "0";
    private string lbTimerJP = "0";
    private string lbJPnya = "0";
    private string eScan = "0";
    private string lbCreditAwal = "0";
    private string lbDepositAwal = "0";
    private string lbKecil = "";
    private string lbABonus = "0";
    private string lbGantiColok = "TDK";
    private string keterangan = "";
    private string StepKartu = "";
    private string KartuSmart = "";
    private string Colok1 = "", Colok2 = "", Colok3 = "";
    private string TutupColok1 = "", TutupColok2 = "", TutupColok3 = "";
    /// <summary>
    /// "N" means auto bet is off; with "S" or "F", BukaKartu123 counts JmlPutaran down each round.
    /// </summary>
    public string TipeAutoBet = "N";
    private string TipeAutoBetPlay = "0";
    public string JmlPutaran = "0";
    private string PilihanGame = "";
    private bool Pilihan = true;
    private bool FormMain;
    private string MusicAcak = "";
    /// <summary>
    /// Win sounds to pick from: "1" and "2" for four of a kind and straight flush, "1" to "4" for
    /// the colok full house and the running text.
    /// </summary>
    private string[] MusicWin4KStrf = { "1", "2" };
    private string[] MusicWinColokStrfTb = { "1", "2", "3", "4" };
    /// <summary>
    /// One shared generator is used, so successive picks come from the same sequence instead of new
    /// seeds each time.
    /// </summary>
    private System.Random random = new System.Random();
    [SerializeField]
    private float KecepatanBukaanKartu = 0.3f, KecepatanBukaanKartuFlash = 0.2f;
    [SerializeField]
    private Color warnaGelap = Color.gray;
    private int tempPengumuman;
    /// <summary>
    /// Seconds between session checks (and deposit checks while CekKirimanDeposit is set).
    /// </summary>
    [SerializeField]
    private float interpolationPeriod = 3f;
    private float time;
    /// <summary>
    /// Two hours without a round close the game (masukExt).
    /// </summary>
    [SerializeField]
    private float waitTime = 7200f;
    [SerializeField]
    private float scrollSpeed = 10f;
    [SerializeField]
    float ratioWidth = 18, ratioHeight = 9;
    /// <summary>
    /// Cleared while a deposit check is in flight, so Update starts no second check until the reply
    /// arrives.
    /// </summary>
    private bool CekKirimanDeposit = true;
    /// <summary>
    /// Multipliers of the round's bets for ROYAL FLUSH, 5 OF A KIND, STR FLUSH, 4 OF A KIND,
    /// FULLHOUSE, FLUSH, STRAIGHT, 3 OF A KIND, 2 PAIR and ACE PAIR.
    /// </summary>
    private int[] KaliHadiah = { 500, 250, 120, 50, 7, 5, 3, 2, 1, 1 };

    private void UbahAngka(TextMeshProUGUI Label, string Angka)
    {
        // Formats the number through BankScript; the result may hold spaces, which callers strip
        // before parsing.
        BankScript.UbahAngka(Label, Angka);
    }

    private void NilaiBet()
    {
        // The spaces added by UbahAngka are removed before parsing; text that is still not a whole
        // number makes int.Parse throw.
        bet01 = int.Parse(BetSatu.text.Replace(" ", ""));
        bet02 = int.Parse(BetDua.text.Replace(" ", ""));
        bet03 = int.Parse(BetTiga.text.Replace(" ", ""));
        bet04 = int.Parse(BetEmpat.text.Replace(" ", ""));
    }

    /// <summary>
    /// Takes one stake off the credit.
    /// </summary>
    private void Kurang()
    {
        // The credit label holds plain digits, so it is parsed without stripping spaces. With
        // credit "100" and bPlay "5", the label becomes "95".
        kredit = int.Parse(AngkaCredit.text);
        AngkaCredit.text = Convert.ToString(kredit - int.Parse(bPlay));
    }

    /// <summary>
    /// Locks bet and release for the reveal that follows; the reveal unlocks them at its end.
    /// </summary>
    private void Tambah1()
    {
        TombolBet.interactable = false;
        TombolLepas.interactable = false;
    }

    /// <summary>
    /// The win table shows what each hand pays for the bets placed so far.
    /// </summary>
    private void Bonus()
    {
        // Each payout is the sum of the four bets times its KaliHadiah entry. Bets of 10, 20, 0
        // and 0 give a total of 30, so royal flush shows 15000 and ace pair shows 30.
        NilaiBet();
        int total = bet01 + bet02 + bet03 + bet04;
        TextMeshProUGUI[] nilai = { NilaiRoyalFlush, NilaiAKingOf5, NilaiStraightFlush, NilaiAKingOf4, NilaiFullHouse, NilaiFlush, NilaiStraight, NilaiAKingOf3, NilaiPair2, NilaiAcePair };
        for (int i = 0; i < nilai.Length; i++)
        {
            nilai[i].text = Convert.ToString(total * KaliHadiah[i]);
        }
    }

    private void OnOffCoinInOut()
    {
        // Coin in needs a deposit and coin out needs credit; both tests compare against the label
        // text "0".
        TombolCoinIn.interactable = Deposit.text != "0";
        TombolCoinOut.interactable = AngkaCredit.text != "0";
    }

    /// <summary>
    /// Takes a "KARTU" deal, which carries no jackpot code.
    /// </summary>
    private void AcakKartu()
    {
        lbKodeJP = "B";
        lanjutBacaDariServer();
    }

    private string KodeJP(string[] ds)
    {
        // Only a KIRIMAN reply with one of the listed codes in its third field keeps that code, so
        // "J4K" stays "J4K" while an unknown code becomes "B". Because && short-circuits, other
        // replies don't need a third field.
        if (ds[0] == "KIRIMAN" && (ds[2] == "J4K" || ds[2] == "JSTRF" || ds[2] == "J5K" || ds[2] == "JRF" || ds[2] == "RF+4K" || ds[2] == "5K1J" || ds[2] == "5K+4K" || ds[2] == "STRF+4K" || ds[2] == "4K+4K"))
        {
            return ds[2];
        }
        return "B";
    }

    /// <summary>
    /// Starts again, after interpolationPeriod, a coroutine whose request failed.
    /// </summary>
    IEnumerator Ulangi(Func<IEnumerator> coroutine)
    {
        // There is no retry limit: a request that keeps failing is tried again every
        // interpolationPeriod seconds for as long as this object lives.
        yield return new WaitForSeconds(interpolationPeriod);
        StartCoroutine(coroutine());
    }

    private UnityWebRequest KirimStep(string alamat)
    {
        WWWForm form = new WWWForm();
        // The table number is parsed back to an int, so "007" is sent as "7"; every field is
        // encrypted, and the caller disposes the request through its using.
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("data", AESEncrypt.Encrypt(eData));
        return UnityWebRequest.Post(alamat, form);
    }

    /// <summary>
    /// Refuses the deal and takes the new one as KirimData takes its reply.
    /// </summary>
    IEnumerator step()
    {
        using UnityWebRequest www = KirimStep(DataStatic.Step);
        // A failed request is retried from the start, which builds a new form from the current
        // labels and eData.
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            StartCoroutine(Ulangi(step));
            yield break;
        }
        string[] ds = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        if (ds[0] == "KARTU")
        {
            // A KARTU reply is a plain deal, so the scan state is reset; KIRIMAN keeps eScan and
            // takes its jackpot code from KodeJP. Replies of any other kind are ignored.
            eScan = "0";
            eData = ds[1];
            AcakKartu();
        }
        else if (ds[0] == "KIRIMAN")
        {
            eData = ds[1];
            lbKodeJP = KodeJP(ds);
            lanjutBacaDariServer();
        }
    }

    /// <summary>
    /// The colok changed before the first stake: new cards are dealt for the bets already placed,
    /// and the round goes on with the first reveal.
    /// </summary>
    IEnumerator step2()
    {
        using UnityWebRequest www = KirimStep(DataStatic.Step2);
        // The first field of the reply is not checked: every successful reply is read as a deal,
        // and ds[1] must be present.
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            StartCoroutine(Ulangi(step2));
            yield break;
        }
        string[] ds = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        // Any pending TimerRefresh calls are cancelled before the new cards are read.
        CancelInvoke("TimerRefresh");
        eData = ds[1];
        lbKodeJP = KodeJP(ds);
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);
        ptgKartu = eData.Split(' ');
        // StepKartu and KartuSmart are always the last two parts here, whatever the part count.
        StepKartu = ptgKartu[ptgKartu.Length - 2];
        KartuSmart = ptgKartu[ptgKartu.Length - 1];
        // The colok-change mark goes back to "TDK" once the new cards are in.
        lbGantiColok = "TDK";
        BukaKartu123();
    }

    /// <summary>
    /// Counts the auto-bet rounds down and starts the reveal of cards 1 and 3.
    /// </summary>
    private void BukaKartu123()
    {
        // In auto bet a round count of "3" becomes "2" and is shown on the button; "00" is never
        // counted down, and "0" stops auto bet through TimerAutoBet.
        if (TipeAutoBet == "S" || TipeAutoBet == "F")
        {
            if (JmlPutaran != "00")
            {
                JmlPutaran = Convert.ToString(int.Parse(JmlPutaran) - 1);
                TextAutoBetOn.text = JmlPutaran;
            }
        }
        // The colok is locked while Kartu123 runs, first at once and then every
        // KecepatanBukaanKartu seconds.
        TombolColok.interactable = false;
        InvokeRepeating("Kartu123", 0, KecepatanBukaanKartu);
    }

    /// <summary>
    /// Next step of auto bet after a round or a win: a waiting win is collected, otherwise the
    /// next round starts, until JmlPutaran has run down to "0".
    /// </summary>
    void TimerAutoBet()
    {
        // A waiting win is collected before any count check, so the last round's win is still
        // taken when JmlPutaran is "0".
        if (bKlik == "1" && bMouse == "9")
        {
            bet();
        }
        else if (JmlPutaran == "0")
        {
            NonAutoBet();
        }
        else
        {
            play();
        }
    }

    void TimerAutoBetBeli()
    {
        // Plays while there is credit and deals when the credit label reads "0".
        if (AngkaCredit.text != "0")
        {
            play();
        }
        else
        {
            deal();
        }
    }

    void TimerAutoBetJual()
    {
        deal();
    }

    public void StopAutoBet()
    {
        if (TipeAutoBet != "N")
        {
            NonAutoBet();
        }
    }

    public void NonAutoBet()
    {
        // All three auto-bet timers are cancelled, because only the one that was started can be
        // pending, and any of them may be.
        CancelInvoke("TimerAutoBet");
        CancelInvoke("TimerAutoBetBeli");
        CancelInvoke("TimerAutoBetJual");
        TipeAutoBet = "N";
        JmlPutaran = "0";
        TombolAutoBetOn.gameObject.SetActive(true);
        TombolAutoBetOff.gameObject.SetActive(false);
        TextAutoBetOn.text = "";
        ImageAutoBetOn.SetActive(false);
        // Auto bet ends with the bet button enabled and the count cleared to "0".
        TombolBet.interactable = true;
    }

    IEnumerator ShowPesanPertama()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PesanPertama, form);
        yield return www.SendWebRequest();
        // The reply is decrypted and shown without checking the request result.
        PesanPertamaText.text = AESEncrypt.Decrypt(www.downloadHandler.text);
    }

    public void StartCekPesan()
    {
        // Polls for operator messages after one second and then every refreshRate seconds, until
        // CekPesanCoroutine sees "1".
        InvokeRepeating("CekPesan", 1f, refreshRate);
    }

    void CekPesan()
    {
        StartCoroutine(CekPesanCoroutine());
    }

    /// <summary>
    /// A "1" reply means the operator has written: polling stops and the chat opens.
    /// </summary>
    IEnumerator CekPesanCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPesan, form);
        yield return www.SendWebRequest();
        if (www.downloadHandler.text == "1")
        {
            CancelInvoke("CekPesan");
            Chatting.text = "";
            ChatCanvas.SetActive(true);
        }
    }

    /// <summary>
    /// A plain "0" reply means the session of this Port ended, so the app quits.
    /// </summary>
    IEnumerator CekPortCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPort, form);
        // Any reply other than a plain "0", a failure included, leaves the session running.
        yield return www.SendWebRequest();
        if (www.downloadHandler.text == "0")
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// The reply is the amount credited to the deposit since the last check, "0" when none.
    /// </summary>
    IEnumerator CekDepositCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekDeposit, form);
        yield return www.SendWebRequest();
        // The flag is set again before the reply is read, so the next check can start even when
        // this one failed.
        CekKirimanDeposit = true;
        if (www.downloadHandler.text != "0")
        {
            KirimanDeposit = int.Parse(www.downloadHandler.text);
            // The new amount is added to the shown deposit with its spaces stripped: a shown
            // deposit that parses to 1000 plus a reply of 250 becomes 1250 and is formatted again.
            deposit = int.Parse(Deposit.text.Replace(" ", "")) + KirimanDeposit;
            UbahAngka(Deposit, Convert.ToString(deposit));
            TombolCoinIn.interactable = true;
            PesanBonusCoin.instance.PopupText("DEPOSIT " + KirimanDeposit + " TELAH MASUK");
        }
    }

    IEnumerator LogoutCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Logout, form);
        // The app quits three seconds after the request ends, whether or not it succeeded.
        yield return www.SendWebRequest();
        yield return new WaitForSeconds(3f);
        Application.Quit();
    }

    /// <summary>
    /// Pays the credit out to the deposit, frees the table and ends the session.
    /// </summary>
    IEnumerator KeluarCoroutine(int kreditKeluar)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("credit", AESEncrypt.Encrypt(Convert.ToString(kreditKeluar)));
        // The deposit is sent as plain digits, with the spaces added by UbahAngka removed.
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Keluar, form);
        yield return www.SendWebRequest();
        // As with logout, the app quits three seconds after the request ends, whatever the reply.
        yield return new WaitForSeconds(3f);
        Application.Quit();
    }
}
