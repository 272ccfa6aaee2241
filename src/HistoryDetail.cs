using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// History window of one table: a row per round played there, and the detail of the row clicked.
/// </summary>
public class HistoryDetail : MonoBehaviour
{
    public static HistoryDetail instance;

    [SerializeField]
    private GameObject window;
    [SerializeField]
    private TableHistory[] DaftarHistori;
    [SerializeField]
    private TextMeshProUGUI detail;
    [SerializeField]
    private GameObject loading;

    private DataHistori Histori;

    private void Awake()
    {
        instance = this;
    }

    public void ActivateWindow()
    {
        window.SetActive(true);
    }

    public void OpenHistory(int meja)
    {
        StartCoroutine(OpenHistoryCoroutine(meja));
    }

    IEnumerator OpenHistoryCoroutine(int meja)
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("meja", AESEncrypt.Encrypt(meja.ToString()));
        form.AddField("room", AESEncrypt.Encrypt(DataGlobal.instance.RoomTableSelected));
        UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekHistori, form);
        yield return www.SendWebRequest();
        loading.SetActive(false);

        Histori = JsonUtility.FromJson<DataHistori>(www.downloadHandler.text);
        detail.text = "";
        for (int i = 0; i < DaftarHistori.Length; i++)
        {
            DaftarHistori[i].gameObject.SetActive(i < Histori.histori.Length);
            if (i < Histori.histori.Length)
            {
                DaftarHistori[i].id = i;
                DaftarHistori[i].text.text = AESEncrypt.Decrypt(Histori.histori[i].text);
                DaftarHistori[i].text.color = Color.white;
            }
        }
    }

    public void UpdateInfo(int id)
    {
        detail.text = AESEncrypt.Decrypt(Histori.histori[id].detail);
    }

    public void HighLightHistory(int id)
    {
        for (int i = 0; i < DaftarHistori.Length; i++)
        {
            DaftarHistori[i].text.color = i == id ? Color.yellow : Color.white;
        }
    }
}

/// <summary>
/// One round of a table's history: its line in the list and its detail (cards, hand, coins).
/// </summary>
[Serializable]
public class IsiHistori
{
    public string text;
    public string detail;
}

[Serializable]
public class DataHistori
{
    public IsiHistori[] histori;
}
