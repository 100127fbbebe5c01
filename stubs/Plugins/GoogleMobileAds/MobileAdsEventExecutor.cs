// Stand-in for the Google Mobile Ads plugin's event executor (it also gives src/AudioManager.cs's `using GoogleMobileAds;` its namespace): runs an ad's callbacks on the engine's frames once a delay of unscaled time has passed, as a full-screen ad ends while the game waits.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GoogleMobileAds
{
    public class MobileAdsEventExecutor : Component, IEngineTick
    {
        static MobileAdsEventExecutor instance;
        readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

        /// <summary>Runs the action after the given seconds of unscaled time (the ad is not paused by Time.timeScale).</summary>
        internal static void ExecuteAfter(float seconds, Action action)
        {
            if (instance == null)
            {
                var go = new GameObject("MobileAdsEventExecutor");
                Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<MobileAdsEventExecutor>();
            }
            instance.pending.Add(new KeyValuePair<float, Action>(seconds, action));
        }

        void IEngineTick.EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            var due = new List<Action>();
            for (int i = 0; i < pending.Count; i++)
            {
                float left = pending[i].Key - unscaledDeltaTime;
                if (left <= 0f)
                    due.Add(pending[i].Value);
                pending[i] = new KeyValuePair<float, Action>(left, pending[i].Value);
            }
            pending.RemoveAll(p => p.Key <= 0f);
            foreach (Action action in due)
                action();
        }
    }
}
