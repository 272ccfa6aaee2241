using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

public class TableDetail : MonoBehaviour
{
    public Text meja;
    public Text username;
    public Text royalflush;
    public Text fiveking;
    public Text strflush;
    public Text fourking;

    public Text history;

    public GetDataMeja DataMeja;

    public void SelectMeja()
    {
        if (int.Parse(MenuPanel.instance.Deposit.text.Replace(" ", "").Replace(",", "")) == 0)
        {
            PeringatanPlay.instance.PopupText("DEPOSIT TIDAK CUKUP" + "\n" +
                "SILAHKAN ISI DEPOSIT TERLEBIH DAHULU");
        }
        else if (int.Parse(MenuPanel.instance.AngkaCredit.text) > 0)
        {
            PeringatanPlay.instance.PopupText("TIDAK BISA MASUK MEJA" + "\n" +
                 "SILAHKAN 0 KREDIT TERLEBIH DAHULU");
        }
        else
        {
            StartCoroutine(MasukMeja());
        }
    }

    public void SelectHistory()
    {
        if (history.text.Length != 45)
        {
            HistoryDetail.instance.ActivateWindow();
            HistoryDetail.instance.OpenHistory(int.Parse(meja.text));
        }
    }

    IEnumerator MasukMeja()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(MenuPanel.instance.Username.text));
        form.AddField("meja", AESEncrypt.Encrypt(meja.text));
        UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukMeja, form);
        yield return www.SendWebRequest();
        DataMeja = JsonUtility.FromJson<GetDataMeja>(www.downloadHandler.text);

        if (AESEncrypt.Decrypt(DataMeja.Meja[0].user) != "")
        {
            PeringatanPlay.instance.PopupText("MEJA " + AESEncrypt.Decrypt(DataMeja.Meja[0].meja) + " SEDANG DIPAKAI" + "\n" +
                "SILAHKAN PILIH MEJA LAIN");
        }
        else
        {
            MenuPanel.instance.Background.sprite = MenuPanel.instance.GambarBackground[1];
            MenuPanel.instance.BackgroundLogo.gameObject.SetActive(true);
            MenuPanel.instance.TombolMenuAwal.gameObject.SetActive(false);
            MenuPanel.instance.TombolPlay.gameObject.SetActive(true);
            MenuPanel.instance.HurufMeja.gameObject.SetActive(true);
            MenuPanel.instance.Meja.gameObject.SetActive(true);

            if(int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja)) < 10)
            {
                MenuPanel.instance.Meja.text = "00" + AESEncrypt.Decrypt(DataMeja.Meja[0].meja);
            }           
            else if(int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja)) > 9 && int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja)) < 100)
            {
                MenuPanel.instance.Meja.text ="0"+ AESEncrypt.Decrypt(DataMeja.Meja[0].meja);
            }
            else
            {
                MenuPanel.instance.Meja.text = AESEncrypt.Decrypt(DataMeja.Meja[0].meja);
            }
            MenuPanel.instance.Garis.gameObject.SetActive(true);
            DataGlobal.instance.RoomTable = DataGlobal.instance.RoomTableSelected;
            MenuPanel.instance.Room.text = DataGlobal.instance.RoomTableSelected;
            MasukMeja(MenuPanel.instance.Username.text, MenuPanel.instance.Meja.text, DataGlobal.instance.RoomTableSelected);

            MenuPanel.instance.RoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf5.gameObject.SetActive(true);
            MenuPanel.instance.StraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf4.gameObject.SetActive(true);
            MenuPanel.instance.FullHouse.gameObject.SetActive(true);
            MenuPanel.instance.Flush.gameObject.SetActive(true);
            MenuPanel.instance.Straight.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf3.gameObject.SetActive(true);
            MenuPanel.instance.Pair2.gameObject.SetActive(true);
            MenuPanel.instance.GarisMiring2P.gameObject.SetActive(true);
            MenuPanel.instance.AcePair.gameObject.SetActive(true);
            MenuPanel.instance.Room.gameObject.SetActive(true);

            MenuPanel.instance.AngkaFull.gameObject.SetActive(true);
            MenuPanel.instance.AngkaFull.text = AESEncrypt.Decrypt(DataMeja.Meja[0].colok);
            MenuPanel.instance.Credit.gameObject.SetActive(true);
            MenuPanel.instance.AngkaCredit.gameObject.SetActive(true);
            MenuPanel.instance.Bet.gameObject.SetActive(true);
            if (DataGlobal.instance.RoomTableSelected == "50c" || DataGlobal.instance.RoomTableSelected == "20c" || DataGlobal.instance.RoomTableSelected == "10c")
            {
                MenuPanel.instance.BetRoom.gameObject.SetActive(false);
                MenuPanel.instance.BetRoom.text = "";
            }
            else
            {
                if (MenuPanel.instance.lbKali == "20")
                {
                    MenuPanel.instance.BetRoom.text = "x" + 20;
                }
                else if (MenuPanel.instance.lbKali == "10")
                {
                    MenuPanel.instance.BetRoom.text = "x" + 10;
                }
                else
                {
                    MenuPanel.instance.BetRoom.text = "x" + MenuPanel.instance.lbKali;
                }

                MenuPanel.instance.BetRoom.gameObject.SetActive(true);
            }
            MenuPanel.instance.BetSatu.gameObject.SetActive(true);

            MenuPanel.instance.NilaiBonusRoyalFlush.text = AESEncrypt.Decrypt(DataMeja.Meja[0].royalflush);
            MenuPanel.instance.NilaiBonus5ofAKing.text = AESEncrypt.Decrypt(DataMeja.Meja[0].fiveking);
            MenuPanel.instance.NilaiBonusStraightFlush.text = AESEncrypt.Decrypt(DataMeja.Meja[0].strflush);
            MenuPanel.instance.NilaiBonus4ofAKing.text = AESEncrypt.Decrypt(DataMeja.Meja[0].fourking);

            MenuPanel.instance.NilaiBonusRoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonus5ofAKing.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonusStraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonus4ofAKing.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonusFullHouse.gameObject.SetActive(true);

            MenuPanel.instance.eN.gameObject.SetActive(true);
            MenuPanel.instance.Je.gameObject.SetActive(true);
            MenuPanel.instance.eX.gameObject.SetActive(true);
            MenuPanel.instance.Dua.gameObject.SetActive(true);
            MenuPanel.instance.NilaiRoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf5.gameObject.SetActive(true);
            MenuPanel.instance.NilaiStraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf4.gameObject.SetActive(true);
            MenuPanel.instance.NilaiFullHouse.gameObject.SetActive(true);
            MenuPanel.instance.NilaiFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiStraight.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf3.gameObject.SetActive(true);
            MenuPanel.instance.NilaiPair2.gameObject.SetActive(true);
            MenuPanel.instance.TombolColok.interactable = true;
            MenuPanel.instance.TombolCoinIn.interactable = true;

            MenuPanel.instance.lSatu = AESEncrypt.Decrypt(DataMeja.Meja[0].l1); //Colok 1
            MenuPanel.instance.lDua = AESEncrypt.Decrypt(DataMeja.Meja[0].l2); //Bet 1
            MenuPanel.instance.lTiga = AESEncrypt.Decrypt(DataMeja.Meja[0].l3); //Bet 2
            MenuPanel.instance.lEmpat = AESEncrypt.Decrypt(DataMeja.Meja[0].l4); // Bet 3
            MenuPanel.instance.lLima = AESEncrypt.Decrypt(DataMeja.Meja[0].l5); //Bet 4
            MenuPanel.instance.lEnam = AESEncrypt.Decrypt(DataMeja.Meja[0].l6);
            MenuPanel.instance.lTujuh = AESEncrypt.Decrypt(DataMeja.Meja[0].l7);

            string _eData = AESEncrypt.Decrypt(DataMeja.Meja[0].data);
            MenuPanel.instance.eData = _eData;
            MenuPanel.instance.bSatu = _eData.Substring(0, 2); //Colok 1
            MenuPanel.instance.bDua = _eData.Substring(2, 2); //Bet 1 
            MenuPanel.instance.bTiga = _eData.Substring(4, 2); //Bet 2 
            MenuPanel.instance.bEmpat = _eData.Substring(6, 2); //Bet 3
            MenuPanel.instance.bLima = _eData.Substring(8, 2); //Bet 4
            MenuPanel.instance.bEnam = _eData.Substring(10, 2);
            MenuPanel.instance.bTujuh = _eData.Substring(12, 2);
           
            MenuPanel.instance.FlashAktifOrNot = true;

            MenuPanel.instance.KartuFlashStart();

            try
            {
                StartCoroutine(masukKartuCoroutine()); //Masukkan Data Play
            }
            catch (Exception)
            {
                StartCoroutine(masukKartuCoroutine()); //Masukkan Data Play
            }

            AllTable.instance.gameObject.SetActive(false);
            AllTable.instance.tablePilihan.SetActive(false);
            AllTable.instance.tableDetail.SetActive(false);
            DataGlobal.instance.MusicWin = false;
            DataGlobal.instance.StopSound();
        }
    }

    IEnumerator masukKartuCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("meja", AESEncrypt.Encrypt(System.Convert.ToString(int.Parse(MenuPanel.instance.Meja.text))));
        form.AddField("user", AESEncrypt.Encrypt(MenuPanel.instance.Username.text));
        form.AddField("colok", AESEncrypt.Encrypt(MenuPanel.instance.AngkaFull.text));
        form.AddField("credit", AESEncrypt.Encrypt(MenuPanel.instance.AngkaCredit.text));
        form.AddField("bet1", AESEncrypt.Encrypt(MenuPanel.instance.BetSatu.text.Replace(" ", "")));
        form.AddField("bet2", AESEncrypt.Encrypt(MenuPanel.instance.BetDua.text.Replace(" ", "")));
        form.AddField("bet3", AESEncrypt.Encrypt(MenuPanel.instance.BetTiga.text.Replace(" ", "")));
        form.AddField("bet4", AESEncrypt.Encrypt(MenuPanel.instance.BetEmpat.text.Replace(" ", "")));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(MenuPanel.instance.NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(MenuPanel.instance.NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(MenuPanel.instance.NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(MenuPanel.instance.NilaiBonus4ofAKing.text));
        form.AddField("bnsfull", AESEncrypt.Encrypt(MenuPanel.instance.NilaiBonusFullHouse.text));
        form.AddField("royalflush", AESEncrypt.Encrypt(MenuPanel.instance.NilaiRoyalFlush.text));
        form.AddField("akindof5", AESEncrypt.Encrypt(MenuPanel.instance.NilaiAKingOf5.text));
        form.AddField("strflush", AESEncrypt.Encrypt(MenuPanel.instance.NilaiStraightFlush.text));
        form.AddField("akindof4", AESEncrypt.Encrypt(MenuPanel.instance.NilaiAKingOf4.text));
        form.AddField("fullhouse", AESEncrypt.Encrypt(MenuPanel.instance.NilaiFullHouse.text));
        form.AddField("flush", AESEncrypt.Encrypt(MenuPanel.instance.NilaiFlush.text));
        form.AddField("straight", AESEncrypt.Encrypt(MenuPanel.instance.NilaiStraight.text));
        form.AddField("akindof3", AESEncrypt.Encrypt(MenuPanel.instance.NilaiAKingOf3.text));
        form.AddField("pair2", AESEncrypt.Encrypt(MenuPanel.instance.NilaiPair2.text));
        form.AddField("acepair", AESEncrypt.Encrypt(MenuPanel.instance.NilaiAcePair.text));
        form.AddField("deposit", AESEncrypt.Encrypt(MenuPanel.instance.Deposit.text.Replace(" ","").Replace(",","")));
        form.AddField("play", AESEncrypt.Encrypt(MenuPanel.instance.Room.text));
        form.AddField("data", AESEncrypt.Encrypt(MenuPanel.instance.eData));
        form.AddField("mouse", AESEncrypt.Encrypt("0"));
        form.AddField("klik", AESEncrypt.Encrypt("0"));
        form.AddField("coin", AESEncrypt.Encrypt(MenuPanel.instance.bPlay)); //Coin MasukMeja
        form.AddField("kali", AESEncrypt.Encrypt(MenuPanel.instance.lbKali));
        form.AddField("bet", AESEncrypt.Encrypt(MenuPanel.instance.lSatu + MenuPanel.instance.lDua + MenuPanel.instance.lTiga + MenuPanel.instance.lEmpat + MenuPanel.instance.lLima + MenuPanel.instance.lEnam + MenuPanel.instance.lTujuh));
        form.AddField("jp", AESEncrypt.Encrypt("B"));
        form.AddField("pgc", AESEncrypt.Encrypt("100"));
        UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukKartu, form);
        yield return www.SendWebRequest();       
    }

    void MasukMeja(string user, string meja, string room)
    {
        if (room == "10c")
        {
            MenuPanel.instance.lbKali = "1";
            MenuPanel.instance.bPlay = "10";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "10c"));
        }
        else if (room == "20c")
        {
            MenuPanel.instance.lbKali = "1";
            MenuPanel.instance.bPlay = "20";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "20c"));
        }
        else if (room == "50c")
        {
            MenuPanel.instance.lbKali = "1";
            MenuPanel.instance.bPlay = "50";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "50c"));
        }
        else if (room == "50c x2")
        {
            MenuPanel.instance.lbKali = "2";
            MenuPanel.instance.bPlay = "50";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "50c x2"));
        }
        else if (room == "50c x5")
        {
            MenuPanel.instance.lbKali = "5";
            MenuPanel.instance.bPlay = "50";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "50c x5"));
        }
        else if (room == "50c x10")
        {
            MenuPanel.instance.lbKali = "10";
            MenuPanel.instance.bPlay = "50";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "50c x10"));
        }
        else if (room == "50c x20")
        {
            MenuPanel.instance.lbKali = "20";
            MenuPanel.instance.bPlay = "50";
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "50c x20"));
        }
    }

    IEnumerator MasukTipe(string user, string meja, string room)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(user));
        form.AddField("meja", AESEncrypt.Encrypt(meja));
        form.AddField("room", AESEncrypt.Encrypt(room));
        UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukTipe, form);
        yield return www.SendWebRequest();
    }
}

[Serializable]
public class MasukMeja
{
    public string meja;
    public string user;
    public string colok;
    public string royalflush;
    public string fiveking;
    public string strflush;
    public string fourking;
    public string l1;
    public string l2;
    public string l3;
    public string l4;
    public string l5;
    public string l6;
    public string l7;
    public string data;    
}

[Serializable]
public class GetDataMeja
{
    public MasukMeja[] Meja;
}
