using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;

/// <summary>
/// Starts the robot vacuum on the first tap only; later taps do nothing.
/// </summary>
public class SaoDiJiClick : MonoBehaviour,IPointerDownHandler
{
    public CleanTool cleantool;
    private bool hasClick;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(!hasClick){
            cleantool.StartClean();
            hasClick = true;
            MessageDispatcher.SendMessage(Events.CLEAN_ROBOT_TASK_CAN_DRAG,0);
        }
    }
}
