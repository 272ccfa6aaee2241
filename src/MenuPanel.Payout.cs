/*
 * Handles what happens after a hand is scored, keyed by the hand-rank code held as text in
 * bType/lbType (1 to 10, with full house at 6). MusikMain starts the sound and a blinking timer
 * for the winning rank, then either returns control to the player or auto-bet (lbKodeJP "B") or
 * starts the jackpot display. Nilaicepat and NilaicepatJP move a rank's displayed prize into
 * AngkaCredit. GetWinOrNot, TimerWinOrNot and lanjuthasil run the jackpot logo animation and start
 * jackpot detection. All game state is kept as strings in shared fields and UI text, and is parsed
 * to int when needed.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Chooses the post-win sequence from bType. Ranks 7 to 10 only play a sound and return. Ranks
    /// 1 to 6 disable TombolGantung, start that rank's blinking timer, and then take either the "B"
    /// path (re-enable betting or schedule auto-bet) or the jackpot path.
    /// </summary>
    private void MusikMain()
    {
        // int.Parse throws if bType is not numeric. Values outside 1 to 10 match no branch, so
        // nothing is played or enabled.
        int tipe = int.Parse(bType);
        // Ranks 10, 9, 8 and 7 each play the pickup sound now and their own win sound 2 s later.
        // Button states and timers are left as they are.
        if (tipe == 10)
        {
            MusicManager.instance.SoundDapatBarang();
            Invoke("PlaySoundWinRf", 2f);
            return;
        }
        if (tipe == 9)
        {
            MusicManager.instance.SoundDapatBarang();
            Invoke("PlaySoundWin5k", 2f);
            return;
        }
        if (tipe == 8)
        {
            MusicManager.instance.SoundDapatBarang();
            Invoke("PlaySoundWinStrf", 2f);
            return;
        }
        if (tipe == 7)
        {
            MusicManager.instance.SoundDapatBarang();
            Invoke("PlaySoundWin4k", 2f);
            return;
        }
        if (tipe == 6)
        {
            // When both Colok3 and TutupColok3 are empty, only two values are compared against the
            // full-house digit. Otherwise Colok3 is also compared, in the branch further down.
            if (Colok3 == "" && TutupColok3 == "")
            {
                // AngkaFull shows "10", but the values it is compared with use "0" for ten. For
                // example, AngkaFull "10" and Colok1 "0" count as a match.
                string angka = AngkaFull.text;
                if (angka == "10")
                {
                    angka = "0";
                }
                // A match plays the colok win sound 2 s later on the "B" path, in place of handing
                // control back. On the jackpot path it behaves the same as a non-match.
                if (angka == Colok1 || angka == Colok2)
                {
                    TombolGantung.interactable = false;
                    // Repeats every 0.25 s with no delay. It keeps running until Nilaicepat
                    // cancels it by name.
                    InvokeRepeating("TimerFullHouse", 0f, 0.25f);
                    // lbKodeJP "B" marks a normal (non-jackpot) result. Any other code goes to the
                    // jackpot sound and GetWinOrNot.
                    if (lbKodeJP == "B")
                    {
                        MusicManager.instance.SoundDapatBarang();
                        Invoke("PlaySoundWinColok", 2f);
                    }
                    else
                    {
                        // The scrolling-text sound is stopped only when TextBerjalan shows one of
                        // the listed jackpot markers. SoundJp plays in every case, and GetWinOrNot
                        // runs 2 s later.
                        DataGlobal.instance.MusicWin = true;
                        if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
                        {
                            DataGlobal.instance.StopSoundTextBerjalan();
                        }
                        DataGlobal.instance.SoundJp();
                        Invoke("GetWinOrNot", 2f);
                    }
                    return;
                }
                // Non-matching full house: the blinking still starts, but no colok sound plays.
                TombolGantung.interactable = false;
                InvokeRepeating("TimerFullHouse", 0f, 0.25f);
                if (lbKodeJP == "B")
                {
                    // Resets the input markers and timer before betting resumes. The same three
                    // assignments appear in every "B" branch for ranks 1 to 6.
                    bKlik = "1";
                    bMouse = "9";
                    timer = 0f;
                    // Auto-bet modes "S" and "F" continue through TimerAutoBet after 1 s and leave
                    // the buttons disabled. Any other mode re-enables TombolBesarKecil and
                    // TombolBet for manual play.
                    if (TipeAutoBet == "S" || TipeAutoBet == "F")
                    {
                        Invoke("TimerAutoBet", 1f);
                        return;
                    }
                    TombolBesarKecil.interactable = true;
                    TombolBet.interactable = true;
                    return;
                }
                DataGlobal.instance.MusicWin = true;
                if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
                {
                    DataGlobal.instance.StopSoundTextBerjalan();
                }
                DataGlobal.instance.SoundJp();
                Invoke("GetWinOrNot", 2f);
                return;
            }
            // Three-value variant of the full-house check, used when Colok3 or TutupColok3 is set.
            // The flow is the same as the two-value block above.
            string angkaFull = AngkaFull.text;
            if (angkaFull == "10")
            {
                angkaFull = "0";
            }
            // A digit equal to any of Colok1, Colok2 or Colok3 counts as a match. For example,
            // AngkaFull "7" with Colok3 "7" matches even if the other two differ.
            if (angkaFull == Colok1 || angkaFull == Colok2 || angkaFull == Colok3)
            {
                TombolGantung.interactable = false;
                InvokeRepeating("TimerFullHouse", 0f, 0.25f);
                if (lbKodeJP == "B")
                {
                    MusicManager.instance.SoundDapatBarang();
                    Invoke("PlaySoundWinColok", 2f);
                }
                else
                {
                    DataGlobal.instance.MusicWin = true;
                    if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
                    {
                        DataGlobal.instance.StopSoundTextBerjalan();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 2f);
                }
                return;
            }
            TombolGantung.interactable = false;
            InvokeRepeating("TimerFullHouse", 0f, 0.25f);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
            return;
        }
        if (tipe == 5)
        {
            TombolGantung.interactable = false;
            // Ranks 5 down to 1 share one pattern. Each starts its own blinking timer (flush,
            // straight, three of a kind, two pair, ace pair), then follows the "B" or jackpot path
            // used for full house.
            InvokeRepeating("TimerFlush", 0f, 0.25f);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
        }
        else if (tipe == 4)
        {
            TombolGantung.interactable = false;
            InvokeRepeating("TimerStraight", 0f, 0.25f);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
        }
        else if (tipe == 3)
        {
            TombolGantung.interactable = false;
            InvokeRepeating("TimerTigaofAkind", 0f, 0.25f);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
        }
        else if (tipe == 2)
        {
            TombolGantung.interactable = false;
            InvokeRepeating("TimerDuaPair", 0f, 0.25f);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
        }
        else if (tipe == 1)
        {
            TombolGantung.interactable = false;
            InvokeRepeating("TimerAcePair", 0f, 0.25f);
            // Ace pair reuses the display slot of two pair. The two-pair value is hidden and the
            // ace-pair value shown before any path continues.
            NilaiPair2.gameObject.SetActive(false);
            NilaiAcePair.gameObject.SetActive(true);
            if (lbKodeJP == "B")
            {
                bKlik = "1";
                bMouse = "9";
                timer = 0f;
                if (TipeAutoBet == "S" || TipeAutoBet == "F")
                {
                    Invoke("TimerAutoBet", 1f);
                    return;
                }
                TombolBesarKecil.interactable = true;
                TombolBet.interactable = true;
                return;
            }
            DataGlobal.instance.MusicWin = true;
            if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
            {
                DataGlobal.instance.StopSoundTextBerjalan();
            }
            DataGlobal.instance.SoundJp();
            Invoke("GetWinOrNot", 2f);
        }
    }
    /// <summary>
    /// Jackpot variant of the payout, keyed by lbType, for ranks 7 to 10 only. It adds the rank's
    /// displayed prize to AngkaCredit and zeroes the prize. It does not cancel timers or restore
    /// labels.
    /// </summary>
    private void NilaicepatJP()
    {
        if (lbType == "10")
        {
            int nilai = int.Parse(NilaiRoyalFlush.text);
            // For example, NilaiRoyalFlush "500" and AngkaCredit "1200" leave AngkaCredit "1700"
            // and NilaiRoyalFlush "0". Both texts must be integer strings or int.Parse throws.
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            NilaiRoyalFlush.text = "0";
        }
        else if (lbType == "9")
        {
            int nilai = int.Parse(NilaiAKingOf5.text);
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            NilaiAKingOf5.text = "0";
        }
        else if (lbType == "8")
        {
            int nilai = int.Parse(NilaiStraightFlush.text);
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            NilaiStraightFlush.text = "0";
        }
        else if (lbType == "7")
        {
            int nilai = int.Parse(NilaiAKingOf4.text);
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            NilaiAKingOf4.text = "0";
        }
    }
    /// <summary>
    /// Pays the current bType rank into AngkaCredit. It also stops the rank's blinking timer,
    /// writes back the label and enables TombolCoinOut. It always finishes with lanjutMasukHistori,
    /// even when no payout branch ran.
    /// </summary>
    private void Nilaicepat()
    {
        if (bType == "10")
        {
            // The repeating invoke is cancelled before the label text is written back. Each rank
            // cancels its own timer name.
            CancelInvoke("TimerRoyalFlush");
            int nilai = int.Parse(NilaiRoyalFlush.text);
            // The prize is read into nilai before the text is set to "0". Reversing the order
            // would pay nothing.
            NilaiRoyalFlush.text = "0";
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            RoyalFlush.text = "ROYAL FLUSH";
            // The jackpot ranks also reset their bonus display: 400 royal flush, 200 five of a
            // kind, 100 straight flush, 50 four of a kind.
            NilaiBonusRoyalFlush.text = "400";
            TombolCoinOut.interactable = true;
        }
        else if (bType == "9")
        {
            CancelInvoke("TimerLimaofAkind");
            int nilai = int.Parse(NilaiAKingOf5.text);
            NilaiAKingOf5.text = "0";
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            AKingOf5.text = "5 OF A KIND";
            NilaiBonus5ofAKing.text = "200";
            TombolCoinOut.interactable = true;
        }
        else if (bType == "8")
        {
            CancelInvoke("TimerSTRFlush");
            int nilai = int.Parse(NilaiStraightFlush.text);
            NilaiStraightFlush.text = "0";
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            StraightFlush.text = "STR FLUSH";
            NilaiBonusStraightFlush.text = "100";
            TombolCoinOut.interactable = true;
        }
        else if (bType == "7")
        {
            CancelInvoke("TimerEmpatofAkind");
            int nilai = int.Parse(NilaiAKingOf4.text);
            NilaiAKingOf4.text = "0";
            kredit = int.Parse(AngkaCredit.text);
            AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            AKingOf4.text = "4 OF A KIND";
            NilaiBonus4ofAKing.text = "50";
            TombolCoinOut.interactable = true;
        }
        else if (bType == "6")
        {
            // In mode "N" a full house always pays. In auto-bet modes it pays only when AngkaFull
            // matches a colok value.
            if (TipeAutoBet == "N")
            {
                CancelInvoke("TimerFullHouse");
                FullHouse.text = "FULLHOUSE";
                int nilai = int.Parse(NilaiFullHouse.text);
                NilaiFullHouse.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                TombolCoinOut.interactable = true;
            }
            else if (Colok3 == "" && TutupColok3 == "")
            {
                string angkaFull = AngkaFull.text;
                if (angkaFull == "10")
                {
                    angkaFull = "0";
                }
                if (angkaFull == Colok1 || angkaFull == Colok2)
                {
                    CancelInvoke("TimerFullHouse");
                    // A matched full house in auto mode sets TipeAutoBetPlay to "0". The
                    // lower-rank branch below is an else-if of this one, so the flag takes effect
                    // only on later calls.
                    TipeAutoBetPlay = "0";
                    FullHouse.text = "FULLHOUSE";
                    int nilai = int.Parse(NilaiFullHouse.text);
                    NilaiFullHouse.text = "0";
                    kredit = int.Parse(AngkaCredit.text);
                    AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                    TombolCoinOut.interactable = true;
                }
            }
            else
            {
                // Same match as the two-value case, with Colok3 also checked. An unmatched full
                // house in auto mode pays nothing here.
                string angkaFull = AngkaFull.text;
                if (angkaFull == "10")
                {
                    angkaFull = "0";
                }
                if (angkaFull == Colok1 || angkaFull == Colok2 || angkaFull == Colok3)
                {
                    CancelInvoke("TimerFullHouse");
                    TipeAutoBetPlay = "0";
                    FullHouse.text = "FULLHOUSE";
                    int nilai = int.Parse(NilaiFullHouse.text);
                    NilaiFullHouse.text = "0";
                    kredit = int.Parse(AngkaCredit.text);
                    AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                    TombolCoinOut.interactable = true;
                }
            }
        }
        else if (TipeAutoBet == "N" || TipeAutoBetPlay == "0")
        {
            // Ranks 5 to 1 pay only in mode "N" or after TipeAutoBetPlay has been set to "0".
            // Otherwise their prize text stays as it is.
            if (bType == "5")
            {
                CancelInvoke("TimerFlush");
                Flush.text = "F L U S H";
                int nilai = int.Parse(NilaiFlush.text);
                NilaiFlush.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                TombolCoinOut.interactable = true;
            }
            else if (bType == "4")
            {
                CancelInvoke("TimerStraight");
                Straight.text = "STRAIGHT";
                int nilai = int.Parse(NilaiStraight.text);
                NilaiStraight.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                TombolCoinOut.interactable = true;
            }
            else if (bType == "3")
            {
                CancelInvoke("TimerTigaofAkind");
                AKingOf3.text = "3 OF A KIND";
                int nilai = int.Parse(NilaiAKingOf3.text);
                NilaiAKingOf3.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                TombolCoinOut.interactable = true;
            }
            else if (bType == "2")
            {
                CancelInvoke("TimerDuaPair");
                Pair2.text = "2 P 10";
                int nilai = int.Parse(NilaiPair2.text);
                NilaiPair2.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
                TombolCoinOut.interactable = true;
            }
            else if (bType == "1")
            {
                // Ace pair pays like the others but leaves TombolCoinOut unchanged.
                CancelInvoke("TimerAcePair");
                AcePair.text = "P AS";
                int nilai = int.Parse(NilaiAcePair.text);
                NilaiAcePair.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = System.Convert.ToString(nilai + kredit);
            }
        }
        // Runs for every bType, including ranks that paid nothing on this call.
        lanjutMasukHistori();
    }
    /// <summary>
    /// Jackpot bonus is the sum of the four bets times the rank multiplier: 50 for a royal flush,
    /// 20 for five of a kind, 10 for a straight flush and 5 for four of a kind. For example,
    /// bets of 10, 10, 0 and 0 give a royal bonus of 1000. NilaiBet must run first so the bet
    /// fields are current. TimerNilai then picks up the text after 0.02 s.
    /// </summary>
    private void BonusRoyal()
    {
        NilaiBet();
        NilaiBonus.text = ((bet01 + bet02 + bet03 + bet04) * 50).ToString();
        Invoke("TimerNilai", 0.02f);
    }
    /// <summary>
    /// Five of a kind bonus: the bet sum times 20. For example, bets 5, 5, 5 and 5 give 400.
    /// </summary>
    private void Bonus5()
    {
        NilaiBet();
        NilaiBonus.text = ((bet01 + bet02 + bet03 + bet04) * 20).ToString();
        Invoke("TimerNilai", 0.02f);
    }
    /// <summary>
    /// Straight flush bonus: the bet sum times 10. For example, bets 10, 10, 0 and 0 give 200.
    /// </summary>
    private void BonusSTR()
    {
        NilaiBet();
        NilaiBonus.text = ((bet01 + bet02 + bet03 + bet04) * 10).ToString();
        Invoke("TimerNilai", 0.02f);
    }
    /// <summary>
    /// Four of a kind bonus: the bet sum times 5. For example, bets 10, 10, 0 and 0 give 100.
    /// </summary>
    private void Bonus4()
    {
        NilaiBet();
        NilaiBonus.text = ((bet01 + bet02 + bet03 + bet04) * 5).ToString();
        Invoke("TimerNilai", 0.02f);
    }
    /// <summary>
    /// Entry to the jackpot display, reached 2 s after SoundJp in MusikMain. It shows the logo
    /// canvas, starts the logo cycle at once, then lanjuthasil sets the jackpot status.
    /// </summary>
    private void GetWinOrNot()
    {
        CanvasBackgroundLogoJP.gameObject.SetActive(true);
        // Nothing here cancels this repeating invoke. It runs every 0.5 s until stopped by name.
        InvokeRepeating("TimerWinOrNot", 0f, 0.5f);
        lanjuthasil();
    }
    /// <summary>
    /// Steps the jackpot logo using lbTimerJP as a string counter. Counter values 0, 1, 2 and 3
    /// show sprites 1, 2, 3 and 0, so each full cycle takes 2 s at the 0.5 s rate.
    /// </summary>
    private void TimerWinOrNot()
    {
        // Counter values above 3 match no branch. The sprite then stops changing while the counter
        // keeps increasing.
        gantian8 = int.Parse(lbTimerJP);
        lbTimerJP = System.Convert.ToString(gantian8 + 1);
        if (gantian8 == 0)
        {
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[1];
        }
        else if (gantian8 == 1)
        {
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[2];
        }
        else if (gantian8 == 2)
        {
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[3];
        }
        else if (gantian8 == 3)
        {
            // Showing sprite 0 and resetting the counter to "0" restarts the cycle on the next
            // tick. BackgroundLogoJPSprites needs at least four entries.
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[0];
            lbTimerJP = "0";
        }
    }
    /// <summary>
    /// Translates lbKodeJP into eStatusJP. J4K becomes JP4K, JSTRF becomes JPSTR, J5K becomes JP5K
    /// and JRF becomes JPRF.
    /// </summary>
    private void lanjuthasil()
    {
        if (lbKodeJP == "J4K")
        {
            // bTimer is reset to "0" before detection begins.
            bTimer = "0";
            eStatusJP = "JP4K";
            // TimerDetectJP starts 1 s later and repeats every 0.5 s. Any other code, "B"
            // included, leaves eStatusJP and bTimer unchanged and starts no detection.
            InvokeRepeating("TimerDetectJP", 1f, 0.5f);
        }
        else if (lbKodeJP == "JSTRF")
        {
            bTimer = "0";
            eStatusJP = "JPSTR";
            InvokeRepeating("TimerDetectJP", 1f, 0.5f);
        }
        else if (lbKodeJP == "J5K")
        {
            bTimer = "0";
            eStatusJP = "JP5K";
            InvokeRepeating("TimerDetectJP", 1f, 0.5f);
        }
        else if (lbKodeJP == "JRF")
        {
            bTimer = "0";
            eStatusJP = "JPRF";
            InvokeRepeating("TimerDetectJP", 1f, 0.5f);
        }
    }
}
