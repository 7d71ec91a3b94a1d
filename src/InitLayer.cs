/*
 * Startup layer. When enabled, it runs an initialization coroutine and, if that reports no error,
 * moves to nextLayer. Initialization sets a 60 fps target, sets up ads from a resource asset,
 * loads core data, applies the saved BGM and SE volumes and waits until the splash screen is gone.
 */
using UnityEngine;
using System.Collections;

public class InitLayer : Layer
{
    public LayerType nextLayer = LayerType.Title;
    public override void OnLayerEnable()
    {
        base.OnLayerEnable();
        // A null or empty error string means success; InitializeImpl always passes an empty
        // string.
        StartCoroutine(InitializeImpl((string error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                Manager<LayerManager>.Instance.TransitionLayer(nextLayer);
            }
            else
            {
                Debug.LogError("Initialization failed...");
            }
        }));
    }

    IEnumerator InitializeImpl(System.Action<string> onFinished)
    {
        Application.targetFrameRate = 60;
        InitAds();
        // The volumes are read from save data, so they are applied only after core data has
        // finished loading.
        yield return StartCoroutine(CoreData.Instance.Init());
        Manager<AudioManager>.Instance.MasterBgmVolume = CoreData.Instance.SaveData.bgmVolume;
        Manager<AudioManager>.Instance.MasterSeVolume = CoreData.Instance.SaveData.seVolume;

        while (Application.isShowingSplashScreen)
        {
            yield return null;
        }

        onFinished("");

    }

    void InitAds()
    {
        AdManager.Instance.Init(Resources.Load<SpotInformationMaster>("data/" + "01_Android_AdSetting"));
    }

    public override LayerType GetLayerType()
    {
        return LayerType.Init;
    }

    public override void OnEscape()
    {
    }

}
