/*
 * Makes AdsManager ad calls whenever this object is enabled, and calls nativeadddestroy when it is
 * disabled.
 */
using UnityEngine;

public class Complete : MonoBehaviour
{
    void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeadd();
        AdsManager.Instance.ShowHeyzapAdmobUnityStartapp();
    }
    void OnDisable()
    {
        AdsManager.Instance.nativeadddestroy();
    }
}
