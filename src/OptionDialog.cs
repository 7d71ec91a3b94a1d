// OptionDialog: the settings dialog: BGM and SE volume sliders, vibration and simple mode
// toggles, and a button to the inquiry mail; closing it writes the save.
using UnityEngine;
using UnityEngine.UI;

public class OptionDialog : Dialog
{
    [SerializeField]
    Slider bgmSlider;
    [SerializeField]
    Slider seSlider;
    [SerializeField]
    Toggle vibrationToggle;
    [SerializeField]
    Toggle simpleModeToggle;

    /// <summary>
    /// Shows the saved settings. Setting the controls raises their change events, which only set
    /// the same values again.
    /// </summary>
    public override void Open()
    {
        var saveData = CoreData.Instance.SaveData;
        bgmSlider.value = saveData.bgmVolume;
        seSlider.value = saveData.seVolume;
        vibrationToggle.isOn = saveData.enableVibration;
        simpleModeToggle.isOn = saveData.simpleMode;
        base.Open();
    }

    /// <summary>
    /// The BGM slider's change; AudioManager clamps the value and the save keeps what it took.
    /// </summary>
    public void OnBgmVolumeChanged(float volume)
    {
        Manager<AudioManager>.Instance.MasterBgmVolume = volume;
        CoreData.Instance.SaveData.bgmVolume = Manager<AudioManager>.Instance.MasterBgmVolume;
    }

    public void OnSeVolumeChanged(float volume)
    {
        Manager<AudioManager>.Instance.MasterSeVolume = volume;
        CoreData.Instance.SaveData.seVolume = Manager<AudioManager>.Instance.MasterSeVolume;
    }

    public void OnVibrationChanged(bool isOn)
    {
        CoreData.Instance.SaveData.enableVibration = isOn;
    }

    public void OnSimpleModeChanged(bool isOn)
    {
        CoreData.Instance.SaveData.simpleMode = isOn;
    }

    /// <summary>
    /// The share error text sends players here for the inquiry.
    /// </summary>
    public void OpenInquiryMail()
    {
        Manager<DialogManager>.Instance.ShowInquiryMailDialog();
    }

    public override void Close()
    {
        CoreData.Instance.WriteSaveData();
        base.Close();
    }
}
