/*
 * Reports the end of a round to the server and applies the server's reply. lanjutMasukHistori
 * turns the opening and closing credit and deposit into coin figures. It then posts either a win
 * record through KirimDataWin, when eStatus or eStatusJP holds one of the listed hand codes, or a
 * plain refresh through KirimData. Both coroutines encrypt each form field with AESEncrypt,
 * restart through Ulangi on a failed request, decrypt the reply and split it on '>', handing a
 * "KARTU" reply to AcakKartu and a "KIRIMAN" reply to lanjutBacaDariServer. That method cuts seven
 * card codes out of eData and, for six-field deals, runs scanKembarlanjutBacaDariServer, which
 * either starts step() on a repeated card or records suit pairs before scheduling TimerRefresh.
 * The fields eData, ptgKartu, bSatu to bTujuh and the Colok fields carry state between these
 * steps.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Runs once a round's result is ready. The opening figures come from the stored strings
    /// lbCreditAwal and lbDepositAwal, and the closing figures are whatever AngkaCredit and Deposit
    /// show at the moment of the call. The hand label and the request type are chosen by testing
    /// eStatus first and eStatusJP second.
    /// </summary>
    void lanjutMasukHistori()
    {
        // Sound is stopped and the bet button is given its first sprite and made non-interactive
        // before anything is parsed, so these happen even if a later parse throws.
        DataGlobal.instance.MusicWin = false;
        DataGlobal.instance.StopSound();
        MusicManager.instance.StopSound();
        TombolBetImage.sprite = TombolBetSprites[0];
        TombolBet.interactable = false;

        bKlik = "1";
        bMouse = "7";

        // int.Parse throws on empty or non-numeric text, which ends the method before any request
        // is started.
        int kreditAwal = int.Parse(lbCreditAwal);
        int depositAwal = int.Parse(lbDepositAwal);

        int kreditAkhir = int.Parse(AngkaCredit.text);
        // Spaces are stripped from the deposit label before parsing, so a display such as "1 500"
        // is read as 1500.
        int depositAkhir = int.Parse(Deposit.text.Replace(" ", ""));

        // NilaiBet runs before bet01 to bet04 are summed, so the total uses whatever values it
        // leaves in those fields.
        NilaiBet();
        Kali = int.Parse(lbKali);
        // totalbet is the summed bet across the four bet values, and bet scales it by the room
        // multiplier. For example, bets of 5+5+0+0 with Kali 10 give totalbet=10 and bet=100.
        int totalbet = bet01 + bet02 + bet03 + bet04;
        int bet = totalbet * Kali;
        int awal = 0;
        int akhir = 0;
        int menang = 0;
        // Balances are reduced to one coin figure as credit times multiplier plus deposit. For
        // example, credit 30, deposit 200 and Kali 5 give 350; a closing value of 380 gives menang =
        // 30.
        awal = kreditAwal * Kali + depositAwal;
        akhir = kreditAkhir * Kali + depositAkhir;
        // menang is negative when the closing figure is lower; for example, 350 falling to 300
        // gives -50, and it is sent with its sign in both request types.
        menang = akhir - awal;

        // tutup is taken from the third field of a five-part deal or the fourth field of a six-part
        // deal. Any other shape leaves it at 0.
        ptgKartu = eData.Split(' ');
        int tutup = 0;
        // In both shapes the field read as tutup sits just before the one lanjutBacaDariServer
        // takes as StepKartu: index 2 then 3 for five fields, index 3 then 4 for six.
        if (ptgKartu.Length == 5)
        {
            tutup = int.Parse(ptgKartu[2]);
        }
        else if (ptgKartu.Length == 6)
        {
            tutup = int.Parse(ptgKartu[3]);
        }
        

        // The eight regular codes are tested on eStatus before eStatusJP is looked at, so when
        // both hold a listed code only the eStatus record is sent.
        if (eStatus == "RFM" || eStatus == "RF" || eStatus == "5KM" || eStatus == "5K" || eStatus == "STRM" || eStatus == "STR" || eStatus == "4KM" || eStatus == "4K")
        {
            keterangan = "";
            // Only the four exact room names "50c x2", "50c x5", "50c x10" and "50c x20" are
            // shortened to their multiplier. Any other room text, including one that differs only
            // by spacing, is shown in full after "meja".
            if (Room.text == "50c x2")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x2</color>";
            }
            else if (Room.text == "50c x5")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x5</color>";
            }
            else if (Room.text == "50c x10")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x10</color>";
            }
            else if (Room.text == "50c x20")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x20</color>";
            }
            else
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>" + Room.text + "</color>";
            }
            // The hand code and the unmultiplied totalbet are appended after the table number, giving
            // for example "... no.7 - # - 4K 10c" in rich-text colours.
            if (eStatus == "RFM")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>RFM</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "RF")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>RF</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "5K")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>5K</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "5KM")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>5KM</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "STRM")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>STRM</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "STR")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>STR</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "4KM")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>4KM</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatus == "4K")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>4K</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }

            // Spaces in the username become '+', so "ab cd" is sent as "ab+cd" in the namanya
            // field, while the user field in KirimDataWin still carries Username.text unchanged.
            string username = Username.text.Replace(" ", "+");
            // StartCoroutine is called again with the same arguments if the first call throws. An
            // exception from that second call is not caught here, so it leaves the method and
            // ResetHistori is skipped.
            try
            {
                // status joins the trimmed hand code and lbKecil, and data joins the seven trimmed
                // card codes, so seven two-character codes give a 14-character string. Both come
                // from the cards held before the reply arrives.
                StartCoroutine(KirimDataWin(keterangan, eStatus.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(), 
                tutup, awal, menang, akhir, bet, username));
            } catch (System.Exception)
            {
                StartCoroutine(KirimDataWin(keterangan, eStatus.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(),
                tutup, awal, menang, akhir, bet, username));
            }
            
            // The reset runs as soon as the coroutine has started, not after the request finishes.
            // The label and the status string were already built as arguments, so clearing the
            // statuses does not change what is sent.
            ResetHistori();
        }
        else if (eStatusJP == "JP4K" || eStatusJP == "JPSTR" || eStatusJP == "JP5K" || eStatusJP == "JPRF")
        {
            // Reached only when eStatus holds none of the eight regular codes. The label is built
            // the same way, with the jackpot code from eStatusJP in place of the hand code.
            keterangan = "";
            if (Room.text == "50c x2")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x2</color>";
            }
            else if (Room.text == "50c x5")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x5</color>";
            }
            else if (Room.text == "50c x10")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x10</color>";
            }
            else if (Room.text == "50c x20")
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>x20</color>";
            }
            else
            {
                keterangan = "<color=green>" + Username.text + "</color> <color=white>meja</color> <color=red>" + Room.text + "</color>";
            }
            if (eStatusJP == "JPRF")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>JPRF</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatusJP == "JP5K")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>JP5K</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatusJP == "JPSTR")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>JPSTR</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            else if (eStatusJP == "JP4K")
            {
                keterangan += " <color=white>no." + Meja.text + " - # -</color> <color=yellow>JP4K</color> <color=white>" + System.Convert.ToString(totalbet) + "c</color>";
            }
            string username = Username.text.Replace(" ", "+");
            try
            {
                // The status field here is eStatusJP plus lbKecil; tutup and the coin figures are
                // the same ones computed above.
                StartCoroutine(KirimDataWin(keterangan, eStatusJP.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(), 
                    tutup, awal, menang, akhir, bet, username));
            } catch (System.Exception)
            {
                StartCoroutine(KirimDataWin(keterangan, eStatusJP.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(),
                    tutup, awal, menang, akhir, bet, username));
            }

            // Both statuses are reset, not only eStatusJP, so the next round starts from "B" and
            // "JP B" on either win path.
            ResetHistori();
        }
        else
        {
            // Neither status matched, so only menang and bet are sent through KirimData. No
            // history label is built and the statuses are left as they are.
            try
            {
                StartCoroutine(KirimData(menang, bet));
            }
            catch (System.Exception)
            {
                StartCoroutine(KirimData(menang, bet));
            }
        }
    }

    /// <summary>
    /// Sets both statuses to values that match none of the codes tested in lanjutMasukHistori, so
    /// its next call takes the plain KirimData path unless a status is set again first.
    /// </summary>
    private void ResetHistori()
    {
        eStatus = "B";
        eStatusJP = "JP B";
    }

    /// <summary>
    /// Posts a win record to DataStatic.RefreshWin and applies the reply. The round's figures
    /// arrive as arguments, while credit, deposit, room, table and bonus values are read from the
    /// UI each time the coroutine runs.
    /// </summary>
    IEnumerator KirimDataWin(string keterangan, string status, string data, int tutup, int awal, int menang, int akhir, int bet, string namanya)
    {
        
        // Credit and multiplier are re-read at the start, including on a restart through Ulangi. A
        // retried request therefore sends the credit shown at that moment but the coin figures
        // passed in originally.
        NilaiCredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm formData = new WWWForm();
        formData.AddField("keterangan", AESEncrypt.Encrypt(keterangan));
        formData.AddField("user", AESEncrypt.Encrypt(Username.text));
        // The table number goes through int.Parse and back to text, so "07" is sent as "7", and
        // non-numeric text throws before the request is made.
        formData.AddField("meja", AESEncrypt.Encrypt(System.Convert.ToString( int.Parse(Meja.text))));
        formData.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        formData.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        formData.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        formData.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        formData.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        formData.AddField("room", AESEncrypt.Encrypt(Room.text));
        formData.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        // credit is sent scaled by the multiplier, so 30 credits in a x5 room give "150". deposit
        // is sent unscaled, with its spaces removed.
        formData.AddField("credit", AESEncrypt.Encrypt(System.Convert.ToString(NilaiCredit * Kali)));
        formData.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));

        formData.AddField("kartu", AESEncrypt.Encrypt(PilihanGame));
        formData.AddField("port", AESEncrypt.Encrypt(Port));
        formData.AddField("status", AESEncrypt.Encrypt(status));
        formData.AddField("data", AESEncrypt.Encrypt(data));
        formData.AddField("tutup", AESEncrypt.Encrypt(tutup.ToString()));
        formData.AddField("coinawal", AESEncrypt.Encrypt(awal.ToString()));
        formData.AddField("coinmenang", AESEncrypt.Encrypt(menang.ToString()));
        formData.AddField("coinakhir", AESEncrypt.Encrypt(akhir.ToString()));
        formData.AddField("bet", AESEncrypt.Encrypt(bet.ToString()));
        formData.AddField("namanya", AESEncrypt.Encrypt(namanya));
        formData.AddField("am", AESEncrypt.Encrypt(TipeAutoBet));

        // The reply is read once the request finishes. A failed request is sent again after
        // interpolationPeriod, so the round goes on once the server answers.
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.RefreshWin, formData);
        // The using declaration disposes the request when the coroutine ends, on the retry path
        // through yield break as well as after a reply is handled.
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            // The lambda captures the original arguments. Each time it is invoked it creates a new
            // KirimDataWin iterator, which builds a fresh form and request when run.
            StartCoroutine(Ulangi(() => KirimDataWin(keterangan, status, data, tutup, awal, menang, akhir, bet, namanya)));
            yield break;
        }
        // The decrypted reply is split on '>'. A "KARTU" reply needs at least two parts and a
        // "KIRIMAN" reply three, and fewer throws an index error. A reply with any other first
        // part changes no state.
        string[] ds = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        if (ds[0] == "KARTU")
        {
            // eScan is reset only on this path, before AcakKartu runs with the new deal in eData.
            eScan = "0";
            eData = ds[1];
            AcakKartu();
        }
        else if (ds[0] == "KIRIMAN")
        {
            eData = ds[1];

            // lbKodeJP keeps the third part only when it is one of these nine codes; anything
            // else, an empty part included, becomes "B".
            if (ds[2] == "J4K" || ds[2] == "JSTRF" || ds[2] == "J5K" || ds[2] == "JRF" || ds[2] == "RF+4K" || ds[2] == "5K1J" || ds[2] == "5K+4K" || ds[2] == "STRF+4K" || ds[2] == "4K+4K")
            {
                lbKodeJP = ds[2];
            }
            else
            {
                lbKodeJP = "B";
            }
            
            // eData and lbKodeJP are both set before this call, which parses the new deal from
            // eData.
            lanjutBacaDariServer();
        }
        // After either branch the coroutine yields one more frame and ends.
        yield return null;
    }

    /// <summary>
    /// Posts the plain round result to DataStatic.Refresh. It sends the same player, table, bonus,
    /// room, deposit and credit fields as KirimDataWin, but only menang and bet, as win and bet,
    /// with no label, card or coin fields.
    /// </summary>
    IEnumerator KirimData(int menang, int bet)
    {
        
        NilaiCredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm formData = new WWWForm();
        formData.AddField("user", AESEncrypt.Encrypt(Username.text));
        formData.AddField("meja", AESEncrypt.Encrypt(System.Convert.ToString(int.Parse(Meja.text))));
        formData.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        formData.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        formData.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        formData.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        formData.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        formData.AddField("room", AESEncrypt.Encrypt(Room.text));
        formData.AddField("deposit", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        formData.AddField("credit", AESEncrypt.Encrypt(System.Convert.ToString( NilaiCredit * Kali)));
        formData.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        
        formData.AddField("kartu", AESEncrypt.Encrypt(PilihanGame));
        formData.AddField("port", AESEncrypt.Encrypt(Port));
        formData.AddField("win", AESEncrypt.Encrypt(menang.ToString()));
        formData.AddField("bet", AESEncrypt.Encrypt(bet.ToString()));
        formData.AddField("am", AESEncrypt.Encrypt(TipeAutoBet));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Refresh, formData);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            // Failure handling and reply parsing match KirimDataWin. The lambda recreates this
            // coroutine with the same menang and bet, and a reply feeds AcakKartu or
            // lanjutBacaDariServer.
            StartCoroutine(Ulangi(() => KirimData(menang, bet)));
            yield break;
        }
        string[] ds = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        if (ds[0] == "KARTU")
        {
            eScan = "0";
            eData = ds[1];
            AcakKartu();
        }
        else if (ds[0] == "KIRIMAN")
        {
            eData = ds[1];

            if (ds[2] == "J4K" || ds[2] == "JSTRF" || ds[2] == "J5K" || ds[2] == "JRF" || ds[2] == "RF+4K" || ds[2] == "5K1J" || ds[2] == "5K+4K" || ds[2] == "STRF+4K" || ds[2] == "4K+4K")
            {
                lbKodeJP = ds[2];
            }
            else
            {
                lbKodeJP = "B";
            }

            lanjutBacaDariServer();
        }
        yield return null;
    }

    /// <summary>
    /// Loads the deal in eData into the card fields and chooses the next step by the number of
    /// space-separated fields. It needs at least 14 characters and at least five fields; shorter
    /// data throws from Substring or from the array index.
    /// </summary>
    private void lanjutBacaDariServer()
    {
        // Cards are fixed two-character slices of the first 14 characters, so "AbCdEfGhIjKlMn"
        // gives bSatu "Ab", bDua "Cd" and so on to bTujuh "Mn". These slices are taken separately
        // from the split on spaces.
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);

        ptgKartu = eData.Split(' ');

        // All three suits and their position pairs are cleared first, so a deal that skips the
        // scan leaves them empty rather than holding the previous deal's pairs.
        Colok1 = "";
        Colok2 = "";
        Colok3 = "";

        TutupColok1 = "";
        TutupColok2 = "";
        TutupColok3 = "";

        // Only a deal of exactly six fields is scanned; its StepKartu and KartuSmart sit one index
        // later than in the other shape.
        if (ptgKartu.Length == 6)
        {
            StepKartu = ptgKartu[4];
            KartuSmart = ptgKartu[5];
            scanKembarlanjutBacaDariServer();
        }
        else
        {
            // Every length other than six lands here. With five fields, indices 3 and 4 are the
            // last two; with seven or more they are middle fields.
            StepKartu = ptgKartu[3];
            KartuSmart = ptgKartu[4];
            // Invoke calls TimerRefresh by name after 0.25 seconds; on this path no pair scan runs
            // first.
            Invoke("TimerRefresh", 0.25f);
        }
    }

    /// <summary>
    /// Compares every pair of the seven card codes, 21 comparisons in the order 1-2, 1-3 up to 6-7.
    /// The first identical pair starts step() once and ends the method, so any number of repeats
    /// starts one step(), and TimerRefresh is not scheduled on that path here.
    /// </summary>
    private void scanKembarlanjutBacaDariServer()
    {
        if (bSatu == bDua)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTiga)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bLima)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTujuh)
        {
            StartCoroutine(step());
        }
        else if (bDua == bTiga)
        {
            StartCoroutine(step());
        }
        else if (bDua == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bDua == bLima)
        {
            StartCoroutine(step());
        }
        else if (bDua == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bDua == bTujuh)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bLima)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bTujuh)
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bLima)
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bTujuh)
        {
            StartCoroutine(step());
        }
        else if (bLima == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bLima == bTujuh)
        {
            StartCoroutine(step());
        }
        else if (bEnam == bTujuh)
        {
            StartCoroutine(step());
        }
        else
        {
            // Suit pass, reached only when no two cards are identical. It compares the second
            // character of each card. The isColok flags mark a card as used once it joins a pair, so
            // each card sits in at most one pair.
            bool isColok1Ada = false;
            // One flag per card position, local to this call. Because every recorded pair uses two
            // unused cards, seven cards allow at most three pairs, which is why three Colok slots
            // are enough.
            bool isColok2Ada = false;
            bool isColok3Ada = false;
            bool isColok4Ada = false;
            bool isColok5Ada = false;
            bool isColok6Ada = false;

            bool isColok7Ada = false;

            // The rC checks on a pair's own flags keep pairs disjoint. Once card 1 has paired,
            // isColok1Ada blocks every later pair that involves card 1, even if more cards share its
            // suit.
            if (bSatu.Substring(1, 1) == bDua.Substring(1, 1) && isColok1Ada == false && isColok2Ada == false)
            {
                // Each matching pair takes the first empty Colok slot for its suit and the first
                // empty TutupColok slot for its positions. Within this pass both sets start empty
                // together and are filled together, so Colok1 goes with TutupColok1, Colok2 with
                // TutupColok2 and Colok3 with TutupColok3.
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                // The recorded text is the two positions of the pair, cards one and two here, so a
                // match of cards three and five is stored as "35".
                if (TutupColok1 == "")
                {
                    TutupColok1 = "12";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "12";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "12";
                }
                isColok1Ada = true;
                isColok2Ada = true;
            }
            // Pairs are taken greedily in a fixed order, not by searching for the most pairs. If
            // cards one, two and three share a suit, 1-2 is recorded, then 1-3 and 2-3 are
            // blocked, and card three can pair only with a card from four to seven.
            if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1) && isColok1Ada == false && isColok3Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "13";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "13";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "13";
                }
                isColok1Ada = true;
                isColok3Ada = true;
            }
            if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok1Ada == false && isColok4Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "14";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "14";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "14";
                }
                isColok1Ada = true;
                isColok4Ada = true;
            }
            if (bSatu.Substring(1, 1) == bLima.Substring(1, 1) && isColok1Ada == false && isColok5Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "15";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "15";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "15";
                }
                isColok1Ada = true;
                isColok5Ada = true;
            }
            if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1) && isColok1Ada == false && isColok6Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "16";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "16";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "16";
                }
                isColok1Ada = true;
                isColok6Ada = true;
            }
            if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok1Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bSatu.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bSatu.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bSatu.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "17";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "17";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "17";
                }
                isColok1Ada = true;
                isColok7Ada = true;
            }
            // From here card two is tested against later cards; once 1-2 has been recorded, the
            // check on isColok2Ada skips all of these.
            if (bDua.Substring(1, 1) == bTiga.Substring(1, 1) && isColok2Ada == false && isColok3Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bDua.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bDua.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bDua.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "23";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "23";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "23";
                }
                isColok2Ada = true;
                isColok3Ada = true;
            }
            if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok2Ada == false && isColok4Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bDua.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bDua.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bDua.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "24";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "24";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "24";
                }
                isColok2Ada = true;
                isColok4Ada = true;
            }
            if (bDua.Substring(1, 1) == bLima.Substring(1, 1) && isColok2Ada == false && isColok5Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bDua.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bDua.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bDua.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "25";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "25";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "25";
                }
                isColok2Ada = true;
                isColok5Ada = true;
            }
            if (bDua.Substring(1, 1) == bEnam.Substring(1, 1) && isColok2Ada == false && isColok6Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bDua.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bDua.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bDua.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "26";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "26";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "26";
                }
                isColok2Ada = true;
                isColok6Ada = true;
            }
            if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok2Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bDua.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bDua.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bDua.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "27";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "27";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "27";
                }
                isColok2Ada = true;
                isColok7Ada = true;
            }
            // For example, suits H, H, D, D, H, S, C on cards one to seven first give Colok1 "H"
            // with TutupColok1 "12". This check then gives Colok2 "D" with "34". Card five finds
            // no free partner of its suit, so Colok3 and TutupColok3 stay empty.
            if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok3Ada == false && isColok4Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bTiga.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bTiga.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bTiga.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "34";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "34";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "34";
                }
                isColok3Ada = true;
                isColok4Ada = true;
            }
            if (bTiga.Substring(1, 1) == bLima.Substring(1, 1) && isColok3Ada == false && isColok5Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bTiga.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bTiga.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bTiga.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "35";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "35";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "35";
                }
                isColok3Ada = true;
                isColok5Ada = true;
            }
            if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1) && isColok3Ada == false && isColok6Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bTiga.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bTiga.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bTiga.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "36";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "36";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "36";
                }
                isColok3Ada = true;
                isColok6Ada = true;
            }
            if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok3Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bTiga.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bTiga.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bTiga.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "37";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "37";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "37";
                }
                isColok3Ada = true;
                isColok7Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1) && isColok4Ada == false && isColok5Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bEmpat.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bEmpat.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bEmpat.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "45";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "45";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "45";
                }
                isColok4Ada = true;
                isColok5Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1) && isColok4Ada == false && isColok6Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bEmpat.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bEmpat.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bEmpat.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "46";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "46";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "46";
                }
                isColok4Ada = true;
                isColok6Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok4Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bEmpat.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bEmpat.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bEmpat.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "47";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "47";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "47";
                }
                isColok4Ada = true;
                isColok7Ada = true;
            }
            if (bLima.Substring(1, 1) == bEnam.Substring(1, 1) && isColok5Ada == false && isColok6Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bLima.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bLima.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bLima.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "56";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "56";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "56";
                }
                isColok5Ada = true;
                isColok6Ada = true;
            }
            if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok5Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bLima.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bLima.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bLima.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "57";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "57";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "57";
                }
                isColok5Ada = true;
                isColok7Ada = true;
            }
            // This is the last check. After it, any card whose flag is still false has no unused
            // partner with the same second character.
            if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok6Ada == false && isColok7Ada == false)
            {
                if (Colok1 == "")
                {
                    Colok1 = bEnam.Substring(1, 1);
                }
                else if (Colok2 == "")
                {
                    Colok2 = bEnam.Substring(1, 1);
                }
                else if (Colok3 == "")
                {
                    Colok3 = bEnam.Substring(1, 1);
                }

                if (TutupColok1 == "")
                {
                    TutupColok1 = "67";
                }
                else if (TutupColok2 == "")
                {
                    TutupColok2 = "67";
                }
                else if (TutupColok3 == "")
                {
                    TutupColok3 = "67";
                }
                isColok6Ada = true;
                isColok7Ada = true;
            }
            // TimerRefresh is scheduled only after the suit pass, 0.25 seconds later, the same
            // delay as the non-scanned path in lanjutBacaDariServer.
            Invoke("TimerRefresh", 0.25f);
        }
    }
}
