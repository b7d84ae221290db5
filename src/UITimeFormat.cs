/*
 * Checks an hour or minute typed into the input field and rewrites it in Utility.FormatTime's
 * format, keeping the last accepted text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITimeFormat : MonoBehaviour
{
    public InputField inputField;

    string oldVlaue=string.Empty;
    // Use this for initialization
    void Start()
    {
        oldVlaue = inputField.text;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //当小时被编辑
    public void HourEdit()
    {
        // int.Parse throws on empty or non-numeric text. Out-of-range input such as 25 ends as
        // FormatTime(0), because the restored text is overwritten below.
        int data = int.Parse(inputField.text);
        if (data > 23 || data < 0)
        {
            data = 0;
            inputField.text = oldVlaue;
        }
        inputField.text=Utility.FormatTime(data);
        oldVlaue = inputField.text;
    }

    //当分钟被编辑
    public void MinEdit()
    {

        int data = int.Parse(inputField.text);
        if (data > 59 || data < 0)
        {
            data = 0;
            inputField.text = oldVlaue;
        }
        inputField.text = Utility.FormatTime(data);
        oldVlaue = inputField.text;
    }
}
