// Stand-in for Voxel Busters Native Plugins' RateMyApp: the rate dialog, shown when the Delegate (if any) allows, with NPSettings.Utility.RateMyApp.Message.
namespace VoxelBusters.NativePlugins
{
    public class RateMyApp
    {
        public IRateMyAppDelegate Delegate { get; set; }

        /// <summary>The message of the dialog last shown, or null if none has been.</summary>
        public string ShownMessage { get; private set; }

        /// <summary>How many times the dialog has been shown.</summary>
        public int ShownCount { get; private set; }

        /// <summary>Shows the dialog unless the delegate refuses; the delegate is told just before, and may change the message.</summary>
        public void AskForReviewNow()
        {
            if (Delegate != null)
            {
                if (!Delegate.CanShowRateMyAppDialog())
                    return;
                Delegate.OnBeforeShowingRateMyAppDialog();
            }
            ShownMessage = NPSettings.Utility.RateMyApp.Message;
            ShownCount++;
        }
    }
}
