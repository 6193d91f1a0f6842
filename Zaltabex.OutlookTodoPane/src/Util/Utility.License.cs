using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.Properties;
using Zaltabex.OutlookTodoPane.WebUpdateService;

namespace Zaltabex.OutlookTodoPane.Util
{
    /// <summary>
    /// Licence members of Utility: signature checks and the activation request to the licence service.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// The product's RSA public key. The vendor's key is not to be had: this pair was generated once with
        /// RSACryptoServiceProvider, only its public half is kept here and the private half was discarded (it is
        /// kept nowhere), so no licence or trial signature can be made for it.
        /// </summary>
        private const string ProductPublicKey = "<RSAKeyValue><Modulus>hy94fOM63jU7l2HIORTqowUIBR9p7YbB+Oue/VDy0OOiVeZJMXv5rkYZ0xqGBEXVn/z/CL2MuoI3ar9gsQycIhsCWSphWSUjan0jPzLYPzLToIWgq0zCK1oOGs8Tj8lnvex4seRrb1rPJ/lBWnsKwOQXhmgkrdkqwx95FTeu3gPf+ErKv6ZwxbWnj38TdBvEinsGXN7JMh4sMmmVik03GcK7lr/4lt3oGK+cHy1iEGbyaxEOoaIZpsR3yFjNLx7WET0WofZeuobOprGGU6Z6eU/BtpyoDZnCnSR+3S2Im5Urd4yGZ3SCiMQ63fvwydyUuW9L89ZVtuXeeCQZiyNgYQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// True only when signature is the product's signature over the due date and the due date is not past.
        /// </summary>
        public static bool VerifyTrailLicense(DateTime dueDate, string signature)
        {
            return VerifySignature(dueDate.ToString("yyyy-MM-dd"), signature) && DateTime.Now.Date <= dueDate.Date;
        }

        /// <summary>
        /// True only when licenseNumber is the product's signature over holder, e-mail and valid-till date.
        /// </summary>
        public static bool VerifyLicenseSignature(string licenseHolder, string email, DateTime validTill, string licenseNumber)
        {
            return VerifySignature(licenseHolder + "|" + email + "|" + validTill.ToString("yyyy-MM-dd"), licenseNumber);
        }

        /// <summary>
        /// Checks a Base64 SHA256 RSA signature with the product's public key; anything that is no such signature is false.
        /// </summary>
        private static bool VerifySignature(string data, string signature)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.PersistKeyInCsp = false;
                    rsa.FromXmlString(ProductPublicKey);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(data), "SHA256", Convert.FromBase64String(signature));
                }
            }
            catch (Exception ex)
            {
                DebugTracer.Trace(ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the licence service to activate the licence of licenseHolder. The outcome is left in
        /// SettingsStore.LicenseStatusText; nothing is thrown.
        /// </summary>
        public static async Task ActivateClient(string licenseHolder)
        {
            SettingsStore settings = SettingsStore.Instance;
            try
            {
                string url = settings.UpdateServiceUrl;
                if (string.IsNullOrEmpty(url))
                {
                    settings.LicenseStatusText = Resources.LicenseServiceNotConfigured;
                    ErrorLogger.Log("ActivateClient: no UpdateServiceUrl set");
                    return;
                }

                // The answer comes encrypted with this call's own public key.
                string checkKey;
                string privateKey;
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                {
                    rsa.PersistKeyInCsp = false;
                    checkKey = rsa.ToXmlString(false);
                    privateKey = rsa.ToXmlString(true);
                }

                ClientInfo request = new ClientInfo
                {
                    VerifyKey = Guid.NewGuid().ToString(),
                    LicenseHolder = licenseHolder,
                    VersionNr = settings.AssemblyVersionToString(),
                    HardwareKey = FingerPrint.GetHardwareKey(),
                    EmailAdrs = FingerPrint.GetEmailAddress(),
                    TrialDueDate = settings.TrialLicenseDueDate,
                    RequestType = "ActivateClient"
                };
                string checkValue = XmlSerialize(request);

                // Under Mono only the synchronous operation can be read, so it runs inside Task.Run.
                string answer = await Task.Run(() =>
                {
                    ChannelFactory<IDataService> factory = new ChannelFactory<IDataService>(new BasicHttpBinding(), new EndpointAddress(url));
                    try
                    {
                        return factory.CreateChannel().DoVersionCheck(checkValue, checkKey);
                    }
                    finally
                    {
                        factory.Abort();
                    }
                });

                string resultXml = CryptoUtil.Decrypt(answer, privateKey);
                ClientResultInfo result = string.IsNullOrEmpty(resultXml) ? null : XmlDeserialize<ClientResultInfo>(resultXml);

                if (result == null || result.VerifyKey != request.VerifyKey || result.HasErrors || !result.ClientEnabled)
                {
                    string message = null;
                    if (result != null && result.LicenseMessage != null)
                        message = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de" ? result.LicenseMessage.de : result.LicenseMessage.en;
                    settings.LicenseStatusText = string.IsNullOrEmpty(message) ? Resources.YourLicenseIsNotValid : message;
                    NotificationManager.Instance.SendNotification(settings.LicenseStatusText, null);
                    return;
                }

                settings.LicenseHolder = licenseHolder;
                settings.LicenseEndDate = result.SubscriptionEnd.GetValueOrDefault();
                settings.LicenseValidTill = result.LicenseValidTill.GetValueOrDefault();
                settings.LastUpdateCheck = DateTime.Now;
                settings.ActivateProLicense(result.LicenseKey);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                settings.LicenseStatusText = Resources.LicenseServiceUnreachable;
            }
        }
    }
}
