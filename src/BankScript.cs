/*
 * Drives the bank screens: deposit confirmation, withdrawal and transfer of a coin balance kept on
 * a server. Each public entry method starts a coroutine that shows the loading object and posts a
 * WWWForm whose fields each pass through AESEncrypt.Encrypt. When the reply comes back, the
 * coroutine either decrypts it or compares it with fixed status words. The fetch coroutines for
 * account details and recipients must run before the matching submit methods, because validation
 * reads the labels and dropdown they fill. Balances are shown by UbahAngka with a space between
 * digits and are parsed back by removing the spaces.
 */
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

/// <summary>
/// Shape that JsonUtility.FromJson fills from the recipient list reply: an object whose transfer
/// key holds an array. The Serializable attribute and the public field are what JsonUtility needs
/// to populate it.
/// </summary>
[System.Serializable]
public class NamaPenerima
{
    public penerima[] transfer;
}

[System.Serializable]
public class penerima
{
    /// <summary>
    /// Arrives encrypted; PenerimaDepositProgress overwrites it in place with the decrypted name.
    /// </summary>
    public string username;
}

/// <summary>
/// The serialized fields are the panels, labels, inputs and sprites assigned in the Inspector. The
/// four Canvas objects are the bank panel and its three sub-panels, and a successful submit hides
/// them.
/// </summary>
public class BankScript : MonoBehaviour
{
    [SerializeField] private GameObject CanvasBank;
    [SerializeField] private GameObject CanvasKonfirmasiDeposit;
    [SerializeField] private GameObject CanvasPenarikanDeposit;
    [SerializeField] private GameObject CanvasTransferDeposit;
    [SerializeField] private TextMeshProUGUI Username;
    [SerializeField] private TextMeshProUGUI Deposit;
    [SerializeField] private TextMeshProUGUI Credit;
    [SerializeField] private TextMeshProUGUI InfoRekening;
    [SerializeField] private TextMeshProUGUI UsernameKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI BankNomerRekeningKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI BankKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NamaRekeningKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NomerRekeningKonfirmasiDeposit;
    [SerializeField] private InputField NilaiRupiahKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NilaiCoinKonfirmasiDeposit;

    [SerializeField] private TextMeshProUGUI BankNomerRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI UsernamePenarikanDeposit;
    [SerializeField] private TextMeshProUGUI BankPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI NamaRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI NomerRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI SaldoPenarikanDeposit;
    [SerializeField] private InputField PenarikanSaldoDeposit;
    [SerializeField] private InputField PasswordPenarikanDeposit;

    [SerializeField] private TextMeshProUGUI UsernameTransferDeposit;
    [SerializeField] private Dropdown NamaPenerimaTransferDeposit;
    [SerializeField] private TextMeshProUGUI SaldoTransferDeposit;
    [SerializeField] private InputField TransferSaldoDeposit;
    [SerializeField] private InputField PasswordTransferDeposit;

    [SerializeField] private Button tombolPasswordPenarikan;
    [SerializeField] private Button tombolPasswordTransfer;
    /// <summary>
    /// Index 0 is shown while a password field is masked and index 1 while it shows plain text, so
    /// both toggles need at least two entries.
    /// </summary>
    [SerializeField] private Sprite[] gambarTombolShowHintPassword;

    /// <summary>
    /// Activated at the start of each request coroutine and deactivated when it ends or the request
    /// fails.
    /// </summary>
    [SerializeField] private GameObject loading;
    /// <summary>
    /// Holds the verdict of the last NilaiCoin, NilaiCoinWithdraw or NilaiCoinTransfer run. The
    /// Kirim methods call one of those and then read this flag, so the call must come first.
    /// </summary>
    bool Angka = true;
    /// <summary>
    /// Parsed balance and requested amount during a withdraw or transfer submit; AngkaWithdraw also
    /// holds the transfer amount.
    /// </summary>
    int AngkaDeposit;
    int AngkaWithdraw;

