/*
 * Copies the three consent toggles into an InquiryMail permission, sends the mail with those
 * permissions and closes the dialog.
 */
using UnityEngine;

using UnityEngine.UI;

public class InquiryMailDialog : Dialog
{

    [SerializeField]
    Toggle permissionDeviceName;

    [SerializeField]
    Toggle permissionOSVersion;

    [SerializeField]
    Toggle permissionLanguage;

    public void SendMail()
    {
        // Each toggle decides whether its piece of device information may be included in the mail.
        var permission = new InquiryMail.Permission();
        permission.deviceName = permissionDeviceName.isOn;
        permission.osVersion = permissionOSVersion.isOn;
        permission.language = permissionLanguage.isOn;

        var mail = new InquiryMail();
        mail.Init(permission);
        mail.Send();

        this.Close();
    }
}
