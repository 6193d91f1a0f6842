using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Xunit;
using Zaltabex.OutlookTodoPane.Properties;
using Zaltabex.OutlookTodoPane.Util;

namespace Zaltabex.OutlookTodoPane.Tests.AddIn
{
    /// <summary>
    /// Licence activation against the licence-server stand-in, and the licence checks that no made-up
    /// signature passes. Each test puts back the globals, settings and registry values it changes.
    /// </summary>
    [Collection("AddIn globals")]
    public class LicenceTests
    {
        const string KeyPath = @"Software\Zaltabex\OutlookTodoPane";
        /// <summary>
        /// Valid Base64 of 256 bytes, so a check that decodes it gets bytes and has to refuse it on
        /// the signature itself.
        /// </summary>
        static readonly string MadeUp = Convert.ToBase64String(Enumerable.Range(0, 256).Select(i => (byte)i).ToArray());

        /// <summary>
        /// Port 0 makes the system pick an unused loopback port. The listener is stopped again so
        /// the caller can bind that port.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Runs action with the add-in's globals on the Outlook stand-in and puts everything back after.</summary>
        static async Task WithAddIn(Func<SettingsStore, Task> action)
        {
            string file = Path.Combine(Path.GetTempPath(), "licence-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<outlook email='ada@example.test' name='Ada'><store name='Ada'/></outlook>");
            var (oldAddIn, oldFactory) = (Globals.ThisAddIn, Globals.Factory);
            var s = SettingsStore.Instance;
            var old = (s.UpdateServiceUrl, s.LicenseStatusText, s.LicenseHolder, s.LicenseNumber, s.LicenseValidTill, s.TrialLicenseDueDate, s.TrialLicenseSignature);
            Dictionary<string, (object, RegistryValueKind)> values;
            // values stays null when the key does not exist yet, and the cleanup below then
            // removes the whole key.
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                values = key?.GetValueNames().ToDictionary(n => n, n => (key.GetValue(n), key.GetValueKind(n)));
            try
            {
                var app = new ApplicationClass(file);
                var runtime = new Microsoft.Office.Tools.Outlook.AddInRuntime(app);
                // The add-in is only constructed, not started. The runtime serves as both its
                // Factory and its service provider.
                Globals.ThisAddIn = new ThisAddIn(runtime, runtime) { Application = app };
                await action(s);
            }
            finally
            {
                (Globals.ThisAddIn, Globals.Factory) = (oldAddIn, oldFactory);
                (s.UpdateServiceUrl, s.LicenseStatusText, s.LicenseHolder, s.LicenseNumber, s.LicenseValidTill, s.TrialLicenseDueDate, s.TrialLicenseSignature) = old;
                if (values == null)
                    Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
                else
                    using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                    {
                        // Values the test added are dropped first, then the old ones are written
                        // back with their original registry kinds.
                        foreach (var name in key.GetValueNames().Except(values.Keys)) key.DeleteValue(name);
                        foreach (var v in values) key.SetValue(v.Key, v.Value.Item1, v.Value.Item2);
                    }
                File.Delete(file);
            }
        }

        /// <summary>ActivateClient for a holder against url: the status text and the notifications sent meanwhile.</summary>
        static async Task<(string status, List<string> sent)> Activate(SettingsStore s, string url)
        {
            var sent = new List<string>();
            EventHandler<NotificationArrivedEventArgs> handler = (o, e) => sent.Add(e.Text);
            NotificationManager.Instance.NotificationArrived += handler;
            try
            {
                s.UpdateServiceUrl = url;
                await Utility.ActivateClient("Ada Lovelace");
                return (s.LicenseStatusText, sent);
            }
            finally { NotificationManager.Instance.NotificationArrived -= handler; }
        }

        [Fact]
        public Task ActivateClient_IsRefusedByTheLicenceServerStandIn() => WithAddIn(async s =>
        {
            int port = FreePort();
            var host = LicenseServer.Program.Open(port);
            try
            {
                var (status, sent) = await Activate(s, LicenseServer.Program.Address(port));
                // The status comes in English or German, depending on the culture the tests run
                // under.
                Assert.Contains(status, new[] { "The licence service refused this licence.", "Der Lizenzdienst hat diese Lizenz abgelehnt." });
                // A refusal is also sent out as a notification.
                Assert.Contains(status, sent);
            }
            finally { host.Close(); }
        });

        [Fact]
        public Task ActivateClient_SaysWhenNoServiceIsSetOrItCannotBeReached() => WithAddIn(async s =>
        {
            // An empty service URL counts as "not configured", not as unreachable.
            Assert.Equal(Resources.LicenseServiceNotConfigured, (await Activate(s, "")).status);
            // Nothing listens on a fresh free port, so the request cannot connect. That status is
            // shown but not sent as a notification.
            var (status, sent) = await Activate(s, "http://127.0.0.1:" + FreePort() + "/LicenseService");
            Assert.Equal(Resources.LicenseServiceUnreachable, status);
            Assert.DoesNotContain(status, sent);
        });

        [Theory]
        [InlineData("")]
        [InlineData("Ada Lovelace")]
        public Task VersionStatus_RefusesAMadeUpTrialSignatureOrLicenceNumber(string holder) => WithAddIn(s =>
        {
            s.LicenseHolder = holder;
            // Both dates lie 30 days ahead, so an expiry cannot be the reason for a refusal.
            s.LicenseValidTill = s.TrialLicenseDueDate = DateTime.Today.AddDays(30);
            s.TrialLicenseSignature = MadeUp;
            s.ActivateProLicense(MadeUp);   // saves, then checks again as after an activation
            Assert.False(s.IsProVersion);
            // With no holder the licence counts as a trial. With a holder it is judged as a full
            // licence.
            Assert.Equal(holder == "", s.IsTrialLicense);
            Assert.Equal(holder == "" ? Resources.PleaseActivateYourTrialLicense : Resources.YourLicenseIsNotValid, s.LicenseStatusText);
            return Task.CompletedTask;
        });

        [Fact]
        public void SignatureChecks_RefuseMadeUpSignatures()
        {
            DateTime until = DateTime.Today.AddYears(1);
            Assert.False(Utility.VerifyLicenseSignature("Ada Lovelace", "ada@example.test", until, MadeUp));
            // A string shaped like a licence number is refused just as the Base64 signature is.
            Assert.False(Utility.VerifyLicenseSignature("Ada Lovelace", "ada@example.test", until, "ABCD-1234-EFGH"));
            Assert.False(Utility.VerifyTrailLicense(until, MadeUp));
            // A null trial signature gives false rather than an exception.
            Assert.False(Utility.VerifyTrailLicense(until, null));
        }
    }
}
