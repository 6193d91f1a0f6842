using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Xunit;
using Zaltabex.OutlookTodoPane.SetupBootstrapper;
using MachineType = Zaltabex.OutlookTodoPane.SetupBootstrapper.Util.MachineType;

namespace Zaltabex.OutlookTodoPane.Tests
{
    using Util = Zaltabex.OutlookTodoPane.SetupBootstrapper.Util;
    /// <summary>
    /// Each test gets its own instance and so its own temporary directory; Dispose puts back the
    /// registry entries and removes that directory.
    /// </summary>
    public class BootstrapperTests : IDisposable
    {
        static readonly string[] OutlookKeys =
        {
            @"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe",
            @"Software\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe"
        };

        /// <summary>
        /// A fresh GUID per instance keeps the copied exe, the packages and the fake images of one
        /// test apart from the others.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zbx-boot-" + Guid.NewGuid().ToString("N"))).FullName;
        readonly Dictionary<string, object> savedKeys = new Dictionary<string, object>();

        public void Dispose()
        {
            foreach (var saved in savedKeys)
            {
                // Whatever the test registered is removed first. Only a default value that existed
                // before is written back, so a key that was absent stays absent.
                Registry.CurrentUser.DeleteSubKeyTree(saved.Key, false);
                if (saved.Value != null)
                    using (var key = Registry.CurrentUser.CreateSubKey(saved.Key)) { key.SetValue("", saved.Value); key.Flush(); }
            }
            Directory.Delete(dir, true);
        }

        /// <summary>A minimal PE image: DOS header whose e_lfanew (0x3c) points at "PE\0\0" and the machine field.</summary>
        string WritePe(string name, ushort machine, byte sig0 = (byte)'P')
        {
            // The image is 0x46 bytes: e_lfanew points at 0x40, the 4-byte "PE\0\0" signature ends
            // at 0x44, and the 2-byte machine field fills 0x44 and 0x45.
            var image = new byte[0x46];
            image[0] = (byte)'M'; image[1] = (byte)'Z'; image[0x3c] = 0x40;
            // Bytes 0x42 and 0x43 stay zero to complete the signature. Any sig0 other than 'P'
            // gives an image with a bad signature.
            image[0x40] = sig0; image[0x41] = (byte)'E';
            // BitConverter writes in host byte order. PE fields are little-endian, so this matches
            // only on little-endian hosts.
            BitConverter.GetBytes(machine).CopyTo(image, 0x44);
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, image);
            return path;
        }

        /// <summary>Registers outlookPath (or nothing, for null) under HKCU's App Paths; Dispose restores the former entries.</summary>
        void RegisterOutlook(string outlookPath)
        {
            // Both the native and the WOW6432Node entries are cleared, so a leftover registration
            // in either view cannot be found instead.
            foreach (var name in OutlookKeys)
            {
                // This is null when the key is missing, which tells Dispose to leave it deleted.
                using (var key = Registry.CurrentUser.OpenSubKey(name))
                    savedKeys[name] = key?.GetValue("");
                Registry.CurrentUser.DeleteSubKeyTree(name, false);
            }
            if (outlookPath != null)
                using (var key = Registry.CurrentUser.CreateSubKey(OutlookKeys[0])) { key.SetValue("", outlookPath); key.Flush(); }
        }

        /// <summary>Runs the bootstrapper exe under Mono from dir, beside both packages, with the msiexec stand-in first on PATH.</summary>
        (int exitCode, string output) RunBootstrapper([CallerFilePath] string testFile = "")
        {
            var exe = Path.Combine(dir, Path.GetFileName(typeof(Util).Assembly.Location));
            File.Copy(typeof(Util).Assembly.Location, exe);
            File.WriteAllText(Path.Combine(dir, "ZaltabexOutlookTodoPane_x64.msi"), "");
            File.WriteAllText(Path.Combine(dir, "ZaltabexOutlookTodoPane_x86.msi"), "");
            // CallerFilePath gives the path of the test source at compile time. The stubs folder
            // is therefore resolved two levels up from the test project and must exist there at
            // run time.
            var stubDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(testFile), "..", "..", "stubs", "msiexec"));
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // Prepending puts this msiexec ahead of any other on PATH.
            start.EnvironmentVariables["PATH"] = stubDir + Path.PathSeparator + start.EnvironmentVariables["PATH"];
            using (var process = Process.Start(start))
            {
                // Standard output and error are joined, so the assertions match text from either
                // stream.
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        [Fact]
        public void PeReaderReadsMachineFieldAndRejectsBadFiles()
        {
            var x64 = WritePe("x64.exe", 0x8664);
            var x86 = WritePe("x86.exe", 0x14c);
            var noSignature = WritePe("nosig.exe", 0x8664, (byte)'X');
            // These four bytes end before the e_lfanew offset; reading them must give UNKNOWN and
            // null rather than throw.
            var tooShort = Path.Combine(dir, "short.exe");
            File.WriteAllBytes(tooShort, new byte[] { (byte)'M', (byte)'Z', 0, 0 });

            Assert.Equal(MachineType.IMAGE_FILE_MACHINE_AMD64, Util.GetDllMachineType(x64));
            Assert.True(Util.UnmanagedDllIs64Bit(x64));
            Assert.Equal(MachineType.IMAGE_FILE_MACHINE_I386, Util.GetDllMachineType(x86));
            Assert.False(Util.UnmanagedDllIs64Bit(x86));
            Assert.Equal(MachineType.IMAGE_FILE_MACHINE_UNKNOWN, Util.GetDllMachineType(noSignature));
            Assert.Null(Util.UnmanagedDllIs64Bit(noSignature));
            Assert.Equal(MachineType.IMAGE_FILE_MACHINE_UNKNOWN, Util.GetDllMachineType(tooShort));
            Assert.Null(Util.UnmanagedDllIs64Bit(tooShort));
        }

        [Fact]
        public void RegistryLookupPrefersUserHive()
        {
            var name = @"Software\Zaltabex.OutlookTodoPane.Tests." + Guid.NewGuid().ToString("N");
            try
            {
                // The machine value is set first to show the fallback to HKLM. Adding the user
                // value must then override it.
                using (var machine = Registry.LocalMachine.CreateSubKey(name)) machine.SetValue("", "machine");
                Assert.Equal("machine", Util.GetRegistryKeyValue(name));
                using (var user = Registry.CurrentUser.CreateSubKey(name)) user.SetValue("", "user");
                Assert.Equal("user", Util.GetRegistryKeyValue(name));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(name, false);
                Registry.LocalMachine.DeleteSubKeyTree(name, false);
            }
        }

        [Fact]
        public void MainInstallsX64PackageForX64Outlook()
        {
            RegisterOutlook(WritePe("outlook.exe", 0x8664));
            var (exitCode, output) = RunBootstrapper();
            Assert.Equal(0, exitCode);
            Assert.Contains("msiexec: installing ZaltabexOutlookTodoPane_x64.msi", output);
        }

        [Fact]
        public void MainSaysOutlookIsNotInstalledWithoutRegistration()
        {
            RegisterOutlook(null);
            var (exitCode, output) = RunBootstrapper();
            Assert.NotEqual(0, exitCode);
            Assert.Contains("Outlook is not installed.", output);
            // No msiexec text at all means the installer was never started.
            Assert.DoesNotContain("msiexec", output);
        }
    }
}
