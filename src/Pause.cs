/*
 * Drives ads from this object's active state: enabling hides the banner, calls nativeadd and
 * ShowHeyzapAdmobUnityStartapp; disabling calls nativeadddestroy.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    private void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeadd();
        AdsManager.Instance.ShowHeyzapAdmobUnityStartapp();
    }
    private void OnDisable()
    {
        // Pairs with the nativeadd call made in OnEnable.
        AdsManager.Instance.nativeadddestroy();
    }
}
