/*
 * Drives the end of a hand for MenuPanel. The scan chain reads a hand code from eData and, when
 * eScan is "1", records the win rank in bType and eStatus, snapshots credit and deposit, and calls
 * kecil(). Codes that do not match fall through scanRoyalFlush3 to scanFullHouse3 to scanFlush3,
 * and a hand that matches nothing ends in KartuMati. The jackpot display runs on repeating Unity
 * invokes: TimerDetectJP sweeps the rank backgrounds and, on a matching lbKodeJP, hands over to a
 * blinking timer. All the timers keep their step counters as numeric strings in the shared fields
 * lbTimer and bTimer, and TimerRefresh clears this round state and re-arms the controls.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public partial class MenuPanel : MonoBehaviour
{
    #region MASUK
    /// <summary>
    /// Advances the jackpot sweep by one step per call, under a repeating invoke started elsewhere.
    /// Steps 0 to 8 light the rank backgrounds in turn, from two pairs up to royal flush, each step
    /// hiding the one before. Step 9 hides the last background and sets lbTimer back to "0", so the
    /// next call is step 0 again and a full sweep takes ten calls. A value above 9 matches no
    /// branch and is never reset here.
    /// </summary>
    void TimerDetectJP ()
    {
        // gantian7 holds the step this call acts on, while lbTimer already holds the next one, so
        // any branch that writes lbTimer overrides that advance. int.Parse throws if lbTimer is
        // not a plain integer string.
        gantian7 = int.Parse(lbTimer);
        lbTimer = System.Convert.ToString(gantian7 + 1);
        // lbJPnya counts finished sweeps. It is read before the step-0 increment, so a jackpot can
        // only stop the sweep at steps 5 to 8 once sapuan is 2, which is from the third sweep on.
        int sapuan = int.Parse(lbJPnya);
        // At step 0 the pass count goes up by one. The sapuan read above still holds the old value
        // for this call.
        if (gantian7 == 0)
		{
            Background2Pairs.SetActive(true);
            lbJPnya = System.Convert.ToString(sapuan + 1);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 1)
		{
            Background2Pairs.SetActive(false);
            Background3ofAKing.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 2)
		{
            Background3ofAKing.SetActive(false);
            BackgroundStraight.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 3)
		{
            BackgroundStraight.SetActive(false);
            BackgroundFlush.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 4)
		{
            BackgroundFlush.SetActive(false);
            BackgroundFullHouse.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 5)
		{
            BackgroundFullHouse.SetActive(false);
            Background4ofAKing.SetActive(true);
            // Traced from lbJPnya "0", as TimerRefresh leaves it: the first sweep's step 0 reads 0
            // and writes 1, so its steps 5 to 8 see 1. The second sweep's step 0 writes 2, so its
            // steps 5 to 8 see 2. Later sweeps see 3 and up, so unless lbJPnya is reset, this
            // check passes in one sweep only.
            if (sapuan == 2)
            {
                // Each of steps 5 to 8 stops only on its own code: J4K here, JSTRF at step 6, J5K
                // at step 7 and JRF at step 8. Any other code plays the plain tick and the sweep
                // moves on.
                if (lbKodeJP == "J4K")
                {
                    // CancelInvoke and InvokeRepeating look methods up by their string name, so
                    // renaming TimerDetectJP or a blink timer breaks them without a compile error.
                    // The sweep is stopped first so it no longer steps lbTimer, which the blink
                    // timer started below reuses.
                    CancelInvoke("TimerDetectJP");
                    masukKartu();
                    // lbType gets the number bType gets for the same rank in the scan chain: 7
                    // here as for the 4K codes, 8 for STRF, 9 for 5K and 10 for RF.
                    lbType = "7";
                    // Resetting lbTimer to "0" makes the blink timer start on its show step, with
                    // the background this step just lit.
                    lbTimer = "0";
                    // One entry of MusicWin4KStrf is picked at random; only "1" and "2" choose a
                    // clip, and any other value plays no win sound.
                    AcakMusik = random.Next(MusicWin4KStrf.Length);
                    MusicAcak = MusicWin4KStrf[AcakMusik];
                    if (MusicAcak == "1")
                    {
                        DataGlobal.instance.SoundWin4k1();
                    }
                    else if (MusicAcak == "2")
                    {
                        DataGlobal.instance.SoundWin4k2();
                    }
                    // The blink runs every 0.25 seconds, so the background is on for a quarter
                    // second and off for a quarter second, until something cancels it.
                    InvokeRepeating("TimerEmpatofAkindJP", 0f, 0.25f);
                    TombolBet.interactable = false;
                    TombolLepas.interactable = false;
                    // TimerNilai runs once, 0.02 seconds later, after lbType and the button locks
                    // above are already set.
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 6)
		{
            Background4ofAKing.SetActive(false);
            BackgroundSTRFlush.SetActive(true);
            if (sapuan == 2)
            {
                if (lbKodeJP == "JSTRF")
                {
                    CancelInvoke("TimerDetectJP");
                    masukKartu();
                    lbType = "8";
                    lbTimer = "0";
                    AcakMusik = random.Next(MusicWin4KStrf.Length);
                    MusicAcak = MusicWin4KStrf[AcakMusik];
                    if (MusicAcak == "1")
                    {
                        DataGlobal.instance.SoundWinStrf1();
                    }
                    else if (MusicAcak == "2")
                    {
                        DataGlobal.instance.SoundWinStrf2();
                    }
                    InvokeRepeating("TimerSTRFlushJP", 0f, 0.25f);
                    TombolBet.interactable = false;
                    TombolLepas.interactable = false;
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 7)
		{
            BackgroundSTRFlush.SetActive(false);
            Background5ofAKing.SetActive(true);
            if (sapuan == 2)
            {
                if (lbKodeJP == "J5K")
                {
                    CancelInvoke("TimerDetectJP");
                    masukKartu();
                    lbType = "9";
                    lbTimer = "0";
                    // Five of a kind and royal flush each have a single win sound, with no random
                    // pick.
                    DataGlobal.instance.SoundWin5k();
                    InvokeRepeating("TimerLimaofAkindJP", 0f, 0.25f);
                    TombolBet.interactable = false;
                    TombolLepas.interactable = false;
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 8)
		{
            Background5ofAKing.SetActive(false);
            BackgroundRoyalFlush.SetActive(true);
            if (sapuan == 2)
            {
                if (lbKodeJP == "JRF")
                {
                    CancelInvoke("TimerDetectJP");
                    masukKartu();
                    lbType = "10";
                    lbTimer = "0";
                    DataGlobal.instance.SoundWinRf();
                    InvokeRepeating("TimerRoyalFlushJP", 0f, 0.25f);
                    TombolBet.interactable = false;
                    TombolLepas.interactable = false;
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 9)
		{
            // Step 9 only hides the last background; the next call, read as step 0, lights two
            // pairs again and counts a new sweep in lbJPnya.
            BackgroundRoyalFlush.SetActive(false);
            lbTimer = "0";
        }
    }

    /// <summary>
    /// Blinks the royal flush jackpot background: a call with lbTimer "0" shows it, and the next
    /// call hides it and puts lbTimer back to "0", so one cycle is two calls. The three timers
    /// below do the same on their own backgrounds. All four share lbTimer and gantian6 with each
    /// other and with TimerDetectJP, so two running together would advance the same counter.
    /// </summary>
    void TimerRoyalFlushJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = System.Convert.ToString(gantian6 + 1);
        if (gantian6 == 0)
		{
            BackgroundRoyalFlush.SetActive(true);
        }
        else if (gantian6 == 1)
		{
            BackgroundRoyalFlush.SetActive(false);
            lbTimer = "0";
        }
    }
    void TimerLimaofAkindJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = System.Convert.ToString(gantian6 + 1);
        if (gantian6 == 0)
		{
            Background5ofAKing.SetActive(true);
        }
        else if (gantian6 == 1)
		{
            Background5ofAKing.SetActive(false);
            lbTimer = "0";
        }
    }
    void TimerSTRFlushJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = System.Convert.ToString(gantian6 + 1);
        if (gantian6 == 0)
		{
            BackgroundSTRFlush.SetActive(true);
        }
        else if (gantian6 == 1)
		{
            BackgroundSTRFlush.SetActive(false);
            lbTimer = "0";
        }
    }
    void TimerEmpatofAkindJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = System.Convert.ToString(gantian6 + 1);
        if (gantian6 == 0)
		{
            Background4ofAKing.SetActive(true);
        }
        else if (gantian6 == 1)
		{
            Background4ofAKing.SetActive(false);
            lbTimer = "0";
        }
    }
    #endregion

    /// <summary>
    /// Blinks the ROYAL FLUSH pay-table label: a call with bTimer "0" writes the text, and the next
    /// call blanks it and resets bTimer. The eight label timers below repeat this on their own
    /// labels and share bTimer and gantian5 with it, so two running together step the same counter.
    /// </summary>
    void TimerRoyalFlush()
    {
        // If bTimer holds anything above 1, neither branch runs and the counter only climbs, so a
        // blink has to start from "0" or "1".
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            RoyalFlush.text = "ROYAL FLUSH";
        }
        else if (gantian5 == 1)
        {
            RoyalFlush.text = "";
            bTimer = "0";
        }
    }
    void TimerLimaofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            AKingOf5.text = "5 OF A KIND";
        }
        else if (gantian5 == 1)
        {
            AKingOf5.text = "";
            bTimer = "0";
        }
    }
    void TimerSTRFlush()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            StraightFlush.text = "STR FLUSH";
        }
        else if (gantian5 == 1)
        {
            StraightFlush.text = "";
            bTimer = "0";
        }
    }
    void TimerEmpatofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            AKingOf4.text = "4 OF A KIND";
        }
        else if (gantian5 == 1)
        {
            AKingOf4.text = "";
            bTimer = "0";
        }
    }
    void TimerFullHouse()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            FullHouse.text = "FULLHOUSE";
        }
        else if (gantian5 == 1)
        {
            FullHouse.text = "";
            bTimer = "0";
        }
    }
    void TimerFlush()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            Flush.text = "F L U S H";
        }
        else if (gantian5 == 1)
        {
            Flush.text = "";
            bTimer = "0";
        }
    }
    void TimerStraight()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            Straight.text = "STRAIGHT";
        }
        else if (gantian5 == 1)
        {
            Straight.text = "";
            bTimer = "0";
        }
    }
    void TimerTigaofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            AKingOf3.text = "3 OF A KIND";
        }
        else if (gantian5 == 1)
        {
            AKingOf3.text = "";
            bTimer = "0";
        }
    }
    void TimerDuaPair()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            Pair2.text = "2 P 10";
        }
        else if (gantian5 == 1)
        {
            Pair2.text = "";
            bTimer = "0";
        }
    }
    void TimerAcePair()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = System.Convert.ToString(gantian5 + 1);
        if (gantian5 == 0)
        {
            AcePair.text = "P AS";
        }
        else if (gantian5 == 1)
        {
            AcePair.text = "";
            bTimer = "0";
        }
    }

    /// <summary>
    /// First link of the scan chain, for the jackpot-tier codes. On a match with eScan "1", it
    /// loads the cards, records the rank in bType and a status in eStatus, snapshots credit and
    /// deposit, then calls kecil(). Codes with an NJ or 4K suffix after the rank (RFNJ, RF4K, 5K4K,
    /// STRFNJ, STRF4K, 4KNJ, 4K4K) get a status ending in M. The bare codes RF, 5K, STRF and 4K get
    /// RF, 5K, STR and 4K. With any other eScan, a match here does nothing.
    /// </summary>
    void scanRoyalFlush3()
    {
        // eData is split on single spaces, so doubled spaces make empty tokens and change the
        // token count.
        ptgKartu = eData.Split(new char[] { ' ' });
        // Reading the code leaves the bTimer blink counter alone. The assignment to bType below
        // writes the field.
        string kode = null;
        // The code is token 1 of five tokens or token 2 of six; "a RF b c d" and "a b RF c d e"
        // both give RF. Any other count leaves kode null, which matches nothing in all three scans
        // and, with eScan "1", ends in the losing-hand branch of scanFlush3.
        if (ptgKartu.Length == 5)
        {
            kode = ptgKartu[1];
        }
        else if (ptgKartu.Length == 6)
        {
            kode = ptgKartu[2];
        }
        if (kode == "RFNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";
                eStatus = "RFM";
                lbCreditAwal = AngkaCredit.text;
                // Replace drops every space, so a deposit shown as "1 000" is stored as "1000".
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "RF4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";
                eStatus = "RFM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "RF")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";
                eStatus = "RF";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "5K4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "9";
                eStatus = "5KM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "5K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "9";
                eStatus = "5K";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "STRFNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";
                eStatus = "STRM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "STRF4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";
                eStatus = "STRM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "STRF")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";
                eStatus = "STR";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "4KNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";
                eStatus = "4KM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "4K4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";
                eStatus = "4KM";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";
                eStatus = "4K";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else
        {
            // Every code not listed above, including null, goes on to scanFullHouse3 whatever
            // eScan holds.
            scanFullHouse3();
        }
    }

    /// <summary>
    /// Second link of the scan chain, which also decides what happens when eScan is not "1". A full
    /// house with eScan "1" is recorded like the higher ranks. With any other eScan, the full-house
    /// number is checked against the chosen Colok numbers, and the result starts the step()
    /// coroutine, rescans once or schedules TimerRefresh. Any other code goes to scanFlush3 when
    /// eScan is "1", and otherwise to the same rescan-or-refresh choice.
    /// </summary>
    void scanFullHouse3()
    {
        ptgKartu = eData.Split(new char[] { ' ' });
        string kode = null;
        if (ptgKartu.Length == 5)
        {
            kode = ptgKartu[1];
        }
        else if (ptgKartu.Length == 6)
        {
            kode = ptgKartu[2];
        }
        if (kode == "FH")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "6";
                // The lower ranks seed lbTimer with their bType minus one: 5 here, then 4, 3, 2, 1
                // and 0 in scanFlush3. The jackpot ranks leave lbTimer alone.
                lbTimer = "5";
                eStatus = "FullHouse";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
            else
            {
                // With Colok3 and TutupColok3 both empty, only two chosen numbers are compared;
                // otherwise Colok3 is compared as well.
                if (Colok3 == "" && TutupColok3 == "")
                {
                    string angkaFull = AngkaFull.text;
                    // AngkaFull text "10" is compared as "0", so a Colok value of "0" matches a
                    // ten; every other text is compared as it stands.
                    if (angkaFull == "10")
                    {
                        angkaFull = "0";
                    }
                    if (angkaFull == Colok1 || angkaFull == Colok2)
                    {
                        StartCoroutine(step());
                    }
                    else
                    {
                        // lbGantiColok "YA" grants one rescan: it is set to "TDK" before
                        // masukKartu, so a second miss goes to TimerRefresh instead. eScan "1"
                        // sends that rescan down the recording branches, and timer starts again
                        // from zero.
                        if (lbGantiColok == "YA")
                        {
                            eScan = "1";
                            lbGantiColok = "TDK";
                            masukKartu();
                            timer = 0f;
                        }
                        else
                        {
                            // TimerRefresh runs a quarter second later and clears the round.
                            Invoke("TimerRefresh", 0.25f);
                        }
                    }
                }
                else
                {
                    string angkaFull = AngkaFull.text;
                    if (angkaFull == "10")
                    {
                        angkaFull = "0";
                    }
                    if (angkaFull == Colok1 || angkaFull == Colok2 || angkaFull == Colok3)
                    {
                        StartCoroutine(step());
                    }
                    else
                    {
                        if (lbGantiColok == "YA")
                        {
                            eScan = "1";
                            lbGantiColok = "TDK";
                            masukKartu();
                            timer = 0f;
                        }
                        else
                        {
                            Invoke("TimerRefresh", 0.25f);
                        }
                    }
                }
            }
        }
        else
        {
            if (eScan == "1")
            {
                scanFlush3();
            }
            else
            {
                if (lbGantiColok == "YA")
                {
                    eScan = "1";
                    lbGantiColok = "TDK";
                    masukKartu();
                    timer = 0f;
                }
                else
                {
                    Invoke("TimerRefresh", 0.25f);
                }
            }
        }
    }

    /// <summary>
    /// Last link of the scan chain, for codes F down to 1P, which are recorded the same way as the
    /// higher ranks with bType 5 to 1. When this is reached from scanFullHouse3, eScan is already
    /// "1", so the eScan checks here pass on that path. A code that matches nothing is a losing
    /// hand: the bet button is locked, a sound plays and KartuMati runs half a second later.
    /// </summary>
    void scanFlush3()
    {
        ptgKartu = eData.Split(new char[] { ' ' });
        string kode = null;
        if (ptgKartu.Length == 5)
        {
            kode = ptgKartu[1];
        }
        else if (ptgKartu.Length == 6)
        {
            kode = ptgKartu[2];
        }
        if (kode == "F")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "5";
                lbTimer = "4";
                eStatus = "Flush";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "S")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "4";
                lbTimer = "3";
                eStatus = "Straight";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "3K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "3";
                lbTimer = "2";
                eStatus = "3ofAkind";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "2P")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "2";
                lbTimer = "1";
                eStatus = "2Pair";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else if (kode == "1P")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "1";
                lbTimer = "0";
                eStatus = "AcePair";
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text.Replace(" ", "");
                kecil();
            }
        }
        else
        {
            if (eScan == "1")
            {
                TombolBet.interactable = false;
                MusicManager.instance.SoundKartuMati();
                Invoke("KartuMati", 0.5f);
            }
        }
    }

    /// <summary>
    /// Snapshots credit and the space-stripped deposit just as a win does, so lanjutMasukHistori
    /// reads the same fields after a losing hand.
    /// </summary>
    void KartuMati()
    {
        lbCreditAwal = AngkaCredit.text;
        lbDepositAwal = Deposit.text.Replace(" ", "");
        lanjutMasukHistori();
    }

    /// <summary>
    /// Plays one frame per call, counted in PosisiKartuFlash, which has to be 0 before the first
    /// call. Frames 1 to 7 each set one sprite in the Kartu block for posisiBerapa, and frame 8
    /// clears everything through ResetFlash. With posisiBerapa 2 and modeBerapa 1, slots 15 to 21
    /// get joker[3], tutup[1], joker[2], tutup[1], heart[25], spade[25] and diamond[25]. The
    /// indexes step by 2 jokers, 1 back and 13 suit sprites per mode.
    /// </summary>
    void KartuFlash()
    {
        PosisiKartuFlash++;
        if (PosisiKartuFlash == 1)
        {
            BackgroundAktif();
            Kartu[posisiBerapa * 7 + 1].sprite = joker[modeBerapa * 2 + 1];
        }
        else if (PosisiKartuFlash == 2)
        {
            Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
        }
        else if (PosisiKartuFlash == 3)
        {
            Kartu[posisiBerapa * 7 + 3].sprite = joker[modeBerapa * 2];
        }
        else if (PosisiKartuFlash == 4)
        {
            Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
        }
        else if (PosisiKartuFlash == 5)
        {
            Kartu[posisiBerapa * 7 + 5].sprite = heart[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 6)
        {
            Kartu[posisiBerapa * 7 + 6].sprite = spade[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 7)
        {
            Kartu[posisiBerapa * 7 + 7].sprite = diamond[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 8)
        {
            ResetFlash();
        }
    }

    /// <summary>
    /// Zeroing the frame counter makes the next KartuFlash call start again at frame 1.
    /// </summary>
    void ResetFlash()
    {
        HapusKartu();
        BackgroundNonAktif();
        PosisiKartuFlash = 0;
    }

    /// <summary>
    /// Ends a round: it clears the credit and deposit snapshots, every counter, the bet displays,
    /// the jackpot backgrounds and the pay-table values. It then restores the labels, unlocks the
    /// table controls and loads the cards for the next scan. Last, it either schedules the next
    /// hand or, with no credit left, locks play.
    /// </summary>
    void TimerRefresh()
    {
        lbCreditAwal = "0";
        lbDepositAwal = "0";
        // This check has to come before bType is zeroed on the next line; after a bType "1" hand,
        // it shows NilaiPair2 and hides NilaiAcePair again.
        if (bType == "1")
        {
            NilaiPair2.gameObject.SetActive(true);
            NilaiAcePair.gameObject.SetActive(false);
        }
        bType = "0";
        lbType = "0";
        lbJPnya = "0";
        lbTimer = "0";
        bTimer = "0";
        // CancelInvoke goes by name, so renaming TimerWinOrNot would leave it running.
        CancelInvoke("TimerWinOrNot");
        BackgroundStep.gameObject.SetActive(false);
        CanvasBackgroundLogoJP.gameObject.SetActive(false);
        BackgroundLogoJP.sprite = BackgroundLogoJPSprites[0];
        NilaiBonusFullHouse.text = "0";
        BetSatu.text = "0";
        BetDua.gameObject.SetActive(false);
        BetDua.text = "0";
        BetTiga.gameObject.SetActive(false);
        BetTiga.text = "0";
        BetEmpat.gameObject.SetActive(false);
        BetEmpat.text = "0";
        BackgroundRoyalFlush.SetActive(false);
        Background5ofAKing.SetActive(false);
        BackgroundSTRFlush.SetActive(false);
        Background4ofAKing.SetActive(false);
        // A label blink timer may have left its label blank, so each label is written back in
        // full.
        RoyalFlush.text = "ROYAL FLUSH";
        AKingOf5.text = "5 OF A KIND";
        StraightFlush.text = "STR FLUSH";
        AKingOf4.text = "4 OF A KIND";
        FullHouse.text = "FULLHOUSE";
        Flush.text = "F L U S H";
        Straight.text = "STRAIGHT";
        AKingOf3.text = "3 OF A KIND";
        Pair2.text = "2 P 10";
        AcePair.text = "P AS";
        NilaiRoyalFlush.text = "0";
        NilaiAKingOf5.text = "0";
        NilaiStraightFlush.text = "0";
        NilaiAKingOf4.text = "0";
        NilaiFullHouse.text = "0";
        NilaiFlush.text = "0";
        NilaiStraight.text = "0";
        NilaiAKingOf3.text = "0";
        NilaiPair2.text = "0";
        NilaiAcePair.text = "0";
        if (TipeAutoBetPlay == "0")
        {
            TombolColok.interactable = true;
        }
        HapusKartu();
        // Every card renderer is tinted back to white, undoing any colour set during the round.
        foreach (SpriteRenderer sr in Kartu)
        {
            sr.color = Color.white;
        }
        BackgroundNonAktif();
        // Deposit is compared as text, so only the exact string "0" disables coin-in.
        if (Deposit.text == "0")
        {
            TombolCoinIn.interactable = false;
        }
        TombolKartu.interactable = true;
        TombolPilihMeja.interactable = true;
        TombolSetelan.interactable = true;
        Pilihan = true;
        TombolGantung.interactable = true;
        TombolLepas.interactable = false;
        BackgroundLogo.gameObject.SetActive(true);
        lbGantiColok = "TDK";
        // eScan "1" makes the scan methods above take their recording branches on the next hand
        // rather than the rescan-or-refresh path.
        eScan = "1";
        bKlik = "0";
        bMouse = "0";
        masukKartu();
        timer = 0f;
        // Credit is also compared as text, so anything but "0" counts as credit left. Auto-bet
        // modes S and F start TimerAutoBet after a second; otherwise MulaiLagi re-enables the bet
        // button after a second.
        if (AngkaCredit.text != "0")
        {
            if (TipeAutoBet == "S" || TipeAutoBet == "F")
            {
                Invoke("TimerAutoBet", 1f);
            }
            else
            {
                Invoke("MulaiLagi", 1f);
            }
        }
        else if (AngkaCredit.text == "0")
        {
            // With no credit, the bet, coin-out and hang buttons are locked and only exit stays
            // open, and an active auto-bet mode is switched off.
            TombolBet.interactable = false;
            TombolCoinOut.interactable = false;
            TombolExit.interactable = true;
            TombolGantung.interactable = false;
            Mati();
            if (TipeAutoBet == "S" || TipeAutoBet == "F")
            {
                NonAutoBet();
            }
        }
    }

    /// <summary>
    /// Mirrors Pilihan onto the setting and change-password buttons. TimerRefresh sets Pilihan to
    /// true without calling this, so the buttons only change once something calls it.
    /// </summary>
    public void CekPilihan()
    {
        if (Pilihan == false)
        {
            TombolSetting.interactable = false;
            TombolChangePassword.interactable = false;
        }
        else if (Pilihan == true)
        {
            TombolSetting.interactable = true;
            TombolChangePassword.interactable = true;
        }
    }

    /// <summary>
    /// Scheduled by TimerRefresh when credit remains and auto-bet is off, it re-enables the bet
    /// button that the jackpot and losing-hand paths above disable.
    /// </summary>
    void MulaiLagi()
    {
        TombolBet.interactable = true;
    }
}
