// Stand-in for the Android ad bridge (not its code): there is no ad network here, so a request is
// logged by its name and nothing more happens.
using UnityEngine;

public class CallAndroidUtil
{
    public static CallAndroidUtil GetInstance { get; } = new CallAndroidUtil();

    public void CallAndroid(string request) => Debug.Log("Ad request: " + request);
}