    /// <summary>
    /// Option texts for the recipient dropdown, rebuilt from scratch on each recipient fetch with a
    /// placeholder at index 0.
    /// </summary>
    List<string> transfer = new List<string>();
    NamaPenerima DaftarPenerima;
    /// <summary>
    /// Toggles the withdraw password field between masked and plain text and swaps the button
    /// sprite to match. The field is then selected so focus returns to it after the button press.
    /// </summary>
    public void ShowHintPasswordPenarikan()
    {
        if (PasswordPenarikanDeposit.contentType == InputField.ContentType.Password)
        {
            PasswordPenarikanDeposit.contentType = InputField.ContentType.Standard;
            tombolPasswordPenarikan.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordPenarikanDeposit.Select();
        }
        else
        {
            PasswordPenarikanDeposit.contentType = InputField.ContentType.Password;
            tombolPasswordPenarikan.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordPenarikanDeposit.Select();
        }
    }

    /// <summary>
    /// Same toggle as ShowHintPasswordPenarikan, applied to the transfer password field and its
    /// button.
    /// </summary>
    public void ShowHintPasswordTransfer()
    {
        if (PasswordTransferDeposit.contentType == InputField.ContentType.Password)
        {
            PasswordTransferDeposit.contentType = InputField.ContentType.Standard;
            tombolPasswordTransfer.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordTransferDeposit.Select();
        }
        else
        {
            PasswordTransferDeposit.contentType = InputField.ContentType.Password;
            tombolPasswordTransfer.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordTransferDeposit.Select();
        }
    }

    public void InformasiRekening()
    {
        StartCoroutine(InformasiRekeningProgress());
    }

    /// <summary>
    /// Fetches the account info text with a GET and shows it decrypted in InfoRekening. On a failed
    /// request the label keeps its previous text and only the loading object is hidden.
    /// </summary>
    IEnumerator InformasiRekeningProgress()
    {
        loading.SetActive(true);
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.InformasiRekening);

        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        InfoRekening.text = AESEncrypt.Decrypt(www.downloadHandler.text);

