// Stand-in for the TJ ad SDK (TJCfgHelp, TJADHelp, TJApp): no ad, toast or cloud switch can be had
// here, so it logs what would show. A rewarded video answers as the native SDK does, through
// VELMENEX.CallbackManager, and answers failure: only a test's own call may make it answer success.
using System;
using UnityEngine;

namespace VELMENEX
{
    public static class TJCfgHelp
    {
        /// <summary>Whether ads may show; true by default.</summary>
        public static bool CanShowAD = true;

        public static bool TJCfgCanShowAD() => CanShowAD;
    }

    public static class TJADHelp
    {
        static bool incentSucceeds;

        /// <summary>For tests only: how the next rewarded videos answer.</summary>
        public static void AnswerIncentForTest(bool success) => incentSucceeds = success;

        public static void ShowNormal() => Debug.Log("[TJSDK] 插屏广告");

        public static void ShowIncent(Action<bool> callback)
        {
            var info = new CallbackInfo();
            info.Add(EventType.IncentSuccess, () => callback(true));
            info.Add(EventType.IncentFailed, () => callback(false));
            string key = CallbackManager.Set(info);
            EventType answer = incentSucceeds ? EventType.IncentSuccess : EventType.IncentFailed;
            Debug.Log("[TJSDK] 激励视频: " + answer);
            GameObject.Find("CallbackManager").SendMessage("ExternCallback", key + "|" + answer + "|");
        }
    }

    public static class TJApp
    {
        public static void ShowToast(string text) => Debug.Log("[TJSDK] Toast: " + text);
    }
}
