/*
 * Pays out a poker-hand win one credit per call as a countdown that keeps rescheduling itself.
 * Each call reads the remaining amounts from UI labels, moves one unit from a win or bonus counter
 * into AngkaCredit, and schedules the next call with Invoke. Between calls the state lives only in
 * label text and the fields kredit, bMouse and lbKodeJP, so editing those labels mid-payout
 * changes what is still paid. When lbKodeJP is one of six listed codes, the hand comes from bType.
 * Otherwise lbType picks types 10 to 7, and once that count ends lbKodeJP becomes "B" and the next
 * call takes the first path. When a main value reaches 0 the first path restores the hand label,
 * stops that hand's timer and calls lanjutMasukHistori, with no further call scheduled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Is both the first step and every later tick of the countdown, since each continuing path
    /// ends with Invoke("TimerNilai", delay). Nothing is carried in locals between ticks. Each call
    /// parses the current label texts again, so the delay chosen decides only the speed and never
    /// the amount paid.
    /// </summary>
    private void TimerNilai()
    {
        // Only these six codes take the bType-driven path, which can also drain bonus counters.
        // Any other value of lbKodeJP, including one a caller leaves unset, goes to the lbType
        // path at the bottom.
        if (lbKodeJP == "B" || lbKodeJP == "RF+4K" || lbKodeJP == "5K1J" || lbKodeJP == "5K+4K" || lbKodeJP == "STRF+4K" || lbKodeJP == "4K+4K")
        {
            // int.Parse throws FormatException if bType is not a plain integer, and then the tick
            // ends before anything is changed or rescheduled. A number outside 1 to 10 matches no
            // block, so nothing changes and the chain stops.
            int tipe = int.Parse(bType);
            if (tipe == 10)
            {
                // Three counters feed this hand: the shared NilaiBonus, the hand's own bonus
                // label, and the main win value. Each of them is parsed from text on every tick.
                int bonus = int.Parse(NilaiBonus.text);
                int bonusKartu = int.Parse(NilaiBonusRoyalFlush.text);
                int nilai = int.Parse(NilaiRoyalFlush.text);
                // kredit is a class field, not a local, so it is refreshed from AngkaCredit here
                // and keeps the pre-increment value after this call returns.
                kredit = int.Parse(AngkaCredit.text);
                int totalbet = int.Parse(bPlay);
                string room = Room.text;
                // NilaiBet is called after the labels and bPlay are read and before bet01..bet04
                // are compared with totalbet below. The comparison relies on the values this call sets.
                NilaiBet();
                // The 10c and 20c rooms skip the shared NilaiBonus and the four-bet check. Only
                // the hand's own bonus label and its main value are paid there.
                if (room == "10c" || room == "20c")
                {
                    // A main value of 0 is the end condition. Any credit still left in bonusKartu
                    // when it gets here is not paid, but while nilai is above 0 the bonus is
                    // always drained first.
                    if (nilai == 0)
                    {
                        // When bMouse is "7" this finishing block is skipped and no Invoke is
                        // made. The countdown then stops with the labels as they stand, and the
                        // history step is not called.
                        if (bMouse != "7")
                        {
                            // Puts the hand name back on the label and refills the bonus label to
                            // 400, since the countdown below may have taken it down to 0.
                            RoyalFlush.text = "ROYAL FLUSH";
                            NilaiBonusRoyalFlush.text = "400";
                            CancelInvoke("TimerRoyalFlush");
                            // The coin-out button is enabled only when TipeAutoBetPlay is exactly
                            // "0". For any other value it keeps whatever interactable state it
                            // had.
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            // Called once per payout, after the labels hold their final values.
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        // The bonus label is paid out before the main value. Example with nilai 3
                        // and bonusKartu 2: ticks 1 and 2 take bonusKartu to 0, ticks 3 to 5 take
                        // nilai to 0, and tick 6 finishes. AngkaCredit rises by 5 in total.
                        if (bonusKartu == 0)
                        {
                            NilaiRoyalFlush.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            // "5" is the bMouse value set on every main-value tick of this path.
                            // The lbType path sets "8" instead.
                            bMouse = "5";
                            TombolBet.interactable = true;
                            // room can only be 10c or 20c inside this block, so one of these two
                            // Invokes always runs and the chain goes on. The 20c delay is the
                            // shorter one, so the same count ends sooner there.
                            if (room == "10c")
                            {
                                Invoke("TimerNilai", 0.014703f);
                            }
                            else if (room == "20c")
                            {
                                Invoke("TimerNilai", 0.005881f);
                            }
                        }
                        else
                        {
                            // Bonus ticks use a fixed 0.02 s delay in every room, while main-value
                            // ticks use the room-specific delay.
                            NilaiBonusRoyalFlush.text = Convert.ToString(bonusKartu - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                }
                else
                {
                    // For rooms other than 10c and 20c, whether the shared NilaiBonus is paid as
                    // well depends on the four bet fields.
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            RoyalFlush.text = "ROYAL FLUSH";
                            NilaiBonusRoyalFlush.text = "400";
                            CancelInvoke("TimerRoyalFlush");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        // Only when bet01 to bet04 all equal bPlay is NilaiBonus included. The
                        // order is then bonusKartu first, then bonus, then nilai. Example with
                        // bonusKartu 1, bonus 2 and nilai 1: it takes 4 credit ticks and a fifth
                        // call to finish.
                        if (bet01 == totalbet && bet02 == totalbet && bet03 == totalbet && bet04 == totalbet)
                        {
                            if (bonus == 0)
                            {
                                // Once the shared bonus is used up, its label is hidden for the
                                // rest of the main-value count.
                                NilaiBonus.gameObject.SetActive(false);
                                NilaiRoyalFlush.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                // Same main-value delay as the lbType path uses for type 10
                                // outside the 10c and 20c rooms.
                                Invoke("TimerNilai", 0.0006125f);
                            }
                            else
                            {
                                if (bonusKartu == 0)
                                {
                                    // Keeps the shared bonus label visible while it is being
                                    // counted, in case an earlier tick hid it.
                                    NilaiBonus.gameObject.SetActive(true);
                                    NilaiBonus.text = Convert.ToString(bonus - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                                else
                                {
                                    // The hand's own bonus is drained before the shared one
                                    // because this branch runs while bonusKartu is still above 0.
                                    NilaiBonusRoyalFlush.text = Convert.ToString(bonusKartu - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                            }
                        }
                        else
                        {
                            // With unequal bets the shared NilaiBonus is neither read for the
                            // decision nor changed. Only bonusKartu and then nilai are paid.
                            if (bonusKartu == 0)
                            {
                                NilaiRoyalFlush.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", 0.0006125f);
                            }
                            else
                            {
                                NilaiBonusRoyalFlush.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                    }
                }
            }
            else if (tipe == 9)
            {
                // Type 9 follows the type 10 logic step for step, using the 5-of-a-kind labels and
                // timer and its own set of delays.
                int bonus = int.Parse(NilaiBonus.text);
                int bonusKartu = int.Parse(NilaiBonus5ofAKing.text);
                int nilai = int.Parse(NilaiAKingOf5.text);
                kredit = int.Parse(AngkaCredit.text);
                int totalbet = int.Parse(bPlay);
                string room = Room.text;
                NilaiBet();
                if (room == "10c" || room == "20c")
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            // The bonus label is refilled to 200 here, against 400 for type 10.
                            AKingOf5.text = "5 OF A KIND";
                            NilaiBonus5ofAKing.text = "200";
                            // Stops any pending TimerLimaofAkind invoke so it cannot change the
                            // label after the hand name is put back.
                            CancelInvoke("TimerLimaofAkind");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        if (bonusKartu == 0)
                        {
                            NilaiAKingOf5.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            bMouse = "5";
                            TombolBet.interactable = true;
                            // As for type 10, room is 10c or 20c here, so exactly one Invoke runs,
                            // with the 20c delay shorter than the 10c one.
                            if (room == "10c")
                            {
                                Invoke("TimerNilai", 0.026294f);
                            }
                            else if (room == "20c")
                            {
                                Invoke("TimerNilai", 0.010517f);
                            }
                        }
                        else
                        {
                            NilaiBonus5ofAKing.text = Convert.ToString(bonusKartu - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                }
                else
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            AKingOf5.text = "5 OF A KIND";
                            NilaiBonus5ofAKing.text = "200";
                            CancelInvoke("TimerLimaofAkind");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        // Same gate as type 10: the shared bonus is paid only when all four bet
                        // fields equal bPlay.
                        if (bet01 == totalbet && bet02 == totalbet && bet03 == totalbet && bet04 == totalbet)
                        {
                            if (bonus == 0)
                            {
                                NilaiBonus.gameObject.SetActive(false);
                                NilaiAKingOf5.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                // Main-value delay for type 9 outside the 10c and 20c rooms,
                                // matching the lbType path's default for type 9.
                                Invoke("TimerNilai", 0.0028f);
                            }
                            else
                            {
                                if (bonusKartu == 0)
                                {
                                    NilaiBonus.gameObject.SetActive(true);
                                    NilaiBonus.text = Convert.ToString(bonus - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                                else
                                {
                                    NilaiBonus5ofAKing.text = Convert.ToString(bonusKartu - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                            }
                        }
                        else
                        {
                            if (bonusKartu == 0)
                            {
                                NilaiAKingOf5.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", 0.0028f);
                            }
                            else
                            {
                                NilaiBonus5ofAKing.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                    }
                }
            }
            else if (tipe == 8)
            {
                // Type 8 runs the same scheme on the straight-flush labels, with TimerSTRFlush as
                // the timer it cancels.
                int bonus = int.Parse(NilaiBonus.text);
                int bonusKartu = int.Parse(NilaiBonusStraightFlush.text);
                int nilai = int.Parse(NilaiStraightFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                int totalbet = int.Parse(bPlay);
                string room = Room.text;
                NilaiBet();
                if (room == "10c" || room == "20c")
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            StraightFlush.text = "STR FLUSH";
                            // Refilled to 100 after a payout that may have drained it.
                            NilaiBonusStraightFlush.text = "100";
                            CancelInvoke("TimerSTRFlush");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        if (bonusKartu == 0)
                        {
                            NilaiStraightFlush.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            bMouse = "5";
                            TombolBet.interactable = true;
                            if (room == "10c")
                            {
                                // 10c delay for type 8. It is longer than the type 9 and type 10
                                // delays in the same room.
                                Invoke("TimerNilai", 0.036914f);
                            }
                            else if (room == "20c")
                            {
                                Invoke("TimerNilai", 0.014765f);
                            }
                        }
                        else
                        {
                            NilaiBonusStraightFlush.text = Convert.ToString(bonusKartu - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                }
                else
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            StraightFlush.text = "STR FLUSH";
                            NilaiBonusStraightFlush.text = "100";
                            CancelInvoke("TimerSTRFlush");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        // The shared bonus is included only when bet01 to bet04 all equal bPlay.
                        if (bet01 == totalbet && bet02 == totalbet && bet03 == totalbet && bet04 == totalbet)
                        {
                            if (bonus == 0)
                            {
                                NilaiBonus.gameObject.SetActive(false);
                                NilaiStraightFlush.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                // Fixed delay for type 8 main-value ticks outside the 10c and 20c
                                // rooms.
                                Invoke("TimerNilai", 0.0047f);
                            }
                            else
                            {
                                if (bonusKartu == 0)
                                {
                                    NilaiBonus.gameObject.SetActive(true);
                                    NilaiBonus.text = Convert.ToString(bonus - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                                else
                                {
                                    NilaiBonusStraightFlush.text = Convert.ToString(bonusKartu - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                            }
                        }
                        else
                        {
                            if (bonusKartu == 0)
                            {
                                NilaiStraightFlush.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", 0.0047f);
                            }
                            else
                            {
                                NilaiBonusStraightFlush.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                    }
                }
            }
            else if (tipe == 7)
            {
                // Type 7 is the last hand using this scheme. Types 6 and below have no room or bet
                // checks.
                int bonus = int.Parse(NilaiBonus.text);
                int bonusKartu = int.Parse(NilaiBonus4ofAKing.text);
                int nilai = int.Parse(NilaiAKingOf4.text);
                kredit = int.Parse(AngkaCredit.text);
                int totalbet = int.Parse(bPlay);
                string room = Room.text;
                NilaiBet();
                if (room == "10c" || room == "20c")
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            AKingOf4.text = "4 OF A KIND";
                            // Refilled to 50 when the four-of-a-kind payout ends.
                            NilaiBonus4ofAKing.text = "50";
                            CancelInvoke("TimerEmpatofAkind");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        if (bonusKartu == 0)
                        {
                            NilaiAKingOf4.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            bMouse = "5";
                            TombolBet.interactable = true;
                            if (room == "10c")
                            {
                                // These are the longest room delays in the method: 10c and 20c
                                // type 7 ticks wait about 0.088 s and 0.035 s.
                                Invoke("TimerNilai", 0.087581f);
                            }
                            else if (room == "20c")
                            {
                                Invoke("TimerNilai", 0.035032f);
                            }
                        }
                        else
                        {
                            NilaiBonus4ofAKing.text = Convert.ToString(bonusKartu - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                }
                else
                {
                    if (nilai == 0)
                    {
                        if (bMouse != "7")
                        {
                            AKingOf4.text = "4 OF A KIND";
                            NilaiBonus4ofAKing.text = "50";
                            CancelInvoke("TimerEmpatofAkind");
                            if (TipeAutoBetPlay == "0")
                            {
                                TombolCoinOut.interactable = true;
                            }
                            lanjutMasukHistori();
                        }
                    }
                    else
                    {
                        // Same four-bet gate as the higher hands.
                        if (bet01 == totalbet && bet02 == totalbet && bet03 == totalbet && bet04 == totalbet)
                        {
                            if (bonus == 0)
                            {
                                NilaiBonus.gameObject.SetActive(false);
                                NilaiAKingOf4.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                // 2f / 125f works out to 0.016 s, the type 7 default delay also
                                // used by the lbType path.
                                Invoke("TimerNilai", (2f / 125f));
                            }
                            else
                            {
                                if (bonusKartu == 0)
                                {
                                    NilaiBonus.gameObject.SetActive(true);
                                    NilaiBonus.text = Convert.ToString(bonus - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                                else
                                {
                                    NilaiBonus4ofAKing.text = Convert.ToString(bonusKartu - 1);
                                    AngkaCredit.text = Convert.ToString(kredit + 1);
                                    Invoke("TimerNilai", 0.02f);
                                }
                            }
                        }
                        else
                        {
                            if (bonusKartu == 0)
                            {
                                NilaiAKingOf4.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", (2f / 125f));
                            }
                            else
                            {
                                NilaiBonus4ofAKing.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                    }
                }
            }
            else if (tipe == 6)
            {
                // Full house reads no shared NilaiBonus and ignores room and bets. Whether its
                // bonus is paid depends only on AngkaFull matching one of the Colok values.
                int bonusKartu = int.Parse(NilaiBonusFullHouse.text);
                int nilai = int.Parse(NilaiFullHouse.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        // The timer is cancelled before the label text is written, which is the
                        // reverse of the order used for types 7 to 10.
                        CancelInvoke("TimerFullHouse");
                        FullHouse.text = "FULLHOUSE";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    // x holds AngkaFull text brought into the same form as the Colok strings.
                    string x;
                    // With Colok3 and TutupColok3 both empty, only Colok1 and Colok2 are compared.
                    // If either is non-empty, the else branch adds Colok3.
                    if (Colok3 == "" && TutupColok3 == "")
                    {
                        x = AngkaFull.text;
                        // Text "10" is changed to "0" before comparing. For example, AngkaFull
                        // "10" with Colok2 "0" counts as a match.
                        if (x == "10")
                        {
                            x = "0";
                        }
                        // On a match, NilaiBonusFullHouse is drained before NilaiFullHouse, one
                        // credit per 0.02 s tick.
                        if (x == Colok1 || x == Colok2)
                        {
                            if (bonusKartu == 0)
                            {
                                NilaiFullHouse.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", 0.02f);
                            }
                            else
                            {
                                NilaiBonusFullHouse.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                        else
                        {
                            // Without a match, only the main value is counted and
                            // NilaiBonusFullHouse keeps its value.
                            NilaiFullHouse.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            bMouse = "5";
                            TombolBet.interactable = true;
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                    else
                    {
                        // Same normalisation as above. The only difference in this branch is the
                        // extra Colok3 comparison.
                        x = AngkaFull.text;
                        if (x == "10")
                        {
                            x = "0";
                        }
                        // If Colok3 is empty while TutupColok3 is not, the third comparison is
                        // against an empty string.
                        if (x == Colok1 || x == Colok2 || x == Colok3)
                        {
                            if (bonusKartu == 0)
                            {
                                NilaiFullHouse.text = Convert.ToString(nilai - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                bMouse = "5";
                                TombolBet.interactable = true;
                                Invoke("TimerNilai", 0.02f);
                            }
                            else
                            {
                                NilaiBonusFullHouse.text = Convert.ToString(bonusKartu - 1);
                                AngkaCredit.text = Convert.ToString(kredit + 1);
                                Invoke("TimerNilai", 0.02f);
                            }
                        }
                        else
                        {
                            NilaiFullHouse.text = Convert.ToString(nilai - 1);
                            AngkaCredit.text = Convert.ToString(kredit + 1);
                            bMouse = "5";
                            TombolBet.interactable = true;
                            Invoke("TimerNilai", 0.02f);
                        }
                    }
                }
            }
            else if (tipe == 5)
            {
                // Types 5 down to 1 have a single counter. Each tick moves one unit from it to
                // AngkaCredit at 0.02 s until it reaches 0.
                int nilai = int.Parse(NilaiFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        CancelInvoke("TimerFlush");
                        Flush.text = "F L U S H";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    // Example: NilaiFlush "3" gives three credit ticks, and the fourth call
                    // restores "F L U S H" and ends the chain.
                    NilaiFlush.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "5";
                    TombolBet.interactable = true;
                    Invoke("TimerNilai", 0.02f);
                }
            }
            else if (tipe == 4)
            {
                // Straight follows the same single-counter countdown, using TimerStraight as the
                // timer it cancels.
                int nilai = int.Parse(NilaiStraight.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        CancelInvoke("TimerStraight");
                        Straight.text = "STRAIGHT";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    NilaiStraight.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "5";
                    TombolBet.interactable = true;
                    Invoke("TimerNilai", 0.02f);
                }
            }
            else if (tipe == 3)
            {
                // Three of a kind uses the same single-counter countdown on NilaiAKingOf3.
                int nilai = int.Parse(NilaiAKingOf3.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        CancelInvoke("TimerTigaofAkind");
                        AKingOf3.text = "3 OF A KIND";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    NilaiAKingOf3.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "5";
                    TombolBet.interactable = true;
                    Invoke("TimerNilai", 0.02f);
                }
            }
            else if (tipe == 2)
            {
                // Two pair uses the same single-counter countdown. It writes "2 P 10" back when
                // finished.
                int nilai = int.Parse(NilaiPair2.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        CancelInvoke("TimerDuaPair");
                        Pair2.text = "2 P 10";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    NilaiPair2.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "5";
                    TombolBet.interactable = true;
                    Invoke("TimerNilai", 0.02f);
                }
            }
            else if (tipe == 1)
            {
                // Type 1 uses the same single-counter countdown. It writes "P AS" back when
                // finished.
                int nilai = int.Parse(NilaiAcePair.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    if (bMouse != "7")
                    {
                        CancelInvoke("TimerAcePair");
                        AcePair.text = "P AS";
                        if (TipeAutoBetPlay == "0")
                        {
                            TombolCoinOut.interactable = true;
                        }
                        lanjutMasukHistori();
                    }
                }
                else
                {
                    // As in every other continuing branch, exactly one counter goes down by 1 and
                    // AngkaCredit goes up by 1.
                    NilaiAcePair.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "5";
                    TombolBet.interactable = true;
                    Invoke("TimerNilai", 0.02f);
                }
            }
        }
        else
        {
            // This path reads the hand from lbType rather than bType, and only types 10 to 7 are
            // handled. Any other value, or text that int.Parse rejects, ends the chain without
            // changes.
            string room = Room.text;
            int tipe = int.Parse(lbType);
            if (tipe == 10)
            {
                int nilai = int.Parse(NilaiRoyalFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                // When this count ends, no history call is made here. Setting lbKodeJP to "B" and
                // invoking again sends the next tick into the first path, where bType picks the
                // hand and its finishing steps run.
                if (nilai == 0)
                {
                    CancelInvoke("TimerRoyalFlushJP");
                    // Shows the hand's background object as the count hands over to the first
                    // path.
                    BackgroundRoyalFlush.SetActive(true);
                    lbKodeJP = "B";
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    NilaiRoyalFlush.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    // bMouse becomes "8" during this path, where the first path uses "5". The "7"
                    // check in the first path does not match either value.
                    bMouse = "8";
                    TombolBet.interactable = true;
                    // The 10c and 20c delays equal the first path's room delays for type 10. Any
                    // other room falls back to 0.0006125 s.
                    if (room == "10c")
                    {
                        Invoke("TimerNilai", 0.014703f);
                    }
                    else if (room == "20c")
                    {
                        Invoke("TimerNilai", 0.005881f);
                    }
                    else
                    {
                        Invoke("TimerNilai", 0.0006125f);
                    }
                }
            }
            else if (tipe == 9)
            {
                // Type 9 mirrors type 10 here with the 5-of-a-kind labels, its JP timer and
                // background.
                int nilai = int.Parse(NilaiAKingOf5.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    CancelInvoke("TimerLimaofAkindJP");
                    Background5ofAKing.SetActive(true);
                    lbKodeJP = "B";
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    NilaiAKingOf5.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "8";
                    TombolBet.interactable = true;
                    // Same three-way delay choice: 10c about 0.026 s, 20c about 0.011 s, and
                    // 0.0028 s otherwise.
                    if (room == "10c")
                    {
                        Invoke("TimerNilai", 0.026294f);
                    }
                    else if (room == "20c")
                    {
                        Invoke("TimerNilai", 0.010517f);
                    }
                    else
                    {
                        Invoke("TimerNilai", 0.0028f);
                    }
                }
            }
            else if (tipe == 8)
            {
                // Type 8 on this path, switching to lbKodeJP "B" when NilaiStraightFlush reaches
                // 0.
                int nilai = int.Parse(NilaiStraightFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    CancelInvoke("TimerSTRFlushJP");
                    BackgroundSTRFlush.SetActive(true);
                    lbKodeJP = "B";
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    NilaiStraightFlush.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "8";
                    TombolBet.interactable = true;
                    // Delays match the first path's type 8 values for each room.
                    if (room == "10c")
                    {
                        Invoke("TimerNilai", 0.036914f);
                    }
                    else if (room == "20c")
                    {
                        Invoke("TimerNilai", 0.014765f);
                    }
                    else
                    {
                        Invoke("TimerNilai", 0.0047f);
                    }
                }
            }
            else if (tipe == 7)
            {
                // Type 7 is the lowest hand this path handles. lbType values below 7 leave all
                // labels untouched and schedule nothing.
                int nilai = int.Parse(NilaiAKingOf4.text);
                kredit = int.Parse(AngkaCredit.text);
                if (nilai == 0)
                {
                    CancelInvoke("TimerEmpatofAkindJP");
                    Background4ofAKing.SetActive(true);
                    lbKodeJP = "B";
                    Invoke("TimerNilai", 0.02f);
                }
                else
                {
                    NilaiAKingOf4.text = Convert.ToString(nilai - 1);
                    AngkaCredit.text = Convert.ToString(kredit + 1);
                    bMouse = "8";
                    TombolBet.interactable = true;
                    if (room == "10c")
                    {
                        Invoke("TimerNilai", 0.087581f);
                    }
                    else if (room == "20c")
                    {
                        Invoke("TimerNilai", 0.035032f);
                    }
                    else
                    {
                        // 2f / 125f is 0.016 s, the same type 7 default used in the first path.
                        Invoke("TimerNilai", ((2f / 125f)));
                    }
                }
            }
        }
    }
}
