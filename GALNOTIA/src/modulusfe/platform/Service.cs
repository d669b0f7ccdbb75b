/*
 * Client of the platform web service (SOAP 1.1, document/literal, namespace http://tempuri.org/) at
 * Global.WebServiceUrl: login count and server time, licence keys, per-client key/value user data.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace GALNOTIA.modulusfe.platform
{
    [WebServiceBinding(Name = "ServiceSoap", Namespace = Ns)]
    public class Service : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public Service()
        {
            Url = Global.WebServiceUrl;
        }

        [SoapDocumentMethod(Ns + "LoggedUsers")]
        public int LoggedUsers(string username, int status)
        {
            return (int)Invoke("LoggedUsers", new object[] { username, status })[0];
        }

        [SoapDocumentMethod(Ns + "LatestTime")]
        public long LatestTime(string versionDate, string username)
        {
            return (long)Invoke("LatestTime", new object[] { versionDate, username })[0];
        }

        [SoapDocumentMethod(Ns + "ValidateLicenseKey")]
        public string ValidateLicenseKey(string clientId, string password, string licenseKey, string username)
        {
            return (string)Invoke("ValidateLicenseKey", new object[] { clientId, password, licenseKey, username })[0];
        }

        [SoapDocumentMethod(Ns + "ActivateLicenseKey")]
        public bool ActivateLicenseKey(string clientId, string password, string licenseKey, string username)
        {
            return (bool)Invoke("ActivateLicenseKey", new object[] { clientId, password, licenseKey, username })[0];
        }

        [SoapDocumentMethod(Ns + "ClearAlerts")]
        public void ClearAlerts(string clientId, string password, string licenseKey)
        {
            Invoke("ClearAlerts", new object[] { clientId, password, licenseKey });
        }

        [SoapDocumentMethod(Ns + "GetUserData")]
        public string GetUserData(string clientId, string password, string licenseKey, string key)
        {
            return (string)Invoke("GetUserData", new object[] { clientId, password, licenseKey, key })[0];
        }

        [SoapDocumentMethod(Ns + "SetUserData")]
        public void SetUserData(string clientId, string password, string licenseKey, string key, string value)
        {
            Invoke("SetUserData", new object[] { clientId, password, licenseKey, key, value });
        }

        [SoapDocumentMethod(Ns + "ListUserData")]
        public object[] ListUserData(string clientId, string password, string licenseKey)
        {
            return (object[])Invoke("ListUserData", new object[] { clientId, password, licenseKey })[0];
        }

        [SoapDocumentMethod(Ns + "ListPublicData")]
        public object[] ListPublicData(string prefix)
        {
            return (object[])Invoke("ListPublicData", new object[] { prefix })[0];
        }

        [SoapDocumentMethod(Ns + "PiBLog")]
        public void PiBLog(string username)
        {
            Invoke("PiBLog", new object[] { username });
        }
    }

    // Argument types of the *CompletedEventHandler delegates (CompletedEventHandlers.cs); nothing raises them.
    public class ActivateLicenseKeyCompletedEventArgs : AsyncCompletedEventArgs { internal ActivateLicenseKeyCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class ClearAlertsCompletedEventArgs : AsyncCompletedEventArgs { internal ClearAlertsCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class CreateLicenseKeyCompletedEventArgs : AsyncCompletedEventArgs { internal CreateLicenseKeyCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class DeincrementLicenseKeyCompletedEventArgs : AsyncCompletedEventArgs { internal DeincrementLicenseKeyCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class GetActivationsRemainingCompletedEventArgs : AsyncCompletedEventArgs { internal GetActivationsRemainingCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class GetAlertsCompletedEventArgs : AsyncCompletedEventArgs { internal GetAlertsCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class GetPublicDataCompletedEventArgs : AsyncCompletedEventArgs { internal GetPublicDataCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class GetUserDataCompletedEventArgs : AsyncCompletedEventArgs { internal GetUserDataCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class IsTrialModeCompletedEventArgs : AsyncCompletedEventArgs { internal IsTrialModeCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class ListAllUserKeysCompletedEventArgs : AsyncCompletedEventArgs { internal ListAllUserKeysCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class ListPublicDataCompletedEventArgs : AsyncCompletedEventArgs { internal ListPublicDataCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class ListUserDataCompletedEventArgs : AsyncCompletedEventArgs { internal ListUserDataCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class MarkLicenseAsPaidCompletedEventArgs : AsyncCompletedEventArgs { internal MarkLicenseAsPaidCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class RemoveUserCompletedEventArgs : AsyncCompletedEventArgs { internal RemoveUserCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class SetUserDataCompletedEventArgs : AsyncCompletedEventArgs { internal SetUserDataCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
    public class ValidateLicenseKeyCompletedEventArgs : AsyncCompletedEventArgs { internal ValidateLicenseKeyCompletedEventArgs(Exception e, bool c, object s) : base(e, c, s) { } }
}
