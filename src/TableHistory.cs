using UnityEngine;
using TMPro;

public class TableHistory : MonoBehaviour
{
    public int id;
    public TextMeshProUGUI text;
    public void ButtonClickedFunction()
    {
        HistoryDetail.instance.UpdateInfo(id);
        HistoryDetail.instance.HighLightHistory(id);
    }
}
