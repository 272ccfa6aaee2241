/*
 * Handles the step after seven card codes (bSatu to bTujuh) have been read, plus several
 * menu-screen actions. scanKembarlanjutBacaKartuLagi first checks for an exact duplicate among the
 * seven codes and restarts the step coroutine if one is found. Otherwise it records pairs whose
 * second characters match into the Colok and TutupColok fields, then hands off to
 * lanjutBacaKartuLagi2. That method splits eBet into seven two-character pieces and sets buttons
 * and card faces according to the bKlik and bMouse mode strings. Other members set up the table
 * screen, cycle the colok value and post it to the server, and move deposit into credit while the
 * coin-in button is held. State passes through string fields and UI texts, which are parsed back
 * to numbers when arithmetic is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.SceneManagement;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Compares all 21 unordered pairs of the seven code strings, in the order 1-2, 1-3 … 6-7,
    /// using full-string equality. At most one branch runs. Any exact duplicate starts step() and
    /// returns without calling lanjutBacaKartuLagi2. The second-character pairing and the hand-off
    /// to lanjutBacaKartuLagi2 happen only when all seven strings are distinct.
    /// </summary>
    private void scanKembarlanjutBacaKartuLagi()
    {
        // Each of the 21 branches does the same thing, so the order only affects which comparison
        // is evaluated first. The outcome is the same for any duplicate.
        if (bSatu == bDua) // 1 dua
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTiga) //1 tiga
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEmpat) // 1 empat
        {
            StartCoroutine(step());
        }
        else if (bSatu == bLima) // 1 lima
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEnam) // 1 enam
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTujuh) // 1 tujuh
        {
            StartCoroutine(step());
        }
        else if (bDua == bTiga) // 2 tiga
        {
            StartCoroutine(step());
        }
        else if (bDua == bEmpat) // 2 empat
        {
            StartCoroutine(step());
        }
        else if (bDua == bLima) // 2 lima
        {
            StartCoroutine(step());
        }
        else if (bDua == bEnam) // 2 enam
        {
            StartCoroutine(step());
        }
        else if (bDua == bTujuh) // 2 tujuh
        {
            StartCoroutine(step());
        }
        else if (bTiga == bEmpat) // 3 empat
        {
            StartCoroutine(step());
        }
        else if (bTiga == bLima) // 3 lima
        {
            StartCoroutine(step());
        }
        else if (bTiga == bEnam) // 3 enam
        {
            StartCoroutine(step());
        }
        else if (bTiga == bTujuh) // 3 tujuh
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bLima) // 4 lima
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bEnam) // 4 enam
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bTujuh) // 4 tujuh
        {
            StartCoroutine(step());
        }
        else if (bLima == bEnam)// 5 enam
        {
            StartCoroutine(step());
        }
        else if (bLima == bTujuh) // 5 tujuh
        {
            StartCoroutine(step());
        }
        else if (bEnam == bTujuh) // 6 tujuh
        {
            StartCoroutine(step());
        }
        else
        {
            // These flags are local and reset on every call. They mark positions already used in a
            // recorded pair, so each position contributes to at most one pair per call. For
            // example, if positions 1, 2 and 3 share a second character, only "12" is recorded:
            // 1-3 is blocked by isColok1Ada and 2-3 by isColok2Ada.
            bool isColok1Ada = false;
            bool isColok2Ada = false;
            bool isColok3Ada = false;
            bool isColok4Ada = false;
            bool isColok5Ada = false;
            bool isColok6Ada = false;
            bool isColok7Ada = false;
            // Substring(1, 1) takes the second character of each code, so every code must be at
            // least two characters long or an ArgumentOutOfRangeException is thrown. Example: "a7"
            // and "b7" match here even though the full strings differ.
            if (bSatu.Substring(1, 1) == bDua.Substring(1, 1) && isColok1Ada == false && isColok2Ada == false) // angka 1 = 2
            {
                // The matched character goes into the first empty slot among Colok1 to Colok3.
                // These are fields, so slots filled by earlier code stay filled. When all three
                // are non-empty, nothing is stored.
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                // The pair's position digits, "12" here, go into the first empty slot among
                // TutupColok1 to TutupColok3. This chain is checked separately from the Colok
                // chain, so each chain picks its own first empty slot.
                if (TutupColok1 == "")
                    TutupColok1 = "12";
                else if (TutupColok2 == "")
                    TutupColok2 = "12";
                else if (TutupColok3 == "")
                    TutupColok3 = "12";
                // Marking both positions prevents any later comparison in this call from reusing
                // position 1 or position 2.
                isColok1Ada = true;
                isColok2Ada = true;
            }
            if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1) && isColok1Ada == false && isColok3Ada == false) // angka 1 = 3
            {
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "13";
                else if (TutupColok2 == "")
                    TutupColok2 = "13";
                else if (TutupColok3 == "")
                    TutupColok3 = "13";
                isColok1Ada = true;
                isColok3Ada = true;
            }
            if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok1Ada == false && isColok4Ada == false) // angka 1 = 4
            {
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "14";
                else if (TutupColok2 == "")
                    TutupColok2 = "14";
                else if (TutupColok3 == "")
                    TutupColok3 = "14";
                isColok1Ada = true;
                isColok4Ada = true;
            }
            if (bSatu.Substring(1, 1) == bLima.Substring(1, 1) && isColok1Ada == false && isColok5Ada == false) // angka 1 = 5
            {
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "15";
                else if (TutupColok2 == "")
                    TutupColok2 = "15";
                else if (TutupColok3 == "")
                    TutupColok3 = "15";
                isColok1Ada = true;
                isColok5Ada = true;
            }
            if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1) && isColok1Ada == false && isColok6Ada == false) // angka 1 = 6
            {
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "16";
                else if (TutupColok2 == "")
                    TutupColok2 = "16";
                else if (TutupColok3 == "")
                    TutupColok3 = "16";
                isColok1Ada = true;
                isColok6Ada = true;
            }
            if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok1Ada == false && isColok7Ada == false) // angka 1 = 7
            {
                if (Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "17";
                else if (TutupColok2 == "")
                    TutupColok2 = "17";
                else if (TutupColok3 == "")
                    TutupColok3 = "17";
                isColok1Ada = true;
                isColok7Ada = true;
            }
            // Pairs starting at position 2 are checked only after every pair with position 1. A
            // position-1 pair therefore takes precedence when both pairs share a position.
            if (bDua.Substring(1, 1) == bTiga.Substring(1, 1) && isColok2Ada == false && isColok3Ada == false) // angka 2 = 3
            {
                if (Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "23";
                else if (TutupColok2 == "")
                    TutupColok2 = "23";
                else if (TutupColok3 == "")
                    TutupColok3 = "23";
                isColok2Ada = true;
                isColok3Ada = true;
            }
            if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok2Ada == false && isColok4Ada == false) // angka 2 = 4
            {
                if (Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "24";
                else if (TutupColok2 == "")
                    TutupColok2 = "24";
                else if (TutupColok3 == "")
                    TutupColok3 = "24";
                isColok2Ada = true;
                isColok4Ada = true;
            }
            if (bDua.Substring(1, 1) == bLima.Substring(1, 1) && isColok2Ada == false && isColok5Ada == false) // angka 2 = 5
            {
                if (Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "25";
                else if (TutupColok2 == "")
                    TutupColok2 = "25";
                else if (TutupColok3 == "")
                    TutupColok3 = "25";
                isColok2Ada = true;
                isColok5Ada = true;
            }
            if (bDua.Substring(1, 1) == bEnam.Substring(1, 1) && isColok2Ada == false && isColok6Ada == false) // angka 2 = 6
            {
                if (Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "26";
                else if (TutupColok2 == "")
                    TutupColok2 = "26";
                else if (TutupColok3 == "")
                    TutupColok3 = "26";
                isColok2Ada = true;
                isColok6Ada = true;
            }
            if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok2Ada == false && isColok7Ada == false) // angka 2 = 7
            {
                if (Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "27";
                else if (TutupColok2 == "")
                    TutupColok2 = "27";
                else if (TutupColok3 == "")
                    TutupColok3 = "27";
                isColok2Ada = true;
                isColok7Ada = true;
            }
            // The same pattern continues. With matches at 1-2 and 3-4, both "12" and "34" are
            // recorded, filling the first two slots that are still empty.
            if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1) && isColok3Ada == false && isColok4Ada == false) // angka 3 = 4
            {
                if (Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "34";
                else if (TutupColok2 == "")
                    TutupColok2 = "34";
                else if (TutupColok3 == "")
                    TutupColok3 = "34";
                isColok3Ada = true;
                isColok4Ada = true;
            }
            if (bTiga.Substring(1, 1) == bLima.Substring(1, 1) && isColok3Ada == false && isColok5Ada == false) // angka 3 = 5
            {
                if (Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "35";
                else if (TutupColok2 == "")
                    TutupColok2 = "35";
                else if (TutupColok3 == "")
                    TutupColok3 = "35";
                isColok3Ada = true;
                isColok5Ada = true;
            }
            if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1) && isColok3Ada == false && isColok6Ada == false) // angka 3 = 6
            {
                if (Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "36";
                else if (TutupColok2 == "")
                    TutupColok2 = "36";
                else if (TutupColok3 == "")
                    TutupColok3 = "36";
                isColok3Ada = true;
                isColok6Ada = true;
            }
            if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok3Ada == false && isColok7Ada == false) // angka 3 = 7
            {
                if (Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "37";
                else if (TutupColok2 == "")
                    TutupColok2 = "37";
                else if (TutupColok3 == "")
                    TutupColok3 = "37";
                isColok3Ada = true;
                isColok7Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1) && isColok4Ada == false && isColok5Ada == false) // angka 4 = 5
            {
                if (Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "45";
                else if (TutupColok2 == "")
                    TutupColok2 = "45";
                else if (TutupColok3 == "")
                    TutupColok3 = "45";
                isColok4Ada = true;
                isColok5Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1) && isColok4Ada == false && isColok6Ada == false) // angka 4 = 6
            {
                if (Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "46";
                else if (TutupColok2 == "")
                    TutupColok2 = "46";
                else if (TutupColok3 == "")
                    TutupColok3 = "46";
                isColok4Ada = true;
                isColok6Ada = true;
            }
            if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok4Ada == false && isColok7Ada == false) // angka 4 = 7
            {
                if (Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "47";
                else if (TutupColok2 == "")
                    TutupColok2 = "47";
                else if (TutupColok3 == "")
                    TutupColok3 = "47";
                isColok4Ada = true;
                isColok7Ada = true;
            }
            if (bLima.Substring(1, 1) == bEnam.Substring(1, 1) && isColok5Ada == false && isColok6Ada == false) // angka 5 = 6
            {
                if (Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "56";
                else if (TutupColok2 == "")
                    TutupColok2 = "56";
                else if (TutupColok3 == "")
                    TutupColok3 = "56";
                isColok5Ada = true;
                isColok6Ada = true;
            }
            if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok5Ada == false && isColok7Ada == false) // angka 5 = 7
            {
                if (Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "57";
                else if (TutupColok2 == "")
                    TutupColok2 = "57";
                else if (TutupColok3 == "")
                    TutupColok3 = "57";
                isColok5Ada = true;
                isColok7Ada = true;
            }
            // This is the last of the 21 pairs. After it, up to three pairs can have been stored,
            // limited by the three Colok and TutupColok slots.
            if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1) && isColok6Ada == false && isColok7Ada == false) // angka 6 = 7
            {
                if (Colok1 == "")
                    Colok1 = bEnam.Substring(1, 1);
                else if (Colok2 == "")
                    Colok2 = bEnam.Substring(1, 1);
                else if (Colok3 == "")
                    Colok3 = bEnam.Substring(1, 1);
                if (TutupColok1 == "")
                    TutupColok1 = "67";
                else if (TutupColok2 == "")
                    TutupColok2 = "67";
                else if (TutupColok3 == "")
                    TutupColok3 = "67";
                isColok6Ada = true;
                isColok7Ada = true;
            }

            // Runs whether or not any second-character pair was found. It is reached only through
            // the no-duplicate branch.
            lanjutBacaKartuLagi2();
        }
    }
    /// <summary>
    /// Splits eBet into the seven per-card pieces lSatu to lTujuh and sets eScan to "1". It then
    /// updates coin and bet buttons from the displayed texts and reveals cards and bet labels
    /// according to the mode strings. It always ends with StartCekPesan.
    /// </summary>
    private void lanjutBacaKartuLagi2()
    {
        // Fixed offsets 0, 2, … 12 with length 2 mean eBet must hold at least 14 characters. For
        // example, "AABBCCDDEEFFGG" gives lSatu "AA" through lTujuh "GG".
        lSatu = eBet.Substring(0, 2);
        lDua = eBet.Substring(2, 2);
        lTiga = eBet.Substring(4, 2);
        lEmpat = eBet.Substring(6, 2);
        lLima = eBet.Substring(8, 2);
        lEnam = eBet.Substring(10, 2);
        lTujuh = eBet.Substring(12, 2);
        eScan = "1";
        int a = int.Parse(bPlay);
        // Texts are compared as strings, so only the exact text "0" counts as an empty deposit.
        // When the deposit is empty, coin-in is disabled; it is not re-enabled here otherwise.
        if (Deposit.text == "0")
        {
            TombolCoinIn.interactable = false;
        }
        // Bet and coin-out follow the credit text: disabled when it reads exactly "0" and enabled
        // for any other text.
        if (AngkaCredit.text == "0")
        {
            TombolBet.interactable = false;
            TombolCoinOut.interactable = false;
        }
        else
        {
            TombolBet.interactable = true;
            TombolCoinOut.interactable = true;
        }
        // bKlik and bMouse are compared as strings. Any value not matched below skips card display
        // entirely and goes straight to StartCekPesan.
        if (bKlik == "0") // Bukan Mode Bet 4
        {
            // With no bet placed, the panel powers down through Mati() only when credit and all
            // four bet texts read "0". Otherwise it stays active through Hidup().
            if (bMouse == "0") //Tanpa Bet
            {
                if (AngkaCredit.text == "0" && BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0")
                {
                    TombolExit.interactable = true;
                    TombolGantung.interactable = false;
                    Mati();
                }
                else
                {
                    Hidup();
                }
                // Runs for both outcomes above: the logo is shown and release is disabled whenever
                // no bet is active.
                BackgroundLogo.gameObject.SetActive(true);
                TombolLepas.interactable = false;
            }  
            else if (bMouse == "1") //Bet 1
            {
                // Hiding the logo and locking the table controls comes before any card is drawn.
                // This order is shared by every bet-level branch.
                BackgroundLogo.gameObject.SetActive(false);
                SetHistoriMejaGantung();
                Merah();
                TampilKartu(1, bSatu);
                // Kartu holds seven images per position, so posisiBerapa * 7 + 2 addresses one
                // slot in the current position's block. For example, posisiBerapa 2 gives index
                // 16. The slot shows the cover sprite for modeBerapa instead of a face.
                Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
                TampilKartu(3, bTiga);
            }
            else if (bMouse == "2") //Bet 2
            {
                BackgroundLogo.gameObject.SetActive(false);
                SetHistoriMejaGantung();
                // Each higher bet level turns on one more bet label than the previous level: Bet 2
                // adds BetDua, and Bet 3 adds BetTiga as well.
                BetDua.gameObject.SetActive(true);
                Merah();
                TampilKartu(1, bSatu);
                Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
                TampilKartu(3, bTiga);
                // At bet level 2 and above, two slots in the block are covered while cards 1, 3
                // and 5 are shown face up.
                Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
                TampilKartu(5, bLima);
                // The step background is made visible. Its sprite changes only for StepKartu "1"
                // (index 0) or "2" (index 1); any other value keeps whatever sprite it already
                // had.
                BackgroundStep.gameObject.SetActive(true);
                if (StepKartu == "1")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[0];
                }
                else if (StepKartu == "2")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[1];
                }
            }
            else if (bMouse == "3") //Bet 3
            {
                BackgroundLogo.gameObject.SetActive(false);
                SetHistoriMejaGantung();
                BetDua.gameObject.SetActive(true);
                BetTiga.gameObject.SetActive(true);
                Merah();
                TampilKartu(1, bSatu);
                Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
                TampilKartu(3, bTiga);
                Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
                TampilKartu(5, bLima);
                BackgroundStep.gameObject.SetActive(true);
                if (StepKartu == "1")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[0];
                }
                else if (StepKartu == "2")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[1];
                }
                // Bet level 3 matches level 2 except that card 6 is also revealed.
                TampilKartu(6, bEnam);
            }
        }
        else if (bKlik == "1") // Mode Bet 1234
        {
            // In the 1234 mode, bMouse values 7, 9, 1, 2 and 3 all lead to the maximum-bet
            // display. Other values show nothing here.
            if (bMouse == "7" || bMouse == "9" || bMouse == "1" || bMouse == "2" || bMouse == "3") //  Bet Maksimal
            {
                BackgroundLogo.gameObject.SetActive(false);
                SetHistoriMejaGantung();
                BetDua.gameObject.SetActive(true);
                BetTiga.gameObject.SetActive(true);
                BetEmpat.gameObject.SetActive(true);
                Merah();
                // All seven cards are shown face up in this mode, and no cover sprite is applied.
                TampilKartu(1, bSatu);
                TampilKartu(2, bDua);
                TampilKartu(3, bTiga);
                TampilKartu(4, bEmpat);
                TampilKartu(5, bLima);
                BackgroundStep.gameObject.SetActive(true);
                if (StepKartu == "1")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[0];
                }
                else if (StepKartu == "2")
                {
                    BackgroundStepImage.sprite = BackgroundStepSprites[1];
                }
                TampilKartu(6, bEnam);
                TampilKartu(7, bTujuh);
               // The royal-flush scan runs only in this branch, after all seven cards are
               // displayed.
               scanRoyalFlush3(); 
            }   
        }
        // Reached on every path through this method, including modes with no card display.
        StartCekPesan();
    }
    /// <summary>
    /// Puts the panel into the in-hand state: the card, table-select and settings buttons are
    /// locked and Pilihan is cleared, while hang and release become available.
    /// </summary>
    private void SetHistoriMejaGantung()
    {
        // Called before the assignments below, so within this method the button states set after
        // it are the last ones applied.
        OnOffCoinInOut();
        TombolKartu.interactable = false;
        TombolPilihMeja.interactable = false;
        TombolSetelan.interactable = false;
        Pilihan = false;
        TombolGantung.interactable = true;
        TombolLepas.interactable = true;
    }
    
    /// <summary>
    /// Switches to the table screen. It selects the second background sprite, hides the start-menu
    /// button, shows the play button, and turns on the table labels, hand labels, payout values and
    /// bonus values. Exit and the big-small button are left disabled.
    /// </summary>
    private void showing()
    {
        Background.sprite = GambarBackground[1];
        BackgroundLogo.gameObject.SetActive(true);
        TombolMenuAwal.gameObject.SetActive(false);
        TombolPlay.gameObject.SetActive(true);
        HurufMeja.gameObject.SetActive(true);
        Meja.gameObject.SetActive(true);
        Garis.gameObject.SetActive(true);
        RoyalFlush.gameObject.SetActive(true);
        AKingOf5.gameObject.SetActive(true);
        StraightFlush.gameObject.SetActive(true);
        AKingOf4.gameObject.SetActive(true);
        FullHouse.gameObject.SetActive(true);
        Flush.gameObject.SetActive(true);
        Straight.gameObject.SetActive(true);
        AKingOf3.gameObject.SetActive(true);
        Pair2.gameObject.SetActive(true);
        GarisMiring2P.gameObject.SetActive(true);
        AcePair.gameObject.SetActive(true);
        Room.gameObject.SetActive(true);
        AngkaFull.gameObject.SetActive(true);
        Credit.gameObject.SetActive(true);
        AngkaCredit.gameObject.SetActive(true);
        Bet.gameObject.SetActive(true);
        BetRoom.gameObject.SetActive(true);
        BetSatu.gameObject.SetActive(true);
        NilaiBonusRoyalFlush.gameObject.SetActive(true);
        NilaiBonus5ofAKing.gameObject.SetActive(true);
        NilaiBonusStraightFlush.gameObject.SetActive(true);
        NilaiBonus4ofAKing.gameObject.SetActive(true);
        NilaiBonusFullHouse.gameObject.SetActive(true);
        eN.gameObject.SetActive(true);
        Je.gameObject.SetActive(true);
        eX.gameObject.SetActive(true);
        Dua.gameObject.SetActive(true);
        NilaiRoyalFlush.gameObject.SetActive(true);
        NilaiAKingOf5.gameObject.SetActive(true);
        NilaiStraightFlush.gameObject.SetActive(true);
        NilaiAKingOf4.gameObject.SetActive(true);
        NilaiFullHouse.gameObject.SetActive(true);
        NilaiFlush.gameObject.SetActive(true);
        NilaiStraight.gameObject.SetActive(true);
        NilaiAKingOf3.gameObject.SetActive(true);
        NilaiPair2.gameObject.SetActive(true);

        // Disabled after the labels are shown, so the table screen always opens with exit and
        // big-small unavailable.
        TombolExit.interactable = false;
        TombolBesarKecil.interactable = false;
    }
    /// <summary>
    /// Locks every betting and coin button while the first message is shown. The message canvas is
    /// activated before its coroutine starts, and StartCekPesan runs right after starting that
    /// coroutine.
    /// </summary>
    private void AwalKartu()
    {
               TombolAutoBet.interactable = false;
                TombolBet.interactable = false;
                TombolLepas.interactable = false;
         TombolBesarKecil.interactable = false;
                TombolColok.interactable = false;
                TombolCoinIn.interactable = false;
                TombolCoinOut.interactable = false;
                TombolGantung.interactable = false;
             TombolBesarKecil.interactable = false;
                 // The canvas must be active before ShowPesanPertama starts, because Unity does
                 // not run coroutines on inactive GameObjects that a coroutine may need to drive.
                 PesanPertamaCanvas.SetActive(true);
                StartCoroutine(ShowPesanPertama());

        StartCekPesan();
    }
    /// <summary>
    /// Advances the colok value shown in AngkaFull by one rank and sends it to the server, but only
    /// when both mode strings parse to 0. Then it flags the change, resets eScan and rescans for a
    /// full house. int.Parse throws if bKlik or bMouse is not an integer string.
    /// </summary>
    public void UbahColok()
    {
        int klik = int.Parse(bKlik);
        int mouse = int.Parse(bMouse);
        // In any other mode the method does nothing, so the value can only be changed while no bet
        // is active.
        if (klik == 0 && mouse == 0)
        {
            // The cycle runs A, 2 … 10, J, Q, K, then back to A. For example, "10" becomes "J" and
            // "K" becomes "A". Text outside this set is left unchanged but still posted and
            // rescanned.
            if (AngkaFull.text == "A")
            {
                AngkaFull.text = "2";
            }
            else if (AngkaFull.text == "2")
            {
                AngkaFull.text = "3";
            }
            else if (AngkaFull.text == "3")
            {
                AngkaFull.text = "4";
            }
            else if (AngkaFull.text == "4")
            {
                AngkaFull.text = "5";
            }
            else if (AngkaFull.text == "5")
            {
                AngkaFull.text = "6";
            }
            else if (AngkaFull.text == "6")
            {
                AngkaFull.text = "7";
            }
            else if (AngkaFull.text == "7")
            {
                AngkaFull.text = "8";
            }
            else if (AngkaFull.text == "8")
            {
                AngkaFull.text = "9";
            }
            else if (AngkaFull.text == "9")
            {
                AngkaFull.text = "10";
            }
            else if (AngkaFull.text == "10")
            {
                AngkaFull.text = "J";
            }
            else if (AngkaFull.text == "J")
            {
                AngkaFull.text = "Q";
            }
            else if (AngkaFull.text == "Q")
            {
                AngkaFull.text = "K";
            }
            else if (AngkaFull.text == "K")
            {
                AngkaFull.text = "A";
            }
            // StartCoroutine runs UpdateColok up to its first yield right away, so the form
            // already holds the new AngkaFull value before the lines below run.
            StartCoroutine(UpdateColok());         
                // lbGantiColok is set to "YA" and eScan to "0" before scanFullHouse3 runs, so the
                // rescan sees the changed state.
                lbGantiColok = "YA";
                 eScan = "0";
                scanFullHouse3();
      
        }
    }
    /// <summary>
    /// Posts the table number, username and colok value, each encrypted with AESEncrypt.Encrypt, to
    /// the DataStatic.UbahColok URL. It waits for the request to finish but does not read the
    /// response or check for errors.
    /// </summary>
    IEnumerator UpdateColok()
    {
        WWWForm form = new WWWForm();
        // Parsing and reconverting the table text normalises it: "05" is sent as "5". A
        // non-numeric Meja text throws before anything is sent.
        form.AddField ("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField ("user", AESEncrypt.Encrypt(Username.text)); 
        form.AddField ("colok", AESEncrypt.Encrypt(AngkaFull.text)); 
        using UnityWebRequest request = UnityWebRequest.Post(DataStatic.UbahColok, form);
        // The using declaration disposes the request when the coroutine ends, after this yield
        // resumes.
        yield return request.SendWebRequest();
    }


    /// <summary>
    /// Holding the coin-in button calls coinIn immediately and then every 0.1 s, so each tick moves
    /// one chunk of deposit into credit.
    /// </summary>
    public void CoinInPressed()
    {
        InvokeRepeating("coinIn", 0f, 0.1f);
    }
    /// <summary>
    /// CancelInvoke by method name stops all pending repeats of coinIn on this behaviour, including
    /// any started by repeated presses.
    /// </summary>
    public void CoinInUnPressed()
    {
        CancelInvoke("coinIn");
    }
    /// <summary>
    /// One coin-in tick. It does nothing while TimerNilai is being invoked or when bMouse is
    /// outside "0" to "4". An empty deposit only updates buttons. Otherwise it moves either a full
    /// chunk or the whole remainder of the deposit into credit.
    /// </summary>
    void coinIn()
    {
            // IsInvoking checks for a pending Invoke of TimerNilai on this behaviour. While one
            // exists, every tick is skipped.
            if (!IsInvoking("TimerNilai"))//cek
            {
                if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3" || bMouse == "4")
                {
                    if (Deposit.text == "0")
                    {
                        // With no deposit, no credit and no bets, the panel is powered down,
                        // unless the KartuFlash invoke is running.
                        if (AngkaCredit.text == "0" && BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0")
                        {                           
                            if (!IsInvoking("KartuFlash"))
                            {
                        Mati();//mati
                            }           
                                TombolAutoBet.interactable = false;
                                TombolBet.interactable = false;                             
                        }
                        else if (AngkaCredit.text != "0")
                        {
                            TombolAutoBet.interactable = true;
                            TombolBet.interactable = true;
                        }
                        // Any tick that finds the deposit at "0" disables coin-in, so holding the
                        // button stops moving coins once the deposit runs out.
                        TombolCoinIn.interactable = false;
                    }
                    else
                    {
                        // Deposit and credit are parsed from their display texts. Spaces are
                        // removed from the deposit first, so "1 000" parses as 1000. A credit text
                        // with spaces or other non-digit characters makes int.Parse throw.
                        Hidup();
                        deposit = int.Parse(Deposit.text.Replace(" ", ""));
                        kredit = int.Parse(AngkaCredit.text);
                         Kali = int.Parse(lbKali);
                         // hasil is the deposit cost of one chunk: 100 times the multiplier parsed
                         // from lbKali. For example, lbKali "5" gives 500.
                         hasil = 100*Kali;
                        if (deposit < hasil)
                        {        
                            // When less than one chunk remains, the remainder is moved only in the
                            // 50c, 20c and 10c rooms. In any other room it stays in the deposit
                            // and this tick changes nothing.
                            if ((Room.text == "50c" || Room.text == "20c" || Room.text == "10c") && !(Deposit.text == "0"))
                            {
                              MusicManager.instance.SoundCoinIsi();
                                // The whole remaining deposit is added to credit at once. For
                                // example, with Kali 5 and deposit 200, credit gains 200 and the
                                // deposit becomes "0".
                                AngkaCredit.text = Convert.ToString(kredit + deposit);
                                Deposit.text = "0";
                                TombolCoinIn.interactable = false;
                                StartCoroutine(MasukCoin());
                                TombolCoinIsi();
                            }
                        }
                        else
                        {
                          // Full chunk: credit rises by 100 while the deposit falls by hasil. With
                          // Kali 5, deposit 1200 becomes 700 after one tick and 200 after the
                          // next, and the following tick takes the remainder branch.
                          MusicManager.instance.SoundCoinIsi();
                            AngkaCredit.text = Convert.ToString(kredit + 100);
                            deposit = deposit - hasil;
                            // The new deposit goes through UbahAngka, while the credit text above
                            // is set directly.
                            UbahAngka(Deposit, Convert.ToString(deposit));
                            StartCoroutine(MasukCoin());
                            TombolCoinIsi();
                        }
                    }
                }
            }
    }
    /// <summary>
    /// After coins enter credit, coin-out, hang, auto-bet and bet are enabled and exit is disabled.
    /// This is the same state for both the full-chunk and the remainder paths.
    /// </summary>
    private void TombolCoinIsi()
    {
        TombolCoinOut.interactable = true;
        TombolExit.interactable = false;
        TombolGantung.interactable = true;
        TombolAutoBet.interactable = true;
        TombolBet.interactable = true;
    }
}
