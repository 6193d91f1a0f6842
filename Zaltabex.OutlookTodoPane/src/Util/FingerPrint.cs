using System;
using System.Security.Cryptography;
using System.Text;

namespace Zaltabex.OutlookTodoPane.Util
{
    /// <summary>
    /// Facts that tie a licence to its user and machine.
    /// </summary>
    public static class FingerPrint
    {
        /// <summary>
        /// Primary e-mail address of the Outlook profile.
        /// </summary>
        public static string GetEmailAddress()
        {
            return Globals.ThisAddIn.Application.Session.CurrentUser.Address;
        }

        /// <summary>
        /// Hash of the machine's name, OS and processor count; the same from call to call on one machine.
        /// </summary>
        public static string GetHardwareKey()
        {
            string facts = Environment.MachineName + "|" + Environment.OSVersion.VersionString + "|" + Environment.ProcessorCount + "|" + Environment.Is64BitOperatingSystem;
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(facts))).Replace("-", "");
            }
        }
    }
}
