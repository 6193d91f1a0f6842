using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using Zaltabex.OutlookTodoPane.Core;

namespace Zaltabex.OutlookTodoPane.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A 1024-bit key gives 128-byte blocks. The key is not persisted, so no container is left
        /// behind. The XML includes the private part, which Decrypt needs.
        /// </summary>
        static string NewKey()
        {
            using (var rsa = new RSACryptoServiceProvider(1024)) { rsa.PersistKeyInCsp = false; return rsa.ToXmlString(true); }
        }

        static readonly string Key = NewKey();

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the logger or tracer still holds it open
        /// for writing.
        /// </summary>
        static string ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Theory]
        [InlineData(20)]   // 40 bytes: one block
        [InlineData(117)]  // 234 bytes: two full blocks
        [InlineData(150)]  // 300 bytes: two blocks and a 66-byte tail
        public void CryptoUtilRoundTripsAnyLength(int chars)
        {
            var plain = new string('x', chars - 3) + "äö€";
            var encrypted = CryptoUtil.Encrypt(plain, Key);
            // Each char takes 2 bytes, and each 128-byte block carries at most 117 bytes. For
            // example, 150 chars give 300 bytes, (300+116)/117 = 3 blocks, and 384 bytes.
            Assert.Equal(128 * ((chars * 2 + 116) / 117), Convert.FromBase64String(encrypted).Length);
            Assert.Equal(plain, CryptoUtil.Decrypt(encrypted, Key));
        }

        [Fact]
        public void CryptoUtilDecryptWithWrongKeyGivesEmpty()
        {
            // Mono's RSA (PKCS#1 v1.5) accepts about a third of single blocks decrypted with another key and
            // returns noise; a value of five full blocks is refused (0 of 3000 tries passed).
            Assert.Equal("", CryptoUtil.Decrypt(CryptoUtil.Encrypt(new string('s', 300), Key), NewKey()));
        }

        [Fact]
        public void CustomerInfoEncryptsAndSecureInfoDecryptsIt()
        {
            var encrypted = new CustomerInfo(Key) { FirstName = "Ada", LastName = "Lovelace", LicenseHolder = "Analytical Ltd", LicenseKey = "K-1", LicenseCount = 3 }.Encrypt();
            var back = SecureInfo.Decrypt<CustomerInfo>(encrypted, Key);
            Assert.Equal(new[] { "Ada", "Lovelace", "Analytical Ltd", "K-1" }, new[] { back.FirstName, back.LastName, back.LicenseHolder, back.LicenseKey });
            Assert.Equal(3, back.LicenseCount);
        }

        [Fact]
        public void SecureInfoDecryptThrowsOnEmptyOrUndecryptableValue()
        {
            Assert.Throws<ArgumentNullException>(() => SecureInfo.Decrypt<CustomerInfo>("", Key));
            // Unlike CryptoUtil, which returns "", SecureInfo throws when the value was made with
            // another key.
            Assert.Throws<InvalidOperationException>(() => SecureInfo.Decrypt<CustomerInfo>(new CustomerInfo(NewKey()).Encrypt(), Key));
        }

        [Fact]
        public void NameValueCollectionRoundTripsThroughXmlAndListsValues()
        {
            // The markup characters check that values are escaped in the XML and restored.
            var values = new NameValueCollection { { "holder", "Ada <Lovelace> & Co" }, { "count", "3" } };
            var back = new NameValueCollection().FromXmlString(values.ToXmlString());
            Assert.Equal(2, back.Count);
            Assert.Equal("Ada <Lovelace> & Co", back["holder"]);
            Assert.Equal("3", back["count"]);
            Assert.Equal("holder: Ada <Lovelace> & Co" + Environment.NewLine + "count: 3" + Environment.NewLine, values.ToValueList());
        }

        [Fact]
        public void ExceptionLoggerWritesToTempLogAndDeletesItPast5MiB()
        {
            var path = ExceptionLogger.GetFLogFilePath();
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Zaltabex.OutlookTodoPane.txt"), path);
            // 5242881 bytes is 5 MiB plus one. A log under 100000 chars afterwards shows the
            // oversized file was deleted before writing.
            File.WriteAllBytes(path, new byte[5242881]);
            ExceptionLogger.Log(new InvalidOperationException("outer failure", new ArgumentException("inner failure")));
            var text = ReadShared(path);
            Assert.True(text.Length < 100000);
            Assert.Contains("Message: outer failure", text);
            Assert.Contains("Inner Exceptions:" + Environment.NewLine + "System.ArgumentException", text);
        }

        [Fact]
        public void DebugTracerWritesTraceFileOnlyWhenEnabled()
        {
            // Unique markers keep text from earlier runs in the shared trace file from satisfying
            // the checks.
            var on = Guid.NewGuid().ToString("N");
            var off = Guid.NewGuid().ToString("N");
            DebugTracer.EnableTrace();
            // Tracing is static state, so it is turned off even if Trace throws.
            try { DebugTracer.Trace(on); }
            finally { DebugTracer.DisableTrace(); }
            DebugTracer.Trace(off);
            var text = ReadShared(DebugTracer.GetLogFilePath());
            Assert.Contains(on, text);
            Assert.DoesNotContain(off, text);
        }

        [Fact]
        public void ClientResultInfoToStringPrintsMessageTexts()
        {
            var text = new ClientResultInfo
            {
                ReleaseUrl = new ClientMessage { en = "https://example.invalid/release", de = "https://example.invalid/de" },
                LicenseMessage = new ClientMessage { en = "refused", de = "abgelehnt" },
                SubscriptionEnd = new DateTime(2024, 12, 31)
            }.ToString();
            // Only the en texts are expected in the output.
            Assert.Contains("ReleaseUrl : https://example.invalid/release" + Environment.NewLine, text);
            Assert.Contains("LicenseMessage: refused" + Environment.NewLine, text);
            Assert.Contains("SubscriptionEnd: 31.12.2024", text);
        }
    }
}
