/*
 * Sets this object's local y to the chat RectTransform's height, keeping x and z; Awake publishes
 * the most recently awakened instance statically.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatScrollBar : MonoBehaviour
{
    [SerializeField]
    RectTransform Chatting;

    public static ChatScrollBar instance;

    private void Awake()
    {
        instance = this;
    }

    public void ScrollBarPosisition()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, Chatting.sizeDelta.y, transform.localPosition.z);
    }

}
