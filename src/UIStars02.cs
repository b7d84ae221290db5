using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Star counter label, written as "X" followed by the energy manager's Energy value.
/// </summary>
public class UIStars02 : MonoBehaviour
{
    public Text textStars;

    public void RefreshStars()
    {
        if (textStars != null)
        {
            if (BeingData.energyMgr != null)
                textStars.text = "X"+ BeingData.energyMgr.Energy.ToString();
        }
    }
    void Awake()
    {
        if (BeingData.energyMgr != null)
        {
            BeingData.energyMgr.AddUpdateStarsEvent(RefreshStars);
        }
    }
    /// <summary>
    /// Pairs with the subscription in Awake, so the event keeps no handler on a destroyed label.
    /// </summary>
    void OnDestroy()
    {
        if (BeingData.energyMgr != null)
        {
            BeingData.energyMgr.RemoveUpdateStarsEvent(RefreshStars);
        }
    }
}