        yield return null;
        loading.SetActive(false);
    }

    public void KonfirmasiDeposit()
    {
        StartCoroutine(KonfirmasiDepositProgress());
    }

    /// <summary>
    /// Posts the encrypted username and fills the deposit confirmation labels from the reply. The
    /// reply decrypts to '&gt;'-separated parts: bank, account name and account number. A reply
    /// decrypting to "x&gt;y&gt;123" shows "X", "Y", "123" and "X / 123".
    /// </summary>
    IEnumerator KonfirmasiDepositProgress()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KonfirmasiDeposit, form);

        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        // Indexes 0 to 2 are read below, so a reply with fewer than three parts throws before any
        // label is set.
        string[] data = (AESEncrypt.Decrypt(www.downloadHandler.text)).Split('>');

        UsernameKonfirmasiDeposit.text = Username.text.ToUpper();
        BankKonfirmasiDeposit.text = data[0].ToUpper();
        NamaRekeningKonfirmasiDeposit.text = data[1].ToUpper();
        NomerRekeningKonfirmasiDeposit.text = data[2];
        BankNomerRekeningKonfirmasiDeposit.text = data[0].ToUpper() + " / " + data[2];

        yield return null;
        loading.SetActive(false);
    }

    /// <summary>
    /// Scans the deposit amount and leaves the verdict in Angka. Any letter makes it false and
    /// stops the scan, while digits, spaces and other symbols keep it true. When true, spaces are
    /// stripped, so "10 000" becomes "10000"; an empty text or "0" stays as it is. "10a" gives
    /// false and leaves the text untouched.
    /// </summary>
    public void NilaiCoin()
    {
        Angka = true;
        for (int i = 0; i < NilaiRupiahKonfirmasiDeposit.text.Length; i++)
        {
            char prediksi = NilaiRupiahKonfirmasiDeposit.text[i];
            if (Char.IsLetter(prediksi))
            {
                Angka = false;
                break;
            }
            else if (Char.IsDigit(prediksi))
            {
                if (Angka == false)
                {
                    Angka = false;
                }
                else
                {
                    Angka = true;
                }
            }
        }
        if (Angka == true)
        {
            if (NilaiRupiahKonfirmasiDeposit.text.Length == 0)
            {
                NilaiRupiahKonfirmasiDeposit.text = "";
            }
            else if (NilaiRupiahKonfirmasiDeposit.text == "0")
            {
                NilaiRupiahKonfirmasiDeposit.text = "0";
            }
            else
            {
                NilaiRupiahKonfirmasiDeposit.text = NilaiRupiahKonfirmasiDeposit.text.Replace(" ", "");
            }
        }
    }

    /// <summary>
    /// Stricter than NilaiCoin: any character other than a digit or space makes Angka false, so
    /// "1.000" fails here although NilaiCoin accepts it. On success spaces are removed, so "3 000"
    /// becomes "3000", leaving only digits for int.Parse in CekNilaiWithdraw.
    /// </summary>
    public void NilaiCoinWithdraw()
    {
        Angka = true;
        for (int i = 0; i < PenarikanSaldoDeposit.text.Length; i++)
        {
            char prediksi = PenarikanSaldoDeposit.text[i];
            if (!Char.IsDigit(prediksi) && prediksi != ' ')
            {
                Angka = false;
                break;
            }
            else if (Char.IsDigit(prediksi))
            {
                if (Angka == false)
                {
                    Angka = false;
                }
                else
                {
                    Angka = true;
                }
            }
        }
        if (Angka == true)
        {
            if (PenarikanSaldoDeposit.text.Length == 0)
            {
                PenarikanSaldoDeposit.text = "";
            }
            else if (PenarikanSaldoDeposit.text == "0")
            {
                PenarikanSaldoDeposit.text = "0";
            }
            else
            {
                PenarikanSaldoDeposit.text = PenarikanSaldoDeposit.text.Replace(" ", "");
            }
        }
    }

    /// <summary>
    /// Same check as NilaiCoinWithdraw, applied to the transfer amount that CekNilaiTransfer later
    /// parses.
    /// </summary>
    public void NilaiCoinTransfer()
    {
        Angka = true;
        for (int i = 0; i < TransferSaldoDeposit.text.Length; i++)
        {
            char prediksi = TransferSaldoDeposit.text[i];
            if (!Char.IsDigit(prediksi) && prediksi != ' ')
            {
                Angka = false;
                break;
            }
            else if (Char.IsDigit(prediksi))
            {
                if (Angka == false)
                {
                    Angka = false;
                }
                else
                {
                    Angka = true;
                }
            }
        }
        if (Angka == true)
        {
            if (TransferSaldoDeposit.text.Length == 0)
            {
                TransferSaldoDeposit.text = "";
            }
            else if (TransferSaldoDeposit.text == "0")
            {
                TransferSaldoDeposit.text = "0";
            }
            else
            {
                TransferSaldoDeposit.text = TransferSaldoDeposit.text.Replace(" ", "");
            }
        }
    }

    /// <summary>
    /// Validates the deposit confirmation in order and stops at the first problem with a popup. The
    /// amount must pass NilaiCoin, then bank, account name, account number and amount must all be
    /// non-empty. The bank and account labels are filled only by KonfirmasiDepositProgress, so
    /// without a successful fetch this stops at the bank check.
    /// </summary>
    public void KirimKonfirmasiDeposit()
    {
        NilaiCoin();
        if (Angka == true)
        {
            if (BankKonfirmasiDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("BANK BELUM DIISI");
            }
            else if (NamaRekeningKonfirmasiDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NAMA REKENING BELUM DIISI");
            }
            else if (NomerRekeningKonfirmasiDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NOMER REKENING BELUM DIISI");
            }
            else if (NilaiRupiahKonfirmasiDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NILAI DEPOSIT BELUM DIISI");
            }
            else
            {
                StartCoroutine(KirimKonfirmasiDepositProgress());
            }
        }
        else
        {
            PeringatanPlay.instance.PopupText("DEPOSIT HARUS ANGKA");
        }
    }

    /// <summary>
    /// Posts the five encrypted fields and reacts to the plain reply body. "Success" clears the
    /// amount inputs and hides the bank panels, and "Fail" or a failed request shows a failure
    /// popup. Any other body shows nothing.
    /// </summary>
    IEnumerator KirimKonfirmasiDepositProgress()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("namarekening", AESEncrypt.Encrypt(NamaRekeningKonfirmasiDeposit.text));
        form.AddField("nomerrekening", AESEncrypt.Encrypt(NomerRekeningKonfirmasiDeposit.text));
        form.AddField("rupiah", AESEncrypt.Encrypt(NilaiRupiahKonfirmasiDeposit.text));
        form.AddField("deposit", AESEncrypt.Encrypt(NilaiCoinKonfirmasiDeposit.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimKonfirmasiDeposit, form);

        yield return www.SendWebRequest();

        // Hidden before branching, so the loading object disappears on every outcome.
        loading.SetActive(false);
        // The body is compared as plain text and is not decrypted.
        if (www.downloadHandler.text == "Success")
        {
            NilaiRupiahKonfirmasiDeposit.text = "";
            NilaiCoinKonfirmasiDeposit.text = "";
            CanvasBank.SetActive(false);
            CanvasKonfirmasiDeposit.SetActive(false);
            PeringatanPlay.instance.PopupText("KONFIRMASI DEPOSIT BERHASIL");
        }
        else if (www.downloadHandler.text == "Fail" || www.result != UnityWebRequest.Result.Success)
        {
            PeringatanPlay.instance.PopupText("KONFIRMASI DEPOSIT GAGAL");
        }
        yield return null;
    }

    public void PenarikanDeposit()
    {
        StartCoroutine(PenarikanDepositProgress());
    }

    /// <summary>
    /// Uses the same request, endpoint and '&gt;'-split parsing as KonfirmasiDepositProgress but
    /// fills the withdraw panel. It also copies the current Deposit label, spaced digits included,
    /// as the available balance.
    /// </summary>
    IEnumerator PenarikanDepositProgress()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KonfirmasiDeposit, form);

        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        string[] data = (AESEncrypt.Decrypt(www.downloadHandler.text)).Split('>');

        UsernamePenarikanDeposit.text = Username.text.ToUpper();
        BankPenarikanDeposit.text = data[0].ToUpper();
        NamaRekeningPenarikanDeposit.text = data[1].ToUpper();
        NomerRekeningPenarikanDeposit.text = data[2];
        BankNomerRekeningPenarikanDeposit.text = data[0].ToUpper() + " / " + data[2];

        SaldoPenarikanDeposit.text = Deposit.text;

        yield return null;
        loading.SetActive(false);
    }

    /// <summary>
    /// Runs NilaiCoinWithdraw first so Angka reflects the withdraw input. It then checks the
    /// fetched account labels, the balance copy and the amount for emptiness before
    /// CekNilaiWithdraw applies the numeric rules.
    /// </summary>
    public void KirimPenarikanDeposit()
    {
        NilaiCoinWithdraw();
        if (Angka == true)
        {
            if (BankPenarikanDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("BANK BELUM DIISI");
            }
            else if (NamaRekeningPenarikanDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NAMA REKENING BELUM DIISI");
            }
            else if (NomerRekeningPenarikanDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NOMER REKENING BELUM DIISI");
            }
            else if (SaldoPenarikanDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NILAI SALDO BELUM DIISI");
            }
            else if (PenarikanSaldoDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NILAI WITHDRAW BELUM DIISI");
            }
            else
            {
                CekNilaiWithdraw();
            }
        }
        else
        {
            PeringatanPlay.instance.PopupText("WITHDRAW HARUS ANGKA");
        }
    }

    /// <summary>
    /// Applies the amount rules in order: not above the balance, above zero, a multiple of 1000,
    /// and a non-empty password. With a balance label of "1 2 5 0 0" (12500), 3000 passes, 13000
    /// fails the balance check and 3500 fails the multiple check. Zero shows the same message as a
    /// non-multiple.
    /// </summary>
    void CekNilaiWithdraw()
    {
        // Spaces are removed because balances are displayed digit by digit through UbahAngka.
        int nilaiwithdraw = int.Parse(PenarikanSaldoDeposit.text.Replace(" ", ""));
        int DepositUser = int.Parse(SaldoPenarikanDeposit.text.Replace(" ", ""));

        if (nilaiwithdraw > DepositUser)
        {
            PeringatanPlay.instance.PopupText("WITHDRAW GAGAL!\nNILAI MELEBIHI DEPOSIT BALANCE");
        }
        else if (nilaiwithdraw <= 0)
        {
            PeringatanPlay.instance.PopupText("WITHDRAW HARUS KELIPATAN 1,000c");
        }
        else if (nilaiwithdraw % 1000 != 0)
        {
            PeringatanPlay.instance.PopupText("WITHDRAW HARUS KELIPATAN 1,000c");
        }
        else if (PasswordPenarikanDeposit.text.Length == 0)
        {
            PeringatanPlay.instance.PopupText("PASSWORD BELUM DIISI");
        }
        else
        {
            StartCoroutine(KirimPenarikanDepositProgress());
        }
    }

    /// <summary>
    /// Computes the new balance locally and sends it with the old balance, the debit, the credit
    /// values and the password, all encrypted.
    /// </summary>
    IEnumerator KirimPenarikanDepositProgress()
    {
        loading.SetActive(true);
        AngkaDeposit = int.Parse(Deposit.text.Replace(" ", ""));
        AngkaWithdraw = int.Parse(PenarikanSaldoDeposit.text.Replace(" ", ""));
        // A Deposit label of "1 2 5 0 0" and a withdraw of 3000 give 9500.
        int DepositSekarang = AngkaDeposit - AngkaWithdraw;
        // The product of MenuPanel.instance.lbKali and the Credit label, both parsed as integers:
        // "2" and "150" give 300. If either text is non-numeric, int.Parse throws before the
        // request is sent.
        int creditwon = int.Parse(MenuPanel.instance.lbKali) * int.Parse(Credit.text);

        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("debet", AESEncrypt.Encrypt(PenarikanSaldoDeposit.text.Replace(" ", "")));
        form.AddField("nomerrekening", AESEncrypt.Encrypt(NomerRekeningPenarikanDeposit.text));
        form.AddField("deposit", AESEncrypt.Encrypt(DepositSekarang.ToString()));
        form.AddField("password", AESEncrypt.Encrypt(PasswordPenarikanDeposit.text));
        form.AddField("depositawal", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        form.AddField("credit", AESEncrypt.Encrypt(Credit.text));
        form.AddField("creditkali", AESEncrypt.Encrypt(creditwon.ToString()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPenarikanDeposit, form);

        yield return www.SendWebRequest();

        loading.SetActive(false);
        // On "Success" the Deposit label is rewritten from the locally computed DepositSekarang,
        // not from the reply; for example 9500 becomes "9 5 0 0". The inputs are cleared before
        // the panels close.
        if (www.downloadHandler.text == "Success")
        {
            if (DepositSekarang == 0)
            {
                Deposit.text = "0";
                SaldoPenarikanDeposit.text = Deposit.text;
            }
            else
            {
                UbahAngka(Deposit, Convert.ToString(DepositSekarang));
                SaldoPenarikanDeposit.text = Deposit.text;
            }
            PenarikanSaldoDeposit.text = "";
            PasswordPenarikanDeposit.text = "";
            CanvasBank.SetActive(false);
            CanvasPenarikanDeposit.SetActive(false);
            PeringatanPlay.instance.PopupText("NEW DEPOSIT BALANCE : <color=green><size=16>" + Deposit.text + "</size></color>");
        }
        else if (www.downloadHandler.text == "Fail" || www.result != UnityWebRequest.Result.Success)
        {
            PeringatanPlay.instance.PopupText("WITHDRAW GAGAL!");
        }
        else if (www.downloadHandler.text == "Salah")
        {
            // This branch is reached only when the request succeeded with a body other than
            // "Success" or "Fail". A failed request always takes the generic failure branch above.
            PeringatanPlay.instance.PopupText("PASSWORD SALAH");
        }
        yield return null;
    }

    public void PenerimaDeposit()
    {
        StartCoroutine(PenerimaDepositProgress());
    }

    /// <summary>
    /// Posts the username and fills the recipient dropdown. A body of "kosong" gives only the
    /// placeholder "PILIH USER". Otherwise the JSON list is parsed and each decrypted username is
    /// added after the placeholder "PILIH USERNAME". Either way index 0 is a placeholder, and
    /// KirimTransferDeposit rejects it.
    /// </summary>
    IEnumerator PenerimaDepositProgress()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PenerimaDeposit, form);

        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        UsernameTransferDeposit.text = Username.text;

        if (www.downloadHandler.text == "kosong")
        {
            transfer.Clear();
            transfer.Add("PILIH USER");
            NamaPenerimaTransferDeposit.ClearOptions();
            NamaPenerimaTransferDeposit.AddOptions(transfer);
        }
        else
        {
            DaftarPenerima = JsonUtility.FromJson<NamaPenerima>(www.downloadHandler.text);

            transfer.Clear();
            transfer.Add("PILIH USERNAME");
            foreach (penerima user in DaftarPenerima.transfer)
            {
                // Decrypts in place, so DaftarPenerima holds plain names afterwards.
                user.username = AESEncrypt.Decrypt(user.username);
                transfer.Add(user.username);
            }

            NamaPenerimaTransferDeposit.ClearOptions();
            NamaPenerimaTransferDeposit.AddOptions(transfer);
            yield return null;
        }
        // Runs on both branches and copies the spaced Deposit label as the transfer balance.
        SaldoTransferDeposit.text = Deposit.text;
        loading.SetActive(false);
    }

    /// <summary>
    /// Follows the same order as KirimPenarikanDeposit. NilaiCoinTransfer sets Angka, then a real
    /// recipient (dropdown index above 0), a balance and an amount must be present before
    /// CekNilaiTransfer runs.
    /// </summary>
    public void KirimTransferDeposit()
    {
        NilaiCoinTransfer();
        if (Angka == true)
        {
            if (NamaPenerimaTransferDeposit.value == 0)
            {
                PeringatanPlay.instance.PopupText("SILAHKAN PILIH USER TUJUAN");
            }
            else if (SaldoTransferDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NILAI SALDO BELUM DIISI");
            }
            else if (TransferSaldoDeposit.text.Length == 0)
            {
                PeringatanPlay.instance.PopupText("NILAI TRANSFER BELUM DIISI");
            }
            else
            {
                CekNilaiTransfer();
            }
        }
        else
        {
            PeringatanPlay.instance.PopupText("TRANSFER HARUS ANGKA");
        }
    }

    /// <summary>
    /// Same rule chain as CekNilaiWithdraw with a step of 500. With a balance of 12500, 1500 passes
    /// while 1250 fails the multiple check.
    /// </summary>
    void CekNilaiTransfer()
    {
        int nilaitransfer = int.Parse(TransferSaldoDeposit.text.Replace(" ", ""));
        int DepositUser = int.Parse(SaldoTransferDeposit.text.Replace(" ", ""));

        if (nilaitransfer > DepositUser)
        {
            PeringatanPlay.instance.PopupText("TRANSFER GAGAL!\nNILAI MELEBIHI DEPOSIT BALANCE");
        }
        else if (nilaitransfer <= 0)
        {
            PeringatanPlay.instance.PopupText("TRANSFER HARUS KELIPATAN 500c");
        }
        else if (nilaitransfer % 500 != 0)
        {
            PeringatanPlay.instance.PopupText("TRANSFER HARUS KELIPATAN 500c");
        }
        else if (PasswordTransferDeposit.text.Length == 0)
        {
            PeringatanPlay.instance.PopupText("PASSWORD BELUM DIISI");
        }
        else
        {
            StartCoroutine(KirimTransferDepositProgress());
        }
    }

    /// <summary>
    /// Mirrors KirimPenarikanDepositProgress, but sends the selected dropdown text as penerima and
    /// the amount as transfer.
    /// </summary>
    IEnumerator KirimTransferDepositProgress()
    {
        loading.SetActive(true);
        AngkaDeposit = int.Parse(Deposit.text.Replace(" ", ""));
        AngkaWithdraw = int.Parse(TransferSaldoDeposit.text.Replace(" ", ""));
        int DepositSekarang = AngkaDeposit - AngkaWithdraw;
        int creditwon = int.Parse(MenuPanel.instance.lbKali) * int.Parse(Credit.text);

        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("penerima", AESEncrypt.Encrypt(NamaPenerimaTransferDeposit.options[NamaPenerimaTransferDeposit.value].text));
        form.AddField("transfer", AESEncrypt.Encrypt(TransferSaldoDeposit.text.Replace(" ", "")));
        form.AddField("deposit", AESEncrypt.Encrypt(DepositSekarang.ToString()));
        form.AddField("password", AESEncrypt.Encrypt(PasswordTransferDeposit.text));
        form.AddField("depositawal", AESEncrypt.Encrypt(Deposit.text.Replace(" ", "")));
        form.AddField("credit", AESEncrypt.Encrypt(Credit.text));
        form.AddField("creditkali", AESEncrypt.Encrypt(creditwon.ToString()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimTransferDeposit, form);

        yield return www.SendWebRequest();

        loading.SetActive(false);
        if (www.downloadHandler.text == "Success")
        {
            // On success the dropdown returns to its placeholder, so the next transfer needs a new
            // choice.
            NamaPenerimaTransferDeposit.value = 0;
            if (DepositSekarang == 0)
            {
                Deposit.text = "0";
                SaldoTransferDeposit.text = Deposit.text;
            }
            else
            {
                UbahAngka(Deposit, Convert.ToString(DepositSekarang));
                SaldoTransferDeposit.text = Deposit.text;
            }
            TransferSaldoDeposit.text = "";
            PasswordTransferDeposit.text = "";
            CanvasBank.SetActive(false);
            CanvasTransferDeposit.SetActive(false);
            PeringatanPlay.instance.PopupText("NEW DEPOSIT BALANCE : <color=green><size=16>" + Deposit.text + "</size></color>");
        }
        else if (www.downloadHandler.text == "Fail" || www.result != UnityWebRequest.Result.Success)
        {
            PeringatanPlay.instance.PopupText("TRANSFER DEPOSIT GAGAL!");
        }
        else if (www.downloadHandler.text == "Salah")
        {
            PeringatanPlay.instance.PopupText("PASSWORD SALAH");
        }
        yield return null;
    }
    /// <summary>
    /// Rewrites a number string with one space between characters and none at the end, so "12500"
    /// becomes "1 2 5 0 0". An empty string gives an empty label. The parameter Angka shadows the
    /// field of the same name.
    /// </summary>
    public static void UbahAngka(TextMeshProUGUI Label, string Angka)
    {
        string hasil = "";
        for (int numdata = 0; numdata < Angka.Length; numdata++)
        {
            // The last character gets no trailing space.
            if (numdata == Angka.Length - 1)
            {
                hasil += Angka.Substring(numdata, 1);
            }
            else
            {
                hasil += Angka.Substring(numdata, 1) + " ";
            }
        }
        Label.text = hasil;
    }
}
