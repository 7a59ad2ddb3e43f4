using UnityEngine;
using AudienceNetwork;

/// <summary>
/// Loads the Audience Network native ad that CallingAdds.Nativead shows. Lives in "unit" and is
/// kept across scene loads.
/// </summary>
public class nativeadds : MonoBehaviour
{
    public static nativeadds instance;

    public NativeAd nativeAd;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadAd()
    {
        nativeAd = new NativeAd("fb-native");
        nativeAd.LoadAd();
    }
}
