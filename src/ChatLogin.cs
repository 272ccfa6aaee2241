/*
 * Runs a chat with an operator: on enable it clears the log and fetches a first message, and
 * Update polls for new operator messages every interpolationPeriod seconds. KirimPesanChat sends
 * the typed text. All requests are WWWForm posts whose fields pass through AESEncrypt.Encrypt.
 * Replies are decrypted, appended as lines to the Chatting label, and followed by a call to
 * ChatScrollBar.instance.ScrollBarPosisition.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ChatLogin : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI Chatting;
    [SerializeField] private InputField Pesan;
    string Penerima = "Operator";
    /// <summary>
    /// Taken once from IPManager.GetIpv4() when the component is created and used as this client's
    /// sender and polling identity.
    /// </summary>
    string Pengirim = IPManager.GetIpv4();
    [SerializeField] private GameObject loading;
    /// <summary>
    /// Starts equal to the default period, so the first Update already starts a poll.
    /// </summary>
    float time = 3;
    public float interpolationPeriod = 3f;
    void Update()
    {
        time += Time.deltaTime;

        if (time >= interpolationPeriod)
        {
            // Subtracting the period instead of resetting to zero keeps polls on a fixed cadence.
            // A new poll starts even if the previous one has not finished.
            time -= interpolationPeriod;
            StartCoroutine(UpdatePesanChatCoroutine());
        }
    }
    private void OnEnable()
    {
        Chatting.text = "";
        StartCoroutine(GetFirstChat());
    }

    IEnumerator GetFirstChat()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("status", AESEncrypt.Encrypt("LOGIN"));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PesanPertamaChat, form);

        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.Success)
        {
            Chatting.text += "Operator : " + (AESEncrypt.Decrypt(www.downloadHandler.text)) + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
        }

        yield return null;
        loading.SetActive(false);
    }

    IEnumerator UpdatePesanChatCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Pengirim));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.TerimaPesanChat, form);

        yield return www.SendWebRequest();

        // A body of "null" means no new message, and nothing is appended.
        if (www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
        {
            Chatting.text += "Operator : " + (AESEncrypt.Decrypt(www.downloadHandler.text)) + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
        }
        yield return null;
    }

    public void KirimPesanChat()
    {
        if (Pesan.text != "")
        {
            StartCoroutine(KirimPesan());
        }
        else
        {
            Peringatan.instance.PopupText("PESAN BELUM DIISI\nTERIMA KASIH");
        }
    }

    IEnumerator KirimPesan()
    {
        WWWForm form = new WWWForm();
        form.AddField("dari", AESEncrypt.Encrypt(Pengirim));
        form.AddField("ke", AESEncrypt.Encrypt(Penerima));
        form.AddField("pesan", AESEncrypt.Encrypt(Pesan.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPesanChat, form);

        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
        {
            // A count of 2 splits only at the first '>', so part 0 is the sender label and part 1
            // the message even if the message contains '>'. The reply must contain at least one
            // '>'.
            string[] hasil = (AESEncrypt.Decrypt(www.downloadHandler.text)).Split('>', 2);
            Chatting.text += hasil[0] + " : " + hasil[1] + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
            // The input is cleared only when sending succeeds, so a failed message stays in the
            // field for another try.
            Pesan.text = "";
        }
        yield return null;
    }
}
