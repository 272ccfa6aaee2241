using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// Chat panel. Every request field is encrypted with AESEncrypt, and every reply of a request that
/// succeeded, other than the literal "null", is decrypted before it is shown.
/// </summary>
public class ChatPlayScript : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI Username, Chatting;
    [SerializeField]
    InputField Pesan;
    [SerializeField]
    GameObject loading;

    string Penerima = "Operator";
    /// <summary>
    /// Starts equal to interpolationPeriod, so the first poll fires on the first frame.
    /// </summary>
    float time = 3;
    public float interpolationPeriod = 3f;

    private void Update()
    {
        time += Time.deltaTime;
        if (time >= interpolationPeriod)
        {
            // Subtracting instead of zeroing keeps the leftover time, so the polls do not drift
            // later.
            time -= interpolationPeriod;
            StartCoroutine(UpdatePesanChatCoroutine());
        }
    }

    public void PesanChat()
    {
        // Clears the transcript each time the panel opens, before the welcome text is appended.
        Chatting.text = "";
        StartCoroutine(GetFirstChat());
    }

    IEnumerator GetFirstChat()
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("status", AESEncrypt.Encrypt("PLAY"));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PesanPertamaChat, form);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.Success)
        {
            // A blank line separates the welcome text from the messages that follow.
            Chatting.text += AESEncrypt.Decrypt(www.downloadHandler.text) + "\n" + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
        }
        yield return null;
        loading.SetActive(false);
    }

    IEnumerator UpdatePesanChatCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.TerimaPesanChat, form);
        yield return www.SendWebRequest();
        // A body of exactly "null", or a request that failed, means there is no new operator reply,
        // so nothing is appended.
        if (www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
        {
            Chatting.text += "Operator : " + AESEncrypt.Decrypt(www.downloadHandler.text) + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
        }
        yield return null;
    }

    public void KirimPesanChat()
    {
        // Only an exactly empty input is blocked. Whitespace-only text is still sent.
        if (Pesan.text != "")
        {
            StartCoroutine(KirimPesan());
        }
        else
        {
            PeringatanPlay.instance.PopupText("PESAN BELUM DIISI" + "\n" + "TERIMA KASIH");
        }
    }

    IEnumerator KirimPesan()
    {
        WWWForm form = new WWWForm();
        form.AddField("dari", AESEncrypt.Encrypt(Username.text));
        form.AddField("ke", AESEncrypt.Encrypt(Penerima));
        form.AddField("pesan", AESEncrypt.Encrypt(Pesan.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPesanChat, form);
        yield return www.SendWebRequest();
        // On a "null" reply or a failed request the input is not cleared, so the typed text stays
        // for another try.
        if (www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
        {
            // The reply is "sender>message". For example, "p1>hi" is shown as "p1 : hi"; a '>' in
            // the message is kept.
            string[] Chat = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>', 2);
            Chatting.text += Chat[0] + " : " + Chat[1] + "\n";
            ChatScrollBar.instance.ScrollBarPosisition();
            Pesan.text = "";
        }
        yield return null;
    }

}
