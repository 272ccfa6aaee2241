/*
 * Runs MenuPanel's timed card-reveal sequences and its win sounds. Each Kartu... method is a step
 * machine driven by repeated calls. The shared counter PosisiKartu goes up on every call, and each
 * value runs one step: a reveal through TampilKartu with a sound, a masukKartu call, or a
 * scanRoyalFlush3 scan. The last step cancels pending invokes of the method's own name and sets
 * the counter back to 0, so a sequence must start at 0 and only one sequence can run at a time.
 * kecil and KartuTutup darken the slots named in eData, and the PlaySoundWin... methods play a win
 * sound, double the "M" prizes and start repeating timers.
 */
using UnityEngine;

public partial class MenuPanel : MonoBehaviour
{
  #region Kartu45
  /// <summary>
  /// Five calls make up the sequence. They put the tutup sprite on slot 4, reveal card 5, show the
  /// step banner, register the pick with bMouse "2", and then finish by handing over to auto-bet or
  /// back to the player's buttons.
  /// </summary>
  private void Kartu45()
  {
    // The counter goes up before the branch, so the first call after a reset runs step 1. Any
    // value above 5 matches no branch and does nothing.
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        // The slot index is the row times 7 plus the card number, so with posisiBerapa 2 this is
        // slot 18. modeBerapa picks which tutup sprite is used.
        Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        // Writing back the same step number swallows the failure without rewinding, so the next
        // call still moves on to step 2.
        PosisiKartu = 1;
      }
    }
    else if (PosisiKartu == 2)
    {
      try
      {
        TampilKartu(5, bLima);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      try
      {
        BackgroundStep.gameObject.SetActive(true);
        // The banner is turned on whatever StepKartu holds, but a value other than "1" or "2"
        // leaves its previous sprite in place.
        if (StepKartu == "1")
        {
          BackgroundStepImage.sprite = BackgroundStepSprites[0];
        }
        else if (StepKartu == "2")
        {
          BackgroundStepImage.sprite = BackgroundStepSprites[1];
        }
      }
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
    else if (PosisiKartu == 4)
    {
      try
      {
        bMouse = "2";
        // masukKartu runs after bMouse is assigned, so the assignment has to come first.
        masukKartu();
      }
      catch (System.Exception)
      {
        PosisiKartu = 4;
      }
    }
    else if (PosisiKartu == 5)
    {
      try
      {
        // CancelInvoke stops any further scheduled calls of this method by name. Resetting
        // PosisiKartu to 0 lets the next sequence start at step 1.
        CancelInvoke("Kartu45");
        PosisiKartu = 0;
        timer = 0f;
        // In mode "S", KartuSmart "2" picks TimerAutoBetJual and any other value picks
        // TimerAutoBetBeli. Mode "F" always picks TimerAutoBetBeli, and any other mode returns
        // control to the player. Each timer fires after KecepatanBukaanKartu seconds.
        if (TipeAutoBet == "S")
        {
          if (KartuSmart == "2")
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
          // The bet button comes back only while the credit label is not exactly "0". The release
          // button is enabled in every case.
          if (AngkaCredit.text != "0")
          {
            TombolBet.interactable = true;
          }
          TombolLepas.interactable = true;
        }
      }
      catch (System.Exception)
      {
        // The step value is restored because the try may already have set it to 0 before failing.
        PosisiKartu = 5;
      }
    }
  }
  #endregion

  #region Kartu6
  /// <summary>
  /// This three-step sequence reveals card 6, registers the pick with bMouse "3", and then finishes
  /// like Kartu45, except that KartuSmart "3" is what picks TimerAutoBetJual.
  /// </summary>
  private void Kartu6()
  {
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        TampilKartu(6, bEnam);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 1;
      }

    }
    else if (PosisiKartu == 2)
    {
      try
      {
        bMouse = "3";
        masukKartu();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      try
      {
        CancelInvoke("Kartu6");
        PosisiKartu = 0;
        timer = 0f;
        if (TipeAutoBet == "S")
        {
          if (KartuSmart == "3")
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
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
  }
  #endregion

  #region Kartu7
  /// <summary>
  /// Cards 7, 2 and 4 are revealed in that order, and the pick is registered with bKlik "1" and
  /// bMouse "7". On the fifth call the method stops itself and runs scanRoyalFlush3 instead of the
  /// auto-bet hand-over.
  /// </summary>
  private void Kartu7()
  {
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        TampilKartu(7, bTujuh);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 1;
      }
    }
    else if (PosisiKartu == 2)
    {
      try
      {
        TampilKartu(2, bDua);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      try
      {
        TampilKartu(4, bEmpat);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
    else if (PosisiKartu == 4)
    {
      try
      {
        bKlik = "1";
        bMouse = "7";
        masukKartu();
      }
      catch (System.Exception)
      {
        PosisiKartu = 4;
      }
    }
    else if (PosisiKartu == 5)
    {
      try
      {
        CancelInvoke("Kartu7");
        // Unlike Kartu45 and Kartu6, this finish does not reset timer and does not touch the
        // buttons; scanRoyalFlush3 takes over with eScan set to "1".
        eScan = "1";
        PosisiKartu = 0;
        scanRoyalFlush3();
      }
      catch (System.Exception)
      {
        PosisiKartu = 5;
      }
    }
  }
  #endregion

  #region KartuKanan56724 
  /// <summary>
  /// Seven steps: the tutup sprite goes on slot 4, then cards 5, 6, 7, 2 and 4 are revealed one per
  /// call, and the sequence ends in scanRoyalFlush3 with bMouse "1".
  /// </summary>
  private void KartuKanan56724()
  {
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 1;
      }
    }
    else if (PosisiKartu == 2)
    {
      try
      {
        TampilKartu(5, bLima);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      // The banner code sits outside the try, so an exception here leaves the method and card 6 is
      // not shown on this call.
      BackgroundStep.gameObject.SetActive(true);
      if (StepKartu == "1")
      {
        BackgroundStepImage.sprite = BackgroundStepSprites[0];
      }
      else if (StepKartu == "2")
      {
        BackgroundStepImage.sprite = BackgroundStepSprites[1];
      }

      try
      {
        TampilKartu(6, bEnam);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
    else if (PosisiKartu == 4)
    {
      try
      {
        TampilKartu(7, bTujuh);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 4;
      }
    }
    else if (PosisiKartu == 5)
    {
      try
      {
        TampilKartu(2, bDua);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 5;
      }
    }
    else if (PosisiKartu == 6)
    {
      try
      {
        TampilKartu(4, bEmpat);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 6;
      }
    }
    else if (PosisiKartu == 7)
    {
      try
      {

        CancelInvoke("KartuKanan56724");
        bKlik = "1";
        bMouse = "1";
        eScan = "1";
        PosisiKartu = 0;
        scanRoyalFlush3();
      }
      catch (System.Exception)
      {
        PosisiKartu = 7;
      }
    }
  }
  #endregion

  #region KartuKanan6724
  /// <summary>
  /// From card 6 on this matches KartuKanan56724: it reveals 6, 7, 2 and 4, then scans with bMouse
  /// "2".
  /// </summary>
  private void KartuKanan6724()
  {
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        TampilKartu(6, bEnam);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 1;
      }
    }
    else if (PosisiKartu == 2)
    {
      try
      {
        TampilKartu(7, bTujuh);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      try
      {
        TampilKartu(2, bDua);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
    else if (PosisiKartu == 4)
    {
      try
      {
        TampilKartu(4, bEmpat);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 4;
      }
    }
    else if (PosisiKartu == 5)
    {
      try
      {
        CancelInvoke("KartuKanan6724");
        bKlik = "1";
        bMouse = "2";
        eScan = "1";
        PosisiKartu = 0;
        scanRoyalFlush3();
      }
      catch (System.Exception)
      {
        PosisiKartu = 5;
      }
    }
  }
  #endregion

  #region KartuKanan724
  /// <summary>
  /// This sequence reveals 7, 2 and 4, then scans with bMouse "3" on the fourth call.
  /// </summary>
  private void KartuKanan724()
  {
    PosisiKartu += 1;

    if (PosisiKartu == 1)
    {
      try
      {
        TampilKartu(7, bTujuh);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 1;
      }
    }
    else if (PosisiKartu == 2)
    {
      try
      {
        TampilKartu(2, bDua);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 2;
      }
    }
    else if (PosisiKartu == 3)
    {
      try
      {
        TampilKartu(4, bEmpat);
        MusicManager.instance.SoundKartuBuka();
      }
      catch (System.Exception)
      {
        PosisiKartu = 3;
      }
    }
    else if (PosisiKartu == 4)
    {
      try
      {
        CancelInvoke("KartuKanan724");
        bKlik = "1";
        bMouse = "3";
        eScan = "1";
        PosisiKartu = 0;
        scanRoyalFlush3();
      }
      catch (System.Exception)
      {
        PosisiKartu = 4;
      }
    }
  }
  #endregion

  #region KartuTutup
  /// <summary>
  /// bMouse values "1" to "3" are copied into lbKecil, and any other value, such as the "7" set by
  /// Kartu7, clears it before the darkening step runs.
  /// </summary>
  private void kecil()
  {
    if (bMouse == "1")
    {
      lbKecil = "1";
    }
    else if (bMouse == "2")
    {
      lbKecil = "2";
    }
    else if (bMouse == "3")
    {
      lbKecil = "3";
    }
    else
    {
      lbKecil = "";
    }
    KartuTutup();
  }
  private void TutupKartu()
  {

    // ptgKartu is a field, so the split stays available after this method. The card pair sits at
    // index 2 in a five-field message and at index 3 in a six-field one.
    ptgKartu = eData.Split(' ');
    string tutup = "";
    if (ptgKartu.Length == 5)
    {
      tutup = ptgKartu[2];
    }
    else if (ptgKartu.Length == 6)
    {
      tutup = ptgKartu[3];
    }

    // With any other field count, tutup stays "" and Substring(0, 1) throws, because there is no try
    // here.
    if (tutup.Substring(0, 1) == "1")
    {
      // The first digit and the rest of tutup each dim one card slot; for "25", slots 2 and 5 of the
      // row go dark.
      Kartu[(posisiBerapa * 7) + 1].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "2")
    {
      Kartu[(posisiBerapa * 7) + 2].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "3")
    {
      Kartu[(posisiBerapa * 7) + 3].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "4")
    {
      Kartu[(posisiBerapa * 7) + 4].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "5")
    {
      Kartu[(posisiBerapa * 7) + 5].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "6")
    {
      Kartu[(posisiBerapa * 7) + 6].color = warnaGelap;
    }
    else if (tutup.Substring(0, 1) == "7")
    {
      Kartu[(posisiBerapa * 7) + 7].color = warnaGelap;
    }

    // Substring(1) compares the whole remainder, so it matches only when tutup is exactly two
    // characters. A one-character value gives "" here and darkens just one slot.
    if (tutup.Substring(1) == "1")
    {
      Kartu[(posisiBerapa * 7) + 1].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "2")
    {
      Kartu[(posisiBerapa * 7) + 2].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "3")
    {
      Kartu[(posisiBerapa * 7) + 3].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "4")
    {
      Kartu[(posisiBerapa * 7) + 4].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "5")
    {
      Kartu[(posisiBerapa * 7) + 5].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "6")
    {
      Kartu[(posisiBerapa * 7) + 6].color = warnaGelap;
    }
    else if (tutup.Substring(1) == "7")
    {
      Kartu[(posisiBerapa * 7) + 7].color = warnaGelap;
    }

    // Once both checks have run, the bet button switches to entry 1 of TombolBetSprites.
    TombolBetImage.sprite = TombolBetSprites[1];
  }
  /// <summary>
  /// If TutupKartu throws, neither the card sound nor the MusikMain call one second later happens.
  /// </summary>
  private void KartuTutup()
  {
    TutupKartu();
    MusicManager.instance.SoundKartuHidup();
    Invoke("MusikMain", 1f);
  }
  #endregion

  #region PlaySoundWinRf
  /// <summary>
  /// Royal-flush win: it sets the MusicWin flag, silences the marquee sound, plays the win sound,
  /// locks TombolGantung, doubles the prize for "RFM", and starts TimerRoyalFlush and BonusRoyal.
  /// </summary>
  private void PlaySoundWinRf()
  {
    DataGlobal.instance.MusicWin = true;

    // These are plain substring tests, so "STR" alone also matches any text containing "STRM",
    // "JPSTR" or another word that starts with those letters.
    if (TextBerjalan.text.Contains("STR") || TextBerjalan.text.Contains("STRM") || TextBerjalan.text.Contains("JPSTR") || TextBerjalan.text.Contains("5K") || TextBerjalan.text.Contains("5KM") || TextBerjalan.text.Contains("JP5K") || TextBerjalan.text.Contains("RF") || TextBerjalan.text.Contains("RFM") || TextBerjalan.text.Contains("JPRF "))
    {
      DataGlobal.instance.StopSoundTextBerjalan();
    }

    DataGlobal.instance.SoundWinRf();

    TombolGantung.interactable = false;
    if (eStatus == "RFM")
    {
      // The prize label is parsed and doubled in place, so "250" becomes "500". int.Parse throws
      // on text that is not a plain integer, which stops the method before the timer and bonus
      // start.
      NilaiRoyalFlush.text = System.Convert.ToString(int.Parse(NilaiRoyalFlush.text) * 2);
    }
    // TimerRoyalFlush runs at once and then every 0.25 seconds until something cancels it by name.
    InvokeRepeating("TimerRoyalFlush", 0f, 0.25f);

    BonusRoyal();
  }
  #endregion

  #region PlaySoundWin5k
  /// <summary>
  /// This handler follows PlaySoundWinRf for five of a kind: "5KM" doubles NilaiAKingOf5, and
  /// TimerLimaofAkind and Bonus5 are started.
  /// </summary>
  private void PlaySoundWin5k()
  {
    DataGlobal.instance.MusicWin = true;

    // Here every label except "JPRF" needs a trailing space, so a word that only begins with "STR"
    // or "RF" does not match as it would in PlaySoundWinRf.
    if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
    {
      DataGlobal.instance.StopSoundTextBerjalan();
    }

    DataGlobal.instance.SoundWin5k();

    TombolGantung.interactable = false;
    if (eStatus == "5KM")
    {
      NilaiAKingOf5.text = System.Convert.ToString(int.Parse(NilaiAKingOf5.text) * 2);
    }
    InvokeRepeating("TimerLimaofAkind", 0f, 0.25f);

    Bonus5();
  }
  #endregion

  #region PlaySoundWinStrf

  /// <summary>
  /// Straight-flush win: a random entry of MusicWin4KStrf picks one of two sounds, "STRM" doubles
  /// NilaiStraightFlush, and then TimerSTRFlush repeats and BonusSTR runs.
  /// </summary>
  private void PlaySoundWinStrf()
  {
    DataGlobal.instance.MusicWin = true;

    if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
    {
      DataGlobal.instance.StopSoundTextBerjalan();
    }
    // random.Next returns an index from 0 to Length minus 1. An entry other than "1" or "2" plays
    // no sound, and an empty array makes the index throw.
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


    TombolGantung.interactable = false;
    if (eStatus == "STRM")
    {
      NilaiStraightFlush.text = System.Convert.ToString(int.Parse(NilaiStraightFlush.text) * 2);
    }
    InvokeRepeating("TimerSTRFlush", 0f, 0.25f);

    BonusSTR();
  }
  #endregion

  #region PlaySoundWin4k
  /// <summary>
  /// Four of a kind uses the same MusicWin4KStrf table as the straight flush but plays the
  /// SoundWin4k variants. "4KM" doubles NilaiAKingOf4 before TimerEmpatofAkind and Bonus4 start.
  /// </summary>
  private void PlaySoundWin4k()
  {
    DataGlobal.instance.MusicWin = true;

    if (TextBerjalan.text.Contains("STR ") || TextBerjalan.text.Contains("STRM ") || TextBerjalan.text.Contains("JPSTR ") || TextBerjalan.text.Contains("5K ") || TextBerjalan.text.Contains("5KM ") || TextBerjalan.text.Contains("JP5K ") || TextBerjalan.text.Contains("RF ") || TextBerjalan.text.Contains("RFM ") || TextBerjalan.text.Contains("JPRF"))
    {
      DataGlobal.instance.StopSoundTextBerjalan();
    }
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


    TombolGantung.interactable = false;
    if (eStatus == "4KM")
    {
      NilaiAKingOf4.text = System.Convert.ToString(int.Parse(NilaiAKingOf4.text) * 2);
    }
    InvokeRepeating("TimerEmpatofAkind", 0f, 0.25f);

    Bonus4();
  }
  #endregion

  #region PlaySoundWinColok
  /// <summary>
  /// Unlike the other win handlers, this one leaves MusicWin, the marquee sound and TombolGantung
  /// alone. It picks one of four sounds from MusicWinColokStrfTb, locks the bet and release
  /// buttons, and calls TimerNilai after 0.02 seconds.
  /// </summary>
  private void PlaySoundWinColok()
  {

    AcakMusik = random.Next(MusicWinColokStrfTb.Length);
    MusicAcak = MusicWinColokStrfTb[AcakMusik];

    if (MusicAcak == "1")
    {
      DataGlobal.instance.SoundWinFhc1();
    }
    else if (MusicAcak == "2")
    {
      DataGlobal.instance.SoundWinFhc2();
    }
    else if (MusicAcak == "3")
    {
      DataGlobal.instance.SoundWinFhc3();
    }
    else if (MusicAcak == "4")
    {
      DataGlobal.instance.SoundWinFhc4();
    }

    TombolBet.interactable = false;
    TombolLepas.interactable = false;
    Invoke("TimerNilai", 0.02f);
  }
  #endregion
}
