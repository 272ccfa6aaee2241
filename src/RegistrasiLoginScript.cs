/*
 * Drives a registration form. Visible inputs are reset on enable. Some handlers edit text as the
 * user types (uppercasing, filtering the username), and others switch between the bank dropdown
 * and a free-text bank field. On submit, CekRegistrasi runs an ordered chain of field checks and
 * stops at the first failure, showing one warning. If every check passes, NextCek settles the
 * final bank name and email and starts the Registrasi coroutine, which posts the form and turns
 * the server's one-character reply into a success or warning panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public class RegistrasiLoginScript : MonoBehaviour
{
    [SerializeField] private InputField username;
    [SerializeField] private InputField password;
    [SerializeField] private Dropdown bank;
    [SerializeField] private InputField namabank;
    [SerializeField] private InputField namarekening;
    [SerializeField] private InputField nomerrekening;
    [SerializeField] private InputField nomerhandphone;
    [SerializeField] private InputField email;
    [SerializeField] private Button tombolPassword;
    /// <summary>
    /// Indexed by ShowHintPassword: element 0 is shown while the password is masked and element 1
    /// while it is visible, so the array needs at least two sprites.
    /// </summary>
    [SerializeField] private Sprite[] gambarTombolShowHintPassword;
    /// <summary>
    /// Active only while the Registrasi request is in flight; it is switched on before the form is
    /// built and off as soon as the request returns.
    /// </summary>
    [SerializeField] private GameObject loading;
    /// <summary>
    /// One warning panel and text are shared by every validation failure and by the server's
    /// rejection replies, so only the latest message is ever visible.
    /// </summary>
    [SerializeField] private GameObject PeringatanRegistrasiCanvas;
    [SerializeField] private TextMeshProUGUI PesanPeringatanRegistrasi;
    /// <summary>
    /// A separate panel used only when the server reports a successful registration.
    /// </summary>
    [SerializeField] private GameObject PesanRegistrasiBerhasilCanvas;
    [SerializeField] private TextMeshProUGUI PesanRegistrasiBerhasilText;

    /// <summary>
    /// Toggles the password field between masked and plain text and swaps the button sprite to
    /// match. Select() is called in both branches so the field keeps focus after the button is
    /// pressed.
    /// </summary>
    public void ShowHintPassword(){
        if(password.contentType == InputField.ContentType.Password){
            password.contentType = InputField.ContentType.Standard;
            tombolPassword.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            password.Select();
        }
        else{
            password.contentType = InputField.ContentType.Password;
            tombolPassword.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            password.Select();
        }
    }

    /// <summary>
    /// Every time the object is enabled, the form returns to a blank state: text fields are
    /// cleared, the dropdown goes back to its first option, and the free-text bank field is hidden
    /// again. This undoes any earlier switch made by IsiNamaBankLain. Registrasi repeats the same
    /// reset after a successful reply.
    /// </summary>
    private void OnEnable() {
        username.text = "";
        password.text = "";

        bank.gameObject.SetActive(true);
        // Setting value to 0 puts back the first option. A form reopened after choosing the
        // free-text option starts on the dropdown again.
        bank.value = 0;
        namabank.gameObject.SetActive(false);
        namabank.text = "";

        namarekening.text = "";
        nomerrekening.text = "";
        nomerhandphone.text = "";
        email.text = "";

    }

    /// <summary>
    /// Runs when the dropdown choice changes. Only the option whose text is exactly "LAINNYA" hides
    /// the dropdown and shows the free-text bank field, cleared and focused. Other choices change
    /// nothing, and once switched, the only code here that brings the dropdown back is OnEnable or
    /// a successful Registrasi.
    /// </summary>
    public void IsiNamaBankLain()
    {
        // The comparison is on the option's display text, so renaming that option in the scene
        // would stop this switch and the matching branches in CekRegistrasi and NextCek.
        if (bank.options[bank.value].text == "LAINNYA")
        {
            bank.gameObject.SetActive(false);
            namabank.gameObject.SetActive(true);
            namabank.text = "";
            namabank.Select();
        }
    }

    /// <summary>
    /// Forces the typed bank name to upper case on each edit, so the value sent by NextCek is
    /// always uppercase.
    /// </summary>
    public void UseNamaBank()
    {
        namabank.text = namabank.text.ToUpper();
    }

    /// <summary>
    /// Runs the submit checks in a fixed order: username, password, account name, account number,
    /// then the per-bank maximum account-number length. Each failure writes one message to the
    /// shared warning text, shows the warning panel and calls
    /// MusicManagerLogin.instance.SoundPesanPeringatanLogin. Later checks are skipped after a
    /// failure. Only a full pass reaches NextCek, which checks the phone number and sends the
    /// request.
    /// </summary>
    public void CekRegistrasi()
    {
        // An empty username gets its own message. The too-short, too-long and too-many-spaces
        // cases share one combined rules message.
        if (username.text.Length == 0)
        {
            PesanPeringatanRegistrasi.text = "USERNAME BELUM DIISI";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (username.text.Length < 3)
        {
            PesanPeringatanRegistrasi.text = "USERNAME YANG DIPERBOLEHKAN\n3 SAMPAI 15 HURUF / ANGKA\nDAN\nMAKSIMUM 1 SPASI";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (username.text.Length > 15)
        {
            PesanPeringatanRegistrasi.text = "USERNAME YANG DIPERBOLEHKAN\n3 SAMPAI 15 HURUF / ANGKA\nDAN\nMAKSIMUM 1 SPASI";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else{
            // Counts whitespace characters anywhere in the username. For example, "AB CD EF" has
            // length 8, so it passes the length checks, but it has 2 spaces, so it is rejected
            // here. "AB CD" has one space and continues.
            int i = 0;
            for (int j = 0; j < username.text.Length; j++)
            {
                if (char.IsWhiteSpace(username.text[j]))
                {
                    i++;
                }
            }
            if (i > 1)
            {
                PesanPeringatanRegistrasi.text = "USERNAME YANG DIPERBOLEHKAN\n3 SAMPAI 15 HURUF / ANGKA\nDAN\nMAKSIMUM 1 SPASI";
                PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                MusicManagerLogin.instance.SoundPesanPeringatanLogin();
            }
            else 
            {
                if (password.text.Length == 0)
                {
                    PesanPeringatanRegistrasi.text = "PASSWORD BELUM DIISI";
                    PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                    MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                }
                else
                {
                    // Password length must be 6 to 8 characters inclusive. A 5-character or
                    // 9-character password gets the same message. Only length is checked, not
                    // content.
                    if (password.text.Length < 6)
                    {
                        PesanPeringatanRegistrasi.text = "PEMBUATAN PASSWORD\nMINIMAL 6 DIGIT DAN MAKSIMAL 8 DIGIT";
                        PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                        MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                    }
                    else
                    {
                        if (password.text.Length > 8)
                        {
                            PesanPeringatanRegistrasi.text = "PEMBUATAN PASSWORD\nMINIMAL 6 DIGIT DAN MAKSIMAL 8 DIGIT";
                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                        }
                        else 
                        {
                            if (namarekening.text.Length == 0)
                            {
                                PesanPeringatanRegistrasi.text = "NAMA REKENING BELUM DIISI";
                                PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                            }
                            else 
                            {
                                if (nomerrekening.text.Length == 0)
                                {
                                    PesanPeringatanRegistrasi.text = "NOMER REKENING BELUM DIISI";
                                    PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                    MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                }
                                else
                                {
                                    // The maximum account-number length depends on the selected
                                    // option's display text. Only an upper bound is enforced, so
                                    // any non-empty number at or below the limit passes. A
                                    // 12-digit number, for example, fails the 10-digit options but
                                    // passes the 13-, 15- and 21-digit ones.
                                    if (bank.options[bank.value].text == "BCA")
                                    {
                                        if (nomerrekening.text.Length > 10)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nBCA\nHANYA MENGGUNAKAN 10 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "MANDIRI")
                                    {
                                        if (nomerrekening.text.Length > 13)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nMANDIRI\nHANYA MENGGUNAKAN 13 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "BRI")
                                    {
                                        if (nomerrekening.text.Length > 15)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nBRI\nHANYA MENGGUNAKAN 15 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "MAYBANK")
                                    {
                                        if (nomerrekening.text.Length > 10)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nMAYBANK\nHANYA MENGGUNAKAN 10 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "PERMATA")
                                    {
                                        if (nomerrekening.text.Length > 10)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nPERMATA\nHANYA MENGGUNAKAN 10 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "NIAGA")
                                    {
                                        if (nomerrekening.text.Length > 13)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nNIAGA\nHANYA MENGGUNAKAN 13 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    } 
                                    else if (bank.options[bank.value].text == "BNI")
                                    {
                                        if (nomerrekening.text.Length > 10)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nBNI\nHANYA MENGGUNAKAN 10 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "DANAMON")
                                    {
                                        if (nomerrekening.text.Length > 10)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nDANAMON\nHANYA MENGGUNAKAN 10 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    }
                                    else if (bank.options[bank.value].text == "LAINNYA")
                                    {
                                        if (nomerrekening.text.Length > 21)
                                        {
                                            PesanPeringatanRegistrasi.text = "PENULIASAN NOMER REKENING\nLAINNYA\nHANYA MENGGUNAKAN 21 DIGIT";
                                            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
                                            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
                                        }
                                        else{
                                            NextCek();
                                        }
                                    } 
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Filters the username as it is edited and ends by upper-casing the result. Empty text goes
    /// straight to the upper-case step. For a single character, '.' and '-' are cleared, as is
    /// anything that is not an ASCII letter or digit, so a name cannot start with them. For longer
    /// text, the code behaves differently depending on whether the caret is inside the text or at
    /// its end.
    /// </summary>
    public void UseUsername()
    {
        if (username.text.Length != 0)
        {
            if (username.text.Length == 1)
            {
                // A lone separator is removed, so the first character can only be a letter or
                // digit.
                if (username.text == "." || username.text == "-")
                {
                    username.text = "";
                }
                else if (username.text != "0" && username.text != "1" && username.text != "2" && username.text != "3" && username.text != "4" && username.text != "5" && username.text != "6" && username.text != "7" && username.text != "8" && username.text != "9" && username.text != "A" && username.text != "B" && username.text != "C" && username.text != "D" && username.text != "E" && username.text != "F" && username.text != "G" && username.text != "H" && username.text != "I" && username.text != "J" && username.text != "K" && username.text != "L" && username.text != "M" && username.text != "N" && username.text != "O" && username.text != "P" && username.text != "Q" && username.text != "R" && username.text != "S" && username.text != "T" && username.text != "U" && username.text != "V" && username.text != "W" && username.text != "X" && username.text != "Y" && username.text != "Z" && username.text != "a" && username.text != "b" && username.text != "c" && username.text != "d" && username.text != "e" && username.text != "f" && username.text != "g" && username.text != "h" && username.text != "i" && username.text != "j" && username.text != "k" && username.text != "l" && username.text != "m" && username.text != "n" && username.text != "o" && username.text != "p" && username.text != "q" && username.text != "r" && username.text != "s" && username.text != "t" && username.text != "u" && username.text != "v" && username.text != "w" && username.text != "x" && username.text != "y" && username.text != "z")
                {
                    username.text = "";
                }
            }
            else
            {
                // Any warning text left from an earlier submit is cleared once the username
                // reaches two characters.
                PesanPeringatanRegistrasi.text = "";
                // A caret before the end means the character was inserted inside the text. Only a
                // '.' or '-' just left of the caret is checked here, and other characters inserted
                // mid-text are left as typed.
                if (username.caretPosition < username.text.Length)
                {
                    // caretPosition - 1 is the index of the character just typed. This guard keeps
                    // that index, and the Substring calls built on it, from going negative.
                    if (username.caretPosition > 0)
                    {
                        // The separator just typed is cut out when a '.' or '-' already exists on
                        // either side of it. This keeps at most one separator in the name. For
                        // "AB-CD" with '.' typed at index 2, giving "AB.-CD", the suffix contains
                        // '-' and the '.' is removed.
                        if (username.text.Substring(username.caretPosition - 1, 1) == "." || username.text.Substring(username.caretPosition - 1, 1) == "-")
                        {
                            if (username.text.Substring(0,username.caretPosition - 1).Contains("."))
                            {
                                username.text = username.text.Substring(0, username.caretPosition - 1) + username.text.Substring(username.caretPosition);
                            }
                            else if (username.text.Substring(username.caretPosition).Contains("."))
                            {
                                username.text = username.text.Substring(0, username.caretPosition - 1) + username.text.Substring(username.caretPosition);
                            }
                            else if (username.text.Substring(0,username.caretPosition - 1).Contains("-"))
                            {
                                username.text = username.text.Substring(0, username.caretPosition - 1) + username.text.Substring(username.caretPosition);
                            }
                            else if (username.text.Substring(username.caretPosition).Contains("-"))
                            {
                                username.text = username.text.Substring(0, username.caretPosition - 1) + username.text.Substring(username.caretPosition);
                            }
                        }
                    }
                }
                else
                {
                    // With the caret at the end, the last character is the one just typed.
                    // Letters, digits, '.' and '-' are examined further; anything else, including
                    // a space, is dropped from the end.
                    if (username.text.Substring(username.text.Length - 1) == "0" || username.text.Substring(username.text.Length - 1) == "1" || username.text.Substring(username.text.Length - 1) == "2" || username.text.Substring(username.text.Length - 1) == "3" || username.text.Substring(username.text.Length - 1) == "4" || username.text.Substring(username.text.Length - 1) == "5" || username.text.Substring(username.text.Length - 1) == "6" || username.text.Substring(username.text.Length - 1) == "7" || username.text.Substring(username.text.Length - 1) == "8" || username.text.Substring(username.text.Length - 1) == "9" || username.text.Substring(username.text.Length - 1) == "A" || username.text.Substring(username.text.Length - 1) == "B" || username.text.Substring(username.text.Length - 1) == "C" || username.text.Substring(username.text.Length - 1) == "D" || username.text.Substring(username.text.Length - 1) == "E" || username.text.Substring(username.text.Length - 1) == "F" || username.text.Substring(username.text.Length - 1) == "G" || username.text.Substring(username.text.Length - 1) == "H" || username.text.Substring(username.text.Length - 1) == "I" || username.text.Substring(username.text.Length - 1) == "J" || username.text.Substring(username.text.Length - 1) == "K" || username.text.Substring(username.text.Length - 1) == "L" || username.text.Substring(username.text.Length - 1) == "M" || username.text.Substring(username.text.Length - 1) == "N" || username.text.Substring(username.text.Length - 1) == "O" || username.text.Substring(username.text.Length - 1) == "P" || username.text.Substring(username.text.Length - 1) == "Q" || username.text.Substring(username.text.Length - 1) == "R" || username.text.Substring(username.text.Length - 1) == "S" || username.text.Substring(username.text.Length - 1) == "T" || username.text.Substring(username.text.Length - 1) == "U" || username.text.Substring(username.text.Length - 1) == "V" || username.text.Substring(username.text.Length - 1) == "W" || username.text.Substring(username.text.Length - 1) == "X" || username.text.Substring(username.text.Length - 1) == "Y" || username.text.Substring(username.text.Length - 1) == "Z" || username.text.Substring(username.text.Length - 1) == "a" || username.text.Substring(username.text.Length - 1) == "b" || username.text.Substring(username.text.Length - 1) == "c" || username.text.Substring(username.text.Length - 1) == "d" || username.text.Substring(username.text.Length - 1) == "e" || username.text.Substring(username.text.Length - 1) == "f" || username.text.Substring(username.text.Length - 1) == "g" || username.text.Substring(username.text.Length - 1) == "h" || username.text.Substring(username.text.Length - 1) == "i" || username.text.Substring(username.text.Length - 1) == "j" || username.text.Substring(username.text.Length - 1) == "k" || username.text.Substring(username.text.Length - 1) == "l" || username.text.Substring(username.text.Length - 1) == "m" || username.text.Substring(username.text.Length - 1) == "n" || username.text.Substring(username.text.Length - 1) == "o" || username.text.Substring(username.text.Length - 1) == "p" || username.text.Substring(username.text.Length - 1) == "q" || username.text.Substring(username.text.Length - 1) == "r" || username.text.Substring(username.text.Length - 1) == "s" || username.text.Substring(username.text.Length - 1) == "t" || username.text.Substring(username.text.Length - 1) == "u" || username.text.Substring(username.text.Length - 1) == "v" || username.text.Substring(username.text.Length - 1) == "w" || username.text.Substring(username.text.Length - 1) == "x" || username.text.Substring(username.text.Length - 1) == "y" || username.text.Substring(username.text.Length - 1) == "z" || username.text.Substring(username.text.Length - 1) == "." || username.text.Substring(username.text.Length - 1) == "-")
                    {
                        if (username.text.Substring(username.text.Length - 1) == ".")
                        {
                            // Split yields one more piece than there are separators, so (pieces -
                            // 1) counts each kind. For "AB-C.", '.' gives 2 pieces and '-' gives 2
                            // pieces, so 1 + 1 = 2 > 1, and the trailing '.' is removed to keep
                            // one separator in total.
                            if ((username.text.Split('.').Length - 1) + (username.text.Split('-').Length - 1) > 1)
                            {
                                username.text = username.text.Substring(0, username.text.Length - 1);
                            }
                        }
                        else if (username.text.Substring(username.text.Length - 1) == "-")
                        {
                            if ((username.text.Split('-').Length - 1) + (username.text.Split('.').Length - 1) > 1)
                            {
                                username.text = username.text.Substring(0, username.text.Length - 1);
                            }
                        }
                    }
                    else
                    {
                        username.text = username.text.Substring(0, username.text.Length - 1);
                    }
                }
            }
        }

        // Runs on every call, including after the removals above, so the stored username is always
        // upper case.
        username.text = username.text.ToUpper();
    }

    /// <summary>
    /// Second half of the submit chain, reached only from CekRegistrasi after all earlier checks
    /// pass. It requires a non-empty phone number. It then chooses the bank name to send: the typed
    /// free-text name for "LAINNYA", otherwise the dropdown's display text. An empty email is
    /// replaced with the fixed value "Tidak ada" before the coroutine starts.
    /// </summary>
    private void NextCek()
    {
        if (nomerhandphone.text.Length == 0)
        {
            PesanPeringatanRegistrasi.text = "NOMER HP BELUM DIISI";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            string _namabankfix;
            // bank.value still points at the free-text option after IsiNamaBankLain hides the
            // dropdown, so this test picks the typed name in that case.
            if (bank.options[bank.value].text == "LAINNYA")
            {
                _namabankfix = namabank.text;
            }
            else
            {
                _namabankfix = bank.options[bank.value].text;
            }

            string _emailfix;
            if (email.text.Length == 0)
            {
                _emailfix = "Tidak ada";
            }
            else
            {
                _emailfix = email.text;
            }

            // Every value is read from the fields at this moment and passed by value. Edits made
            // while the request is in flight do not change what is sent.
            StartCoroutine(Registrasi(username.text, password.text, _namabankfix, namarekening.text, nomerrekening.text, nomerhandphone.text, _emailfix));
        }
    }

    /// <summary>
    /// Shows the loading object, builds a form in which each field value passes through
    /// AESEncrypt.Encrypt, and posts it to the address in DataStatic.Registrasi. The loading object
    /// is hidden when the request completes, whatever the outcome. The whole response body is
    /// compared with "1" for success, "2" for a username already in use and "3" for an account
    /// number that cannot be used. Any other body, including empty text from a failed request,
    /// shows the generic failure message.
    /// </summary>
    IEnumerator Registrasi(string _username, string _password, string _bank, string _namarekening, string _nomerrekening, string _nomerhandphone, string _email)
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("username", AESEncrypt.Encrypt(_username));
        form.AddField("password", AESEncrypt.Encrypt(_password));

        //detail rekening
        form.AddField("bank", AESEncrypt.Encrypt(_bank));
        form.AddField("namarekening", AESEncrypt.Encrypt(_namarekening));
        form.AddField("nomerrekening", AESEncrypt.Encrypt(_nomerrekening));

        form.AddField("nomerhandphone", AESEncrypt.Encrypt(_nomerhandphone));
        form.AddField("email", AESEncrypt.Encrypt(_email));
        // The reference field is always sent with the same fixed text; no input on this form feeds
        // it.
        form.AddField("refrensi", AESEncrypt.Encrypt("Tidak ada"));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Registrasi, form);
        // Yielding the send operation suspends the coroutine until the request completes, so the
        // lines after it see the finished response.
        yield return www.SendWebRequest();
        loading.SetActive(false);

        // On success, the form is cleared the same way OnEnable does, so a second submit cannot
        // resend the same details. The success panel is shown instead of the warning panel.
        if (www.downloadHandler.text == "1")
        {
            username.text = "";
            password.text = "";

            bank.gameObject.SetActive(true);
            bank.value = 0;
            namabank.gameObject.SetActive(false);
            namabank.text = "";

            namarekening.text = "";
            nomerrekening.text = "";
            nomerhandphone.text = "";
            email.text = "";


            PesanRegistrasiBerhasilText.text = "REGISTRASI BERHASIL\nSILAHKAN LOGIN BEBERAPA SAAT LAGI";
            PesanRegistrasiBerhasilCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if(www.downloadHandler.text == "2"){
            PesanPeringatanRegistrasi.text = "USERNAME SUDAH ADA YANG MENGGUNAKAN\nSILAHKAN MEMILIH USERNAME LAIN";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else if (www.downloadHandler.text == "3")
        {
            PesanPeringatanRegistrasi.text = "NOMER REKENING TIDAK BISA DIGUNAKAN\nSILAHKAN MEMILIH NOMER REKENING LAIN";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        else
        {
            PesanPeringatanRegistrasi.text = "REGISTRASI GAGAL";
            PeringatanRegistrasiCanvas.gameObject.SetActive(true);
            MusicManagerLogin.instance.SoundPesanPeringatanLogin();
        }
        yield return null;
    }

    /// <summary>
    /// Forces the account holder name to upper case on each edit, so the value read by
    /// CekRegistrasi and NextCek is already uppercase.
    /// </summary>
    public void NamaRekening()
    {
        namarekening.text = namarekening.text.ToUpper();
    }
}
