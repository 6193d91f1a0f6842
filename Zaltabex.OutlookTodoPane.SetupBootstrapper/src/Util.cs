/*
 * Finds where Outlook is installed from the App Paths registry entry, and reads the Machine field
 * of a DLL's PE header to tell whether it is built for 32 or 64 bit. GetOutlookInstallPath tries
 * the native key path first, then the WOW6432Node path. Each lookup goes through
 * GetRegistryKeyValue, which checks the current user hive before local machine.
 * UnmanagedDllIs64Bit maps the value from GetDllMachineType to true, false or null. Errors are
 * swallowed, so a failed file read yields UNKNOWN and a failed registry read yields an empty
 * string.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Zaltabex.OutlookTodoPane.SetupBootstrapper
{
    class Util
    {
        /// <summary>
        /// Values follow the PE/COFF Machine field, which is read as a 16-bit unsigned word.
        /// </summary>
        internal enum MachineType : ushort
        {
            IMAGE_FILE_MACHINE_UNKNOWN = 0x0,
            IMAGE_FILE_MACHINE_AM33 = 0x1d3,
            IMAGE_FILE_MACHINE_AMD64 = 0x8664,
            IMAGE_FILE_MACHINE_ARM = 0x1c0,
            IMAGE_FILE_MACHINE_EBC = 0xebc,
            IMAGE_FILE_MACHINE_I386 = 0x14c,
            IMAGE_FILE_MACHINE_IA64 = 0x200,
            IMAGE_FILE_MACHINE_M32R = 0x9041,
            IMAGE_FILE_MACHINE_MIPS16 = 0x266,
            IMAGE_FILE_MACHINE_MIPSFPU = 0x366,
            IMAGE_FILE_MACHINE_MIPSFPU16 = 0x466,
            IMAGE_FILE_MACHINE_POWERPC = 0x1f0,
            IMAGE_FILE_MACHINE_POWERPCFP = 0x1f1,
            IMAGE_FILE_MACHINE_R4000 = 0x166,
            IMAGE_FILE_MACHINE_SH3 = 0x1a2,
            IMAGE_FILE_MACHINE_SH3DSP = 0x1a3,
            IMAGE_FILE_MACHINE_SH4 = 0x1a6,
            IMAGE_FILE_MACHINE_SH5 = 0x1a8,
            IMAGE_FILE_MACHINE_THUMB = 0x1c2,
            IMAGE_FILE_MACHINE_WCEMIPSV2 = 0x169
        }

        /// <summary>
        /// Returns UNKNOWN whenever the file can't be opened, is too short, or lacks the PE
        /// signature, because every exception is caught.
        /// </summary>
        internal static MachineType GetDllMachineType(string dllPath)
        {
            var machineType = MachineType.IMAGE_FILE_MACHINE_UNKNOWN;
            try
            {
                //https://www.microsoft.com/en-us/download/details.aspx?id=19509 - X86 & X64 PE Header Structure
                //http://stackoverflow.com/questions/1001404/check-if-unmanaged-dll-is-32-bit-or-64-bit
                using (var fileStream = new FileStream(dllPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (var binaryReader = new System.IO.BinaryReader(fileStream))
                    {
                        // Offset 0x3c of the DOS header holds the 32-bit file offset of the PE
                        // signature.
                        fileStream.Seek(0x3c, System.IO.SeekOrigin.Begin);
                        Int32 peOffset = binaryReader.ReadInt32();
                        fileStream.Seek(peOffset, System.IO.SeekOrigin.Begin);

                        UInt32 peHead = binaryReader.ReadUInt32();
                        if (peHead != 0x00004550) // "PE\0\0", little-endian
                            throw new Exception("Can't find PE header");
                        // The Machine field comes straight after the four-byte signature, so no
                        // further seek is needed.
                        machineType = (MachineType)binaryReader.ReadUInt16();
                        binaryReader.Close();
                    }
                    fileStream.Close();
                }
            }
            catch
            { }
            return machineType;
        }

        /// <summary>
        /// Null covers every type other than I386, AMD64 and IA64, including UNKNOWN from an
        /// unreadable file; ARM, for example, gives null.
        /// </summary>
        internal static bool? UnmanagedDllIs64Bit(string dllPath)
        {
            var machineType = Util.GetDllMachineType(dllPath);

            switch (machineType)
            {
                case MachineType.IMAGE_FILE_MACHINE_AMD64:
                case MachineType.IMAGE_FILE_MACHINE_IA64:
                    return true;
                case MachineType.IMAGE_FILE_MACHINE_I386:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the key's default (unnamed) value. HKLM is tried only when the key is absent under
        /// HKCU, not when the key exists there without a default value.
        /// </summary>
        internal static string GetRegistryKeyValue(string searchpath)
        {
            string regvalue = string.Empty;
            try
            {
                RegistryKey rkBase = Registry.CurrentUser;
                RegistryKey rk = rkBase.OpenSubKey(searchpath, false);
                if (rk == null)
                {
                    rkBase = Registry.LocalMachine;
                    rk = rkBase.OpenSubKey(searchpath, false);
                }
                if (rk != null)
                {
                    object value = rk.GetValue(string.Empty);
                    if (value != null)
                        regvalue = value.ToString();
                    rk.Close();
                }
            }
            catch
            { }
            return regvalue;
        }

        /// <summary>
        /// Returns an empty string when neither key path has a default value.
        /// </summary>
        internal static string GetOutlookInstallPath()
        {
            string strOut = string.Empty;
            //First try 64 bit registry path, office 365 comes 64 bit, only if outlook 64 bit is installed for legacy addins.
            strOut = Util.GetRegistryKeyValue(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe");
            if (string.IsNullOrEmpty(strOut))
                strOut = Util.GetRegistryKeyValue(@"Software\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe");
            return strOut;
        }
    }
}
