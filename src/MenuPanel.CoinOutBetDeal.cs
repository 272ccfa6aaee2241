/*
 * Moves money and cards through the table panel: it cashes credit out to the deposit, stakes the
 * four bets in turn, shows cards and reports each change to the server. The string fields bMouse
 * and bKlik act as a shared stage marker. coinOut, bet, deal and play all branch on it, and
 * Kartu123 moves bMouse to "1" once the opening cards are shown. Stakes live in the UI texts
 * themselves (AngkaCredit, BetSatu to BetEmpat, Deposit), so values are parsed from those texts
 * and written back at every step. Card reveals run as repeated Invoke callbacks stepped by
 * counters, and the server reports built here are encrypted form POSTs whose replies are not read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine.Networking;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Cashes whole hundreds of credit into the deposit at the current multiplier and keeps the
    /// remainder as credit. Nothing happens while a TimerNilai call is still scheduled, such as the
    /// one bet queues, or when bMouse is outside "0" to "4".
    /// </summary>
    public void coinOut()
    {
        if (IsInvoking("TimerNilai") == false)
        {
            if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3" || bMouse == "4") 
            {
                // Deposit may be shown with spaces as separators, so they are stripped before
                // parsing; a text that is not a number throws here.
                deposit = int.Parse(Deposit.text.Replace(" ", ""));
                kredit = int.Parse(AngkaCredit.text);
                // Example: credit 350 with lbKali 10 gives batas 50 and hasil 300 * 10 = 3000, so
                // the deposit grows by 3000 and 50 credits stay. Credit 37 gives batas 37 and
                // hasil 0.
                batas = kredit % 100;
                Kali = int.Parse(lbKali);
                hasil = (kredit - batas) * Kali;

                // For non-negative credit this holds only when at least 100 credits are held;
                // below that nothing moves to the deposit, but the credit is still rewritten as
                // the same remainder.
                if (kredit > batas)
                {
                    MusicManager.instance.SoundCoinAmbil();
                    deposit = deposit + hasil;
                    if (deposit == 0)
                    {
                        Deposit.text = "0";
                    }
                    else
                    {
                        // The assignment inside the argument writes the new deposit into
                        // Deposit.text before UbahAngka is handed the same string.
                        UbahAngka(Deposit, Deposit.text = Convert.ToString(deposit));
                    }
                    
                    TombolCoinIn.interactable = true;
                }

                // Runs in both branches, leaving only the remainder below 100 on the credit
                // display.
                AngkaCredit.text = Convert.ToString(batas);

                if (AngkaCredit.text == "0")
                {
                    TombolAutoBet.interactable = false;
                    TombolBet.interactable = false;
                    // With no credit and no stake on any of the four bets, Mati starts the card
                    // flashing and only exit stays available. The IsInvoking check keeps a second
                    // KartuFlash repeat from being scheduled.
                    if (BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0" && IsInvoking("KartuFlash") == false)
                    {
                        Mati();
                        TombolExit.interactable = true;
                        TombolGantung.interactable = false;
                    }
                }                
                TombolCoinOut.interactable = false;
                // StartCoroutine runs KeluarCoin up to its first yield right away, so the form
                // captures the credit and deposit texts already updated above.
                StartCoroutine(KeluarCoin());
            }
        }
    }

    /// <summary>
    /// Reports a cash-out to DataStatic.KeluarCoin with every field passed through
    /// AESEncrypt.Encrypt. kreditakhir is the remaining credit times lbKali; for example, 50
    /// credits at 10 gives 500. The reply is not examined, and the using declaration disposes the
    /// request when the coroutine finishes.
    /// </summary>
    IEnumerator KeluarCoin()
    {
        NilaiCredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("kredit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        form.AddField("kreditakhir", AESEncrypt.Encrypt(Convert.ToString(NilaiCredit * Kali)));
        // Round-trips Meja.text through Int32.Parse, so a table label that is not an integer
        // throws before anything is sent, and leading zeros are dropped.
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihanGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        form.AddField("am", AESEncrypt.Encrypt(TipeAutoBet));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KeluarCoin, form);
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Builds the same encrypted fields as KeluarCoin for a coin-in and posts them to
    /// DataStatic.MasukCoin. The field set is the same and only the position of deposit differs.
    /// </summary>
    IEnumerator MasukCoin()
    {
        NilaiCredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("kredit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("kreditakhir", AESEncrypt.Encrypt(Convert.ToString(NilaiCredit * Kali)));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihanGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        form.AddField("am", AESEncrypt.Encrypt(TipeAutoBet));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukCoin, form);
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Gives the paytable labels and values a look of alternating yellow and white, in contrast to
    /// the all-red of Merah.
    /// </summary>
    void Mati()
    {
        eN.color = Color.yellow;
        Je.color = Color.white;
        eX.color = Color.yellow;
        Dua.color = Color.white;
        RoyalFlush.color = Color.yellow;
        AKingOf5.color = Color.white;
        StraightFlush.color = Color.yellow;
        AKingOf4.color = Color.white;
        NilaiRoyalFlush.color = Color.yellow;
        NilaiAKingOf5.color = Color.white;
        NilaiStraightFlush.color = Color.yellow;
        NilaiAKingOf4.color = Color.white;

        // The card flash starts only on the main form. It restarts from position 0, first fires
        // after one second and repeats every KecepatanBukaanKartuFlash seconds, and
        // FlashAktifOrNot records that it is on.
        if (FormMain == true)
        {
            PosisiKartuFlash = 0;
            InvokeRepeating("KartuFlash", 1, KecepatanBukaanKartuFlash);
            FlashAktifOrNot = true;
        }
    }
    /// <summary>
    /// Reverses Mati: it stops and resets the flash only if it is actually running, then paints the
    /// paytable red whether or not a flash was active.
    /// </summary>
    void Hidup()
    {
        if (IsInvoking("KartuFlash") == true)
        {
            CancelInvoke("KartuFlash");
            ResetFlash();
            FlashAktifOrNot = false;
        }
        Merah();
    }
    void Merah()
    {
        eN.color = Color.red;
        Je.color = Color.red;
        eX.color = Color.red;
        Dua.color = Color.red;
        RoyalFlush.color = Color.red;
        AKingOf5.color = Color.red;
        StraightFlush.color = Color.red;
        AKingOf4.color = Color.red;
        NilaiRoyalFlush.color = Color.red;
        NilaiAKingOf5.color = Color.red;
        NilaiStraightFlush.color = Color.red;
        NilaiAKingOf4.color = Color.red;
    }
    /// <summary>
    /// Clears every card slot in Kartu on all rows, not just the posisiBerapa row.
    /// </summary>
    void HapusKartu()
    {
        foreach (SpriteRenderer wanita in Kartu)
        {
            wanita.sprite = null;
        }
    }

    /// <summary>
    /// Hides BackgroundLogo; Kartu123 calls this as dealing begins, and BackgroundNonAktif below
    /// shows the logo again.
    /// </summary>
    void BackgroundAktif()
    {
        BackgroundLogo.gameObject.SetActive(false);
    }
    void BackgroundNonAktif()
    {
        BackgroundLogo.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles the bet button by dispatching on bKlik. In stage "0" with TipeAutoBet "N", it either
    /// shuts play down when credit is gone or places the next stake through play. In stage "1", the
    /// value of bMouse picks which timer or counting routine runs.
    /// </summary>
    public void bet()
    {
        if (bKlik == "0")
        {
            if (TipeAutoBet == "N")
            {
                // With credit "0" and a first bet already placed, nothing happens; play is reached
                // only while some credit remains and bMouse is "0" to "3".
                if (AngkaCredit.text == "0")
                {
                    if (BetSatu.text == "0" && IsInvoking("KartuFlash") == false)
                    {
                        TombolExit.interactable = true;
                        TombolGantung.interactable = false;
                        Mati();
                        return;
                    }
                }

                else if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3")
                {
                    play();
                    return;
                }
            }
        }

        else if (bKlik == "1")
        {
            if(bMouse == "9")
            {
                MusicManager.instance.SoundWinHarian();
                TombolBesarKecil.interactable = false;
                TombolBet.interactable = false;
                TombolLepas.interactable = false;
                // The buttons are disabled before TimerNilai is queued, and coinOut refuses to run
                // while that call is pending.
                Invoke("TimerNilai", 0.02f);
            }

            else if(bMouse == "5")
            {
                // Moving bMouse to "7" first means a repeated press no longer matches "5", so
                // Nilaicepat is queued only once from this state.
                bMouse = "7";
                MusicManager.instance.SoundDipercepat();
                Invoke("Nilaicepat", 0.2f);
            }

            else if (bMouse == "8")
            {
                TipeAutoBetPlay = "0";
                // Unlike the other two cases, this runs NilaicepatJP immediately instead of
                // through Invoke, after switching TipeAutoBetPlay to "0".
                NilaicepatJP();
            }
        }
    }

    /// <summary>
    /// Starts the card reveal for the current stage without taking a stake. For stage "1", "2" or
    /// "3", it shows the matching bet label if it holds a positive amount and starts the matching
    /// KartuKanan repeat with no delay.
    /// </summary>
    public void deal()
    {
       if (bKlik == "0")
        {
            if(bMouse == "1")
            {
                if(int.Parse(BetDua.text.Replace(" ", "")) > 0)
                {
                    BetDua.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan56724", 0, KecepatanBukaanKartu);
            }
            else if (bMouse == "2")
            {
                if (int.Parse(BetTiga.text.Replace(" ", "")) > 0)
                {
                    BetTiga.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan6724", 0, KecepatanBukaanKartu);
            }
            else if (bMouse == "3")
            {
                if (int.Parse(BetEmpat.text.Replace(" ", "")) > 0)
                {
                    BetEmpat.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan724", 0, KecepatanBukaanKartu);
            }
        }
    }

    /// <summary>
    /// Places the stake for the current stage and starts the next card reveal. Each stage acts only
    /// while its own bet text is still "0", so a second call in the same stage changes nothing. The
    /// full-house bonus grows by ten times each stake, and lbABonus adds up every stake.
    /// </summary>
    void play()
    {
        if (bKlik == "0")
        {
            kredit = int.Parse(AngkaCredit.text);
            if (bMouse == "0")
            {
                if (BetSatu.text == "0")
                {
                    int totalplay = int.Parse(bPlay);

                    // When credit is short, all of it is staked. Example: bPlay 100 and credit 60
                    // put 60 on BetSatu, leave credit "0" and set the full-house bonus to 600.
                    // With credit 250, Kurang is called instead, BetSatu gets 100 and the bonus
                    // becomes 1000.
                    if(kredit < totalplay)
                    {
                        AngkaCredit.text = "0";
                        UbahAngka(BetSatu, kredit.ToString());
                        NilaiBonusFullHouse.text = Convert.ToString(kredit * 10);
                    }
                    else
                    {
                        Kurang();
                        UbahAngka(BetSatu, totalplay.ToString());
                        NilaiBonusFullHouse.text = Convert.ToString(totalplay * 10);
                    }

                    Tambah1();
                    // lbABonus is a running total kept as a string; the stake is read back from
                    // BetSatu.text with spaces removed, added to it, and then Bonus is called.
                    int bonus = int.Parse(lbABonus);
                    int BetSatuya = int.Parse(BetSatu.text.Replace(" ", ""));
                    lbABonus = Convert.ToString(bonus + BetSatuya);
                    Bonus();
                    // When lbGantiColok is "YA", the first reveal goes through the step2
                    // coroutine; otherwise BukaKartu123 handles it.
                    if (lbGantiColok == "YA")
                    {
                        StartCoroutine(step2());
                    }
                    else
                    {
                        BukaKartu123();
                    }

                    return;
                }
            }
            else if (bMouse == "1")
            {
                if (BetDua.text == "0")
                {
                    int BetSatuya = int.Parse(BetSatu.text.Replace(" ", ""));
                    int totalbet = int.Parse(bPlay);
                    int totalfullhouse = int.Parse(NilaiBonusFullHouse.text);
                    BetDua.gameObject.SetActive(true);

                    // Each later bet follows the previous one. If the previous bet was the full
                    // bPlay, this one is bPlay again, or all the credit if less remains. If the
                    // previous bet was short, this one copies it and the credit is lowered by that
                    // amount. Example: bPlay 100, BetSatu 100, credit 60 and a bonus of 1000 give
                    // BetDua 60, credit 0 and a bonus of 1600.
                    if (BetSatuya == totalbet)
                    {
                        if (kredit < totalbet)
                        {
                            AngkaCredit.text = "0";
                            UbahAngka(BetDua, kredit.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((kredit * 10) + totalfullhouse);
                        }
                        else
                        {
                            Kurang();
                            UbahAngka(BetDua, totalbet.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((totalbet * 10) + totalfullhouse);
                        }
                    }
                    else
                    {
                        AngkaCredit.text = Convert.ToString(kredit - BetSatuya);
                        UbahAngka(BetDua, BetSatuya.ToString());
                        NilaiBonusFullHouse.text = Convert.ToString((BetSatuya * 10) + totalfullhouse);
                    }
                    Tambah1();
                    int bonus = int.Parse(lbABonus);
                    int BetDuaya = int.Parse(BetDua.text.Replace(" ", ""));
                    lbABonus = Convert.ToString(bonus + BetDuaya);
                    Bonus();
                    // Kartu45 starts with no delay and repeats every KecepatanBukaanKartu seconds;
                    // stages "2" and "3" below start Kartu6 and Kartu7 the same way.
                    InvokeRepeating("Kartu45", 0, KecepatanBukaanKartu);
                    return;
                }
            }
            else if (bMouse == "2")
            {
                if (BetTiga.text == "0")
                {
                    int BetDuaya = int.Parse(BetDua.text.Replace(" ", ""));
                    int totalbet = int.Parse(bPlay);
                    int totalfullhouse = int.Parse(NilaiBonusFullHouse.text);
                    BetTiga.gameObject.SetActive(true);
                    
                    // Applies the same rule as stage "1", but with BetDua as the previous bet.
                    if (BetDuaya == totalbet)
                    {
                        if (kredit < totalbet)
                        {
                            AngkaCredit.text = "0";
                            UbahAngka(BetTiga, kredit.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((kredit * 10) + totalfullhouse);
                        }
                        else
                        {
                            Kurang();
                            UbahAngka(BetTiga, totalbet.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((totalbet * 10) + totalfullhouse);
                        }
                    }
                    else
                    {
                        AngkaCredit.text = Convert.ToString(kredit - BetDuaya);
                        UbahAngka(BetTiga, BetDuaya.ToString());
                        NilaiBonusFullHouse.text = Convert.ToString((BetDuaya * 10) + totalfullhouse);
                    }
                    Tambah1();
                    int bonus = int.Parse(lbABonus);
                    int BetTigaya = int.Parse(BetTiga.text.Replace(" ", ""));
                    lbABonus = Convert.ToString(bonus + BetTigaya);
                    Bonus();
                    InvokeRepeating("Kartu6", 0, KecepatanBukaanKartu);
                    return;
                }
            }

            else if (bMouse == "3")
            {
                if (BetEmpat.text == "0")
                {
                    int BetTigaya = int.Parse(BetTiga.text.Replace(" ", ""));
                    int totalbet = int.Parse(bPlay);
                    int totalfullhouse = int.Parse(NilaiBonusFullHouse.text);
                    BetEmpat.gameObject.SetActive(true);

                    // Applies the same rule again, with BetTiga as the previous bet and BetEmpat
                    // receiving the stake.
                    if (BetTigaya == totalbet)
                    {
                        if (kredit < totalbet)
                        {
                            AngkaCredit.text = "0";
                            UbahAngka(BetEmpat, kredit.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((kredit * 10) + totalfullhouse);
                        }
                        else
                        {
                            Kurang();
                            UbahAngka(BetEmpat, totalbet.ToString());
                            NilaiBonusFullHouse.text = Convert.ToString((totalbet * 10) + totalfullhouse);
                        }
                    }
                    else
                    {
                        AngkaCredit.text = Convert.ToString(kredit - BetTigaya);
                        UbahAngka(BetEmpat, BetTigaya.ToString());
                        NilaiBonusFullHouse.text = Convert.ToString((BetTigaya * 10) + totalfullhouse);
                    }
                    Tambah1();
                    int bonus = int.Parse(lbABonus);
                    int BetEmpatya = int.Parse(BetEmpat.text.Replace(" ", ""));
                    lbABonus = Convert.ToString(bonus + BetEmpatya);
                    Bonus();
                    InvokeRepeating("Kartu7", 0, KecepatanBukaanKartu);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Puts the sprite for a two-character card code into slot Nomer of the current row. The first
    /// character is the suit (c, d, h, s, or j for joker) and the second is the rank. Slots are
    /// laid out seven per row, so the index is posisiBerapa * 7 + Nomer. Each suit array holds 13
    /// sprites per mode, with A at 1, J at 10, Q at 11, K at 12 and a digit at its own value.
    /// Example: "hK" with modeBerapa 1, posisiBerapa 2 and Nomer 3 sets Kartu[17] to heart[25].
    /// </summary>
    void TampilKartu(int Nomer, string Data)
    {
        // A code shorter than two characters makes Substring throw; an unknown suit, or a joker
        // other than B or R, leaves the slot unchanged.
        string Tipe = Data.Substring(0, 1);
        string Nomor = Data.Substring(1, 1);

        if (Tipe == "c")
        {
            if (Nomor == "A")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = club[modeBerapa * 13 + 1];
            }
            else if (Nomor == "J")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = club[modeBerapa * 13 + 10];
            }
            else if (Nomor == "Q")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = club[modeBerapa * 13 + 11];
            }
            else if (Nomor == "K")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = club[modeBerapa * 13 + 12];
            }
            else
            {
                // Any other rank character goes through int.Parse, so a letter other than A, J, Q
                // or K throws FormatException.
                Kartu[(posisiBerapa * 7) + Nomer].sprite = club[modeBerapa * 13 + int.Parse(Nomor)];
            }
        }

        else if (Tipe == "d")
        {
            if (Nomor == "A")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = diamond[modeBerapa * 13 + 1];
            }
            else if (Nomor == "J")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = diamond[modeBerapa * 13 + 10];
            }
            else if (Nomor == "Q")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = diamond[modeBerapa * 13 + 11];
            }
            else if (Nomor == "K")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = diamond[modeBerapa * 13 + 12];
            }
            else
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = diamond[modeBerapa * 13 + int.Parse(Nomor)];
            }
        }

        else if (Tipe == "h")
        {
            if (Nomor == "A")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = heart[modeBerapa * 13 + 1];
            }
            else if (Nomor == "J")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = heart[modeBerapa * 13 + 10];
            }
            else if (Nomor == "Q")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = heart[modeBerapa * 13 + 11];
            }
            else if (Nomor == "K")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = heart[modeBerapa * 13 + 12];
            }
            else
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = heart[modeBerapa * 13 + int.Parse(Nomor)];
            }
        }

        else if (Tipe == "s")
        {
            if (Nomor == "A")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = spade[modeBerapa * 13 + 1];
            }
            else if (Nomor == "J")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = spade[modeBerapa * 13 + 10];
            }
            else if (Nomor == "Q")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = spade[modeBerapa * 13 + 11];
            }
            else if (Nomor == "K")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = spade[modeBerapa * 13 + 12];
            }
            else
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = spade[modeBerapa * 13 + int.Parse(Nomor)];
            }
        }

        else if (Tipe == "j")
        {
            // Jokers use two sprites per mode: B sits at modeBerapa * 2 and R at the next index.
            if (Nomor == "B")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = joker[modeBerapa * 2 + 0];
            }
            else if (Nomor == "R")
            {
                Kartu[(posisiBerapa * 7) + Nomer].sprite = joker[modeBerapa * 2 + 1];
            }
        }
    }
    
    /// <summary>
    /// Prepares the jackpot code and the stage values, then starts the table report coroutine.
    /// </summary>
    void masukKartu()
    {
        String Jp = lbKodeJP;

        // Only these jackpot codes are forwarded unchanged; anything else, including null or
        // empty, is sent as "B".
        if (Jp == "J4K" || Jp == "JSTRF" || Jp == "J5K" || Jp == "JRF" || Jp == "RF+4K" || Jp == "STRF+4K" || Jp == "4K+4K")
        {
            Jp = lbKodeJP;
        }

        else
        {
            Jp = "B";
        }

        string Mouse, Klik;

        // When no bet is staked, the stage is reported as "0" and "0" whatever bMouse and bKlik
        // currently hold.
        if (BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0")
        {
            Mouse = "0";
            Klik = "0";
        }
        else
        {
            Mouse = bMouse;
            Klik = bKlik;
        }

        // If starting the coroutine throws, it is started a second time with the same arguments; a
        // second failure is not caught here.
        try
        {
            StartCoroutine(masukKartuCoroutine(Mouse, Klik, Jp));
        }
        catch (Exception)
        {
            StartCoroutine(masukKartuCoroutine(Mouse, Klik, Jp));
        }
    }

    /// <summary>
    /// Builds a full table snapshot and posts it to DataStatic.MasukKartu without reading the
    /// reply. It holds the stakes, bonus and paytable values, deposit, the card data in eData and
    /// the stage, each encrypted with AESEncrypt.Encrypt.
    /// </summary>
    IEnumerator masukKartuCoroutine(String Mouse, String Klik, String Jp)
    {
        WWWForm form = new WWWForm();
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("credit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("bet1", AESEncrypt.Encrypt(BetSatu.text.Replace(" ", "")));
        form.AddField("bet2", AESEncrypt.Encrypt(BetDua.text.Replace(" ", "")));
        form.AddField("bet3", AESEncrypt.Encrypt(BetTiga.text.Replace(" ", "")));
        form.AddField("bet4", AESEncrypt.Encrypt(BetEmpat.text.Replace(" ", "")));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("bnsfull", AESEncrypt.Encrypt(NilaiBonusFullHouse.text));
        form.AddField("royalflush", AESEncrypt.Encrypt(NilaiRoyalFlush.text));
        form.AddField("akindof5", AESEncrypt.Encrypt(NilaiAKingOf5.text));
        form.AddField("strflush", AESEncrypt.Encrypt(NilaiStraightFlush.text));
        form.AddField("akindof4", AESEncrypt.Encrypt(NilaiAKingOf4.text));
        form.AddField("fullhouse", AESEncrypt.Encrypt(NilaiFullHouse.text));
        form.AddField("flush", AESEncrypt.Encrypt(NilaiFlush.text));
        form.AddField("straight", AESEncrypt.Encrypt(NilaiStraight.text));
        form.AddField("akindof3", AESEncrypt.Encrypt(NilaiAKingOf3.text));
        form.AddField("pair2", AESEncrypt.Encrypt(NilaiPair2.text));
        form.AddField("acepair", AESEncrypt.Encrypt(NilaiAcePair.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        // The play field carries Room.text, while the coin field below carries bPlay.
        form.AddField("play", AESEncrypt.Encrypt(Room.text));
        form.AddField("data", AESEncrypt.Encrypt(eData));
        form.AddField("mouse", AESEncrypt.Encrypt(Mouse));
        form.AddField("klik", AESEncrypt.Encrypt(Klik));
        form.AddField("coin", AESEncrypt.Encrypt(bPlay));
        form.AddField("kali", AESEncrypt.Encrypt(lbKali));
        // The seven strings lSatu to lTujuh are joined with no separator into one value.
        form.AddField("bet", AESEncrypt.Encrypt(lSatu + lDua + lTiga + lEmpat + lLima + lEnam + lTujuh));
        form.AddField("jp", AESEncrypt.Encrypt(Jp));
        // pgc is always sent as the fixed text "100".
        form.AddField("pgc", AESEncrypt.Encrypt("100"));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukKartu, form);
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Closes the session with a timeout popup that tells the player to log in again. With no
    /// credit it logs straight out. Otherwise the credit is converted at lbKali, rounded down to a
    /// whole hundred and passed to KeluarCoroutine. Example: credit 37 and lbKali 10 give 370, sent
    /// as 300. For the same 37 credits coinOut would move nothing, because it rounds before
    /// multiplying.
    /// </summary>
    void masukExt()
    {
        if (AngkaCredit.text == "0")
        {
            // The flash is stopped in both branches before the popup appears.
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("2 JAM TELAH BERLALU" + '\n' + "GAME DITUTUP OTOMATIS" + '\n' + "SILAHKAN LOGIN ULANG");
            StartCoroutine(LogoutCoroutine());
        }
        else
        {
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("2 JAM TELAH BERLALU" + '\n' + "GAME DITUTUP OTOMATIS" + '\n' + "SILAHKAN LOGIN ULANG");
            kredit = int.Parse(AngkaCredit.text);
            Kali = int.Parse(lbKali);
            int Kecil = kredit * Kali;
            hasil = Kecil - (Kecil % 100);
            StartCoroutine(KeluarCoroutine(hasil));
        }
    }

    /// <summary>
    /// Runs the reveal sequence for the opening cards, one step per call. It stops itself by
    /// cancelling "Kartu123", so it must be driven by a repeating invoke under that name. Step 1
    /// locks the table buttons and hides the logo. Step 2 shows card 1 from bSatu, step 3 puts the
    /// face-down sprite in slot 2, and step 4 shows card 3 from bTiga.
    /// </summary>
    void Kartu123()
    {
        PosisiKartu = PosisiKartu + 1;
        if (PosisiKartu == 1)
        {
            try
            {
                TombolKartu.interactable = false;
                TombolPilihMeja.interactable = false;
                TombolSetelan.interactable = false;
                Pilihan = false;
                BackgroundAktif();
            }
            catch (Exception)
            {
                // An exception in any step is caught and the counter is set to the value it
                // already has, so the next call still moves on to the following step.
                PosisiKartu = 1;
            }
        }
        else if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(1, bSatu);
                MusicManager.instance.SoundKartuBuka();
            }
            catch (Exception)
            {
                PosisiKartu = 2;
            }
        }
        else if (PosisiKartu == 3)
        {
            try
            {
                // Slot 2 gets tutup[modeBerapa], the face-down sprite, instead of a sprite from a
                // card code.
                Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
                MusicManager.instance.SoundKartuBuka();
            }
            catch (Exception)
            {
                PosisiKartu = 3;
            }
        }
        else if (PosisiKartu == 4)
        {
            try
            {
                TampilKartu(3, bTiga);
                MusicManager.instance.SoundKartuBuka();
            }
            catch (Exception)
            {
                PosisiKartu = 4;
            }
        }
        else if (PosisiKartu == 5)
        {
            try
            {
                // bMouse becomes "1" before masukKartu runs, so a report with a bet staked already
                // carries stage "1". play and deal then act on the second bet.
                bMouse = "1";
                masukKartu();
            }
            catch (Exception)
            {
                PosisiKartu = 5;
            }
        }
        else if (PosisiKartu == 6)
        {
            try
            {
                CancelInvoke("Kartu123");
                // Resetting PosisiKartu to 0 lets the next run start again at step 1; timer is
                // cleared at the same point.
                PosisiKartu = 0;
                timer = 0;
                // Auto-play continues by itself after one KecepatanBukaanKartu delay. Mode "S"
                // picks TimerAutoBetJual or TimerAutoBetBeli by KartuSmart, and mode "F" always
                // schedules TimerAutoBetBeli. Any other mode hands control back by enabling
                // TombolLepas, and TombolBet too when credit remains.
                if (TipeAutoBet == "S")
                {
                    if (KartuSmart == "1")
                    {
                        Invoke("TimerAutoBetJual", KecepatanBukaanKartu);
                    }
                    else
                    {
                        Invoke("TimerAutoBetBeli", KecepatanBukaanKartu);
                    }
                }
                else if (TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBetBeli", KecepatanBukaanKartu);
                }
                else
                {
                    if (AngkaCredit.text != "0")
                    {
                        TombolBet.interactable = true;
                    }
                    TombolLepas.interactable = true;
                }
            }
            catch (Exception)
            {
                PosisiKartu = 6;
            }
        }
    }
}
