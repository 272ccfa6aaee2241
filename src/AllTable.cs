using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Room and table choice. A room button calls PilihRoom; the reply fills the scene's TableDetail
/// rows, whose SelectMeja takes a table and hides this chooser.
/// </summary>
public class AllTable : MonoBehaviour
{
    public static AllTable instance;

    /// <summary>
    /// The room buttons and the table list of the chosen room.
    /// </summary>
    public GameObject tablePilihan, tableDetail;
    [SerializeField]
    private TableDetail[] DaftarMeja;
    [SerializeField]
    private GameObject loading;

    private void Awake()
    {
        instance = this;
    }

    public void PilihRoom(string room)
    {
        DataGlobal.instance.RoomTableSelected = room;
        StartCoroutine(PilihRoomCoroutine(room));
    }

    IEnumerator PilihRoomCoroutine(string room)
    {
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(DataGlobal.instance.Username));
        form.AddField("room", AESEncrypt.Encrypt(room));
        UnityWebRequest www = UnityWebRequest.Post(DataStatic.PilihRoom, form);
        yield return www.SendWebRequest();
        loading.SetActive(false);

        GetDataRoom data = JsonUtility.FromJson<GetDataRoom>(www.downloadHandler.text);
        for (int i = 0; i < DaftarMeja.Length; i++)
        {
            TableDetail baris = DaftarMeja[i];
            baris.gameObject.SetActive(i < data.Meja.Length);
            if (i < data.Meja.Length)
            {
                baris.meja.text = AESEncrypt.Decrypt(data.Meja[i].meja);
                baris.username.text = AESEncrypt.Decrypt(data.Meja[i].user);
                baris.royalflush.text = AESEncrypt.Decrypt(data.Meja[i].royalflush);
                baris.fiveking.text = AESEncrypt.Decrypt(data.Meja[i].fiveking);
                baris.strflush.text = AESEncrypt.Decrypt(data.Meja[i].strflush);
                baris.fourking.text = AESEncrypt.Decrypt(data.Meja[i].fourking);
                baris.history.text = AESEncrypt.Decrypt(data.history[i]);
            }
        }
        tablePilihan.SetActive(false);
        tableDetail.SetActive(true);
    }
}

/// <summary>
/// The tables of a room in TableDetail's shape, with each table's history text beside it.
/// </summary>
[Serializable]
public class GetDataRoom
{
    public MasukMeja[] Meja;
    public string[] history;
}
