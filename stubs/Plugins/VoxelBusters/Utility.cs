// Stand-in for Voxel Busters Native Plugins' Utility: opens the app's store page (through Application.OpenURL) and holds the rate dialog.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class Utility
    {
        readonly RateMyApp rateMyApp = new RateMyApp();

        public RateMyApp RateMyApp
        {
            get { return rateMyApp; }
        }

        /// <summary>Opens the store page of the given app: the App Store's on iOS (a numeric id), else Google Play's (a package name).</summary>
        public void OpenStoreLink(string applicationID)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Application.OpenURL("https://apps.apple.com/app/id" + applicationID);
            else
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + applicationID);
        }
    }
}
