using UnityEngine;
using VoxelBusters.NativePlugins;

public class RateMyAppAdvanced : MonoBehaviour, IRateMyAppDelegate
{
    private void Awake()
    {
        // Registers this object as the rate dialog delegate, so the plugin calls the two methods
        // below.
        NPBinding.Utility.RateMyApp.Delegate = this;
    }

    // Called to know whether dialog should be launched or not [by default it always shows up]
    public bool CanShowRateMyAppDialog()
    {
        // Returning true lets the dialog open every time the plugin asks.
        return true;
    }

    // Called whenever rate swipe box is about to display
    public void OnBeforeShowingRateMyAppDialog()
    {
        // sets the message that gets displayed in alert dialog
        NPSettings.Utility.RateMyApp.Message = "My own localised message";
    }
}
