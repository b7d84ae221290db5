/*
 * Shows a head object for a character while the rectTrasns position is inside the main camera's
 * screen and isopen is set, turning the head to face the main camera each frame.
 */
using UnityEngine;

public class CharacterInterface : MonoBehaviour {

    //目标ID
    public string CharacterID;
    //目标当前任务
    public string CurrentTask;
    //目标任务半段库
    public string[] TaskLibrary;

    public Transform HeadTrans;
    public RectTransform rectTrasns;

    public bool isopen;
    void Update()
    {
        if (HeadTrans != null)
        {
            Vector2 screenPos = Camera.main.WorldToScreenPoint(rectTrasns.position);

            // Leaving the screen calls CloseHead, which also clears isopen. The head therefore
            // stays hidden after coming back on screen until OpenHead is called again.
            if (screenPos.x > Screen.width || screenPos.x < 0 || screenPos.y > Screen.height || screenPos.y < 0)
            {
                CloseHead();
            }
            else
            {
                if (isopen)
                {
                    OpenHead();
                    HeadTrans.LookAt(Camera.main.transform);
                }
                else
                {

                    CloseHead();
                }
            }
        }
    }
    public void OpenHead()
    {
        isopen = true;
        HeadTrans.gameObject.SetActive(true);
    }

    public void CloseHead()
    {
        isopen = false;
        HeadTrans.gameObject.SetActive(false);
    }
}
