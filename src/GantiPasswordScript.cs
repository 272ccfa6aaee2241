/*
 * Validates a change of password, sends it to the server and reports the outcome through the
 * PeringatanPlay popup. GantiPassword checks the two InputFields and only then starts
 * GantiPasswordProgress. That coroutine posts the username label text and both passwords, each
 * passed through AESEncrypt.Encrypt, and shows the loading object while it waits. The two
 * show-hint methods flip the masking of both fields and swap the button sprites. OnEnable puts
 * both fields back to empty and masked each time the object is enabled.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GantiPasswordScript : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI Username;

    [SerializeField]
    private InputField PasswordLama, PasswordBaru;

    [SerializeField]
    private Button tombolPasswordLama, tombolPasswordBaru;
    /// <summary>
    /// Index 0 is the sprite for a masked field and index 1 for a visible one, so the array needs
    /// at least two entries.
    /// </summary>
    [SerializeField]
    private Sprite[] gambarTombolShowHintPassword;


    [SerializeField]
    private GameObject loading;

    /// <summary>
    /// Checks run in order and stop at the first that fails. PasswordLama is only tested for being
    /// empty, while PasswordBaru must be 6 to 12 characters inclusive: 5 characters shows the first
    /// length popup, 13 shows the second, and 6 or 12 go through.
    /// </summary>
    public void GantiPassword()
    {
        if (PasswordLama.text.Length == 0)
        {
            PeringatanPlay.instance.PopupText("PASSWORD LAMA BELUM DIISI");
        }
        else if (PasswordBaru.text.Length == 0)
        {
            PeringatanPlay.instance.PopupText("PASSWORD BARU BELUM DIISI");
        }
        else if (PasswordBaru.text.Length < 6)
        {
            PeringatanPlay.instance.PopupText("PASSWORD BARU < 6");
        }
        else if (PasswordBaru.text.Length > 12)
        {
            PeringatanPlay.instance.PopupText("PASSWORD BARU > 12");
        }
        else
        {
            StartCoroutine(GantiPasswordProgress());
        }
    }

    IEnumerator GantiPasswordProgress()
    {
        // The loader is shown before the request and hidden only at the end of the coroutine,
        // whatever the reply.
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        // The username comes from the TextMeshPro label, not from an input field, so it is
        // whatever that label currently displays.
        form.AddField("username", AESEncrypt.Encrypt(Username.text));
        form.AddField("passwordlama", AESEncrypt.Encrypt(PasswordLama.text));
        form.AddField("passwordbaru", AESEncrypt.Encrypt(PasswordBaru.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.GantiPassword, form);
        yield return www.SendWebRequest();
        // Replies are plain text; a request that failed is shown as a failure, and another reply
        // not in the three listed words shows no popup but still hides the loader.
        if (www.downloadHandler.text == "Success")
        {
            PeringatanPlay.instance.PopupText("CHANGE PASSWORD SUCCESS");
            // Fields are cleared only on success; after any other reply the typed values stay in
            // place.
            PasswordLama.text = "";
            PasswordBaru.text = "";
        }
        else if (www.downloadHandler.text == "Fail" || www.result != UnityWebRequest.Result.Success)
        {
            PeringatanPlay.instance.PopupText("CHANGE PASSWORD FAILED");
        }
        else if (www.downloadHandler.text == "Salah")
        {
            PeringatanPlay.instance.PopupText("PASSWORD LAMA SALAH");
        }

        yield return null;
        loading.SetActive(false);
    }

    /// <summary>
    /// Flips both fields, not only PasswordLama. PasswordBaru goes first and PasswordLama second,
    /// so PasswordLama ends up selected. Each field flips from its own current mode, so two fields
    /// in different modes both swap.
    /// </summary>
    public void ShowHintPasswordLama()
    {
        if (PasswordBaru.contentType == InputField.ContentType.Password)
        {
            PasswordBaru.contentType = InputField.ContentType.Standard;
            tombolPasswordBaru.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordBaru.Select();
        }
        else
        {
            PasswordBaru.contentType = InputField.ContentType.Password;
            tombolPasswordBaru.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordBaru.Select();
        }

        if (PasswordLama.contentType == InputField.ContentType.Password)
        {
            PasswordLama.contentType = InputField.ContentType.Standard;
            tombolPasswordLama.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordLama.Select();
        }
        else
        {
            PasswordLama.contentType = InputField.ContentType.Password;
            tombolPasswordLama.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordLama.Select();
        }
    }


    /// <summary>
    /// Same flip of both fields as ShowHintPasswordLama but in the reverse order, so PasswordBaru
    /// ends up selected.
    /// </summary>
    public void ShowHintPasswordBaru()
    {
        if (PasswordLama.contentType == InputField.ContentType.Password)
        {
            PasswordLama.contentType = InputField.ContentType.Standard;
            tombolPasswordLama.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordLama.Select();
        }
        else
        {
            PasswordLama.contentType = InputField.ContentType.Password;
            tombolPasswordLama.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordLama.Select();
        }

        if (PasswordBaru.contentType == InputField.ContentType.Password)
        {
            PasswordBaru.contentType = InputField.ContentType.Standard;
            tombolPasswordBaru.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
            PasswordBaru.Select();
        }
        else
        {
            PasswordBaru.contentType = InputField.ContentType.Password;
            tombolPasswordBaru.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
            PasswordBaru.Select();
        }
    }

    /// <summary>
    /// Runs on every enable, so reopening the panel discards typed text, masks both fields again
    /// and puts both buttons back on sprite 0.
    /// </summary>
    private void OnEnable()
    {
        PasswordLama.text = "";
        PasswordLama.contentType = InputField.ContentType.Password;
        tombolPasswordLama.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];

        PasswordBaru.text = "";
        PasswordBaru.contentType = InputField.ContentType.Password;
        tombolPasswordBaru.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
    }
}
