using System.CodeDom.Compiler;

namespace GALNOTIA.modulusfe.platform
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ActivateLicenseKeyCompletedEventHandler(object sender, ActivateLicenseKeyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ClearAlertsCompletedEventHandler(object sender, ClearAlertsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void CreateLicenseKeyCompletedEventHandler(object sender, CreateLicenseKeyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void DeincrementLicenseKeyCompletedEventHandler(object sender, DeincrementLicenseKeyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetActivationsRemainingCompletedEventHandler(object sender, GetActivationsRemainingCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAlertsCompletedEventHandler(object sender, GetAlertsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPublicDataCompletedEventHandler(object sender, GetPublicDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetUserDataCompletedEventHandler(object sender, GetUserDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IsTrialModeCompletedEventHandler(object sender, IsTrialModeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ListAllUserKeysCompletedEventHandler(object sender, ListAllUserKeysCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ListPublicDataCompletedEventHandler(object sender, ListPublicDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ListUserDataCompletedEventHandler(object sender, ListUserDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void MarkLicenseAsPaidCompletedEventHandler(object sender, MarkLicenseAsPaidCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void RemoveUserCompletedEventHandler(object sender, RemoveUserCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void SetUserDataCompletedEventHandler(object sender, SetUserDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void ValidateLicenseKeyCompletedEventHandler(object sender, ValidateLicenseKeyCompletedEventArgs e);
}
