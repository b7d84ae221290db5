/*
 * Floating text message: setText fills the label, and playAni raises the object by 400 above the
 * label's local Y over five seconds, then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFlyMessage : MonoBehaviour
{

    public Text textCom;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setText(string msg)
    {
        textCom.text = msg;
    }

    public void playAni()
    {
        LeanTween.moveLocalY(gameObject, textCom.transform.localPosition.y + 400, 5).setOnComplete(() =>
        {
            Destroy(gameObject);
        });

    }

}
