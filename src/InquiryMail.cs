// InquiryMail: the inquiry mail to the app's address, with the device details the player allows,
// handed to the mail app as a mailto: URL.
using System;
using UnityEngine;

public class InquiryMail
{
    /// <summary>
    /// Which device details go into the mail.
    /// </summary>
    public class Permission
    {
        public bool deviceName;
        public bool osVersion;
        public bool language;
    }

    Permission permission;

    public void Init(Permission permission)
    {
        this.permission = permission;
    }

    /// <summary>
    /// Subject and body are escaped with %20 for spaces, as mailto: URLs need (not "+").
    /// </summary>
    public void Send()
    {
        var info = CoreData.Instance.ApplicationInformation;

        var body = string.Empty;
        if (permission.deviceName) {
            body += "端末: " + SystemInfo.deviceModel + "\n";
        }
        if (permission.osVersion) {
            body += "OS: " + SystemInfo.operatingSystem + "\n";
        }
        if (permission.language) {
            body += "言語: " + Application.systemLanguage + "\n";
        }

        Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}",
            info.infoMailAddress, Uri.EscapeDataString(info.applicationName), Uri.EscapeDataString(body)));
    }
}
