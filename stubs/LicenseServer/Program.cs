// Stand-in for the vendor's licence service that the add-in calls through WebUpdateService.IDataService.
// The vendor's service cannot be had; this one refuses every request.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Win32;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.WebUpdateService;

namespace Zaltabex.OutlookTodoPane.LicenseServer
{
    /// <summary>
    /// Answers DoVersionCheck with a refusal encrypted with the caller's checkKey; every other operation refuses too.
    /// </summary>
    public class DataService : IDataService
    {
        public string DoVersionCheck(string checkValue, string checkKey)
        {
            var request = (ClientInfo)new XmlSerializer(typeof(ClientInfo)).Deserialize(new StringReader(checkValue));
            Console.WriteLine("Refused licence request of '{0}' ({1})", request.LicenseHolder, request.EmailAdrs);
            var result = new ClientResultInfo
            {
                HasErrors = true,
                ClientEnabled = false,
                VerifyKey = request.VerifyKey,
                LicenseMessage = new ClientMessage { en = "The licence service refused this licence.", de = "Der Lizenzdienst hat diese Lizenz abgelehnt." }
            };
            var writer = new StringWriter();
            new XmlSerializer(typeof(ClientResultInfo)).Serialize(writer, result);
            return CryptoUtil.Encrypt(writer.ToString(), checkKey);
        }

        public Task<string> DoVersionCheckAsync(string checkValue, string checkKey) => Task.FromResult(DoVersionCheck(checkValue, checkKey));
        public string ActivateTrail(string checkValue, string checkKey) => "";
        public Task<string> ActivateTrailAsync(string checkValue, string checkKey) => Task.FromResult("");
        public bool DisableClient(string checkValue) => false;
        public Task<bool> DisableClientAsync(string checkValue) => Task.FromResult(false);
        public bool UpdateCustomer(string checkValue) => false;
        public Task<bool> UpdateCustomerAsync(string checkValue) => Task.FromResult(false);
        public bool CustomerExists(string checkValue) => false;
        public Task<bool> CustomerExistsAsync(string checkValue) => Task.FromResult(false);
    }

    public static class Program
    {
        public static string Address(int port) => "http://127.0.0.1:" + port + "/LicenseService";

        /// <summary>
        /// Hosts the service on 127.0.0.1 at the given port.
        /// </summary>
        public static ServiceHost Open(int port)
        {
            var host = new ServiceHost(typeof(DataService));
            host.AddServiceEndpoint(typeof(IDataService), new BasicHttpBinding(), Address(port));
            host.Open();
            return host;
        }

        /// <summary>
        /// LicenseServer PORT [SECONDS]: serves until killed, or for SECONDS when given, and points the
        /// add-in's UpdateServiceUrl at itself.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.WriteLine("usage: LicenseServer PORT [SECONDS]");
                return 1;
            }
            var host = Open(port);
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Zaltabex\OutlookTodoPane"))
                key.SetValue("UpdateServiceUrl", Address(port), RegistryValueKind.String);
            Console.WriteLine("Licence service stand-in listening at " + Address(port));
            Thread.Sleep(args.Length > 1 ? int.Parse(args[1]) * 1000 : Timeout.Infinite);
            host.Close();
            return 0;
        }
    }
}
