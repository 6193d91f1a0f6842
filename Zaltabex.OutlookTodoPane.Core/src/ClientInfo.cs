using System;

namespace Zaltabex.OutlookTodoPane.Core
{
	/// <summary>
	/// Request data sent to the licensing service; no property is validated or filled in here.
	/// </summary>
	public class ClientInfo
	{
		public string VerifyKey { get; set; }
		public string LicenseHolder { get; set; }
		public string VersionNr { get; set; }
		public string HardwareKey { get; set; }
		public string EmailAdrs { get; set; }
		public DateTime TrialDueDate { get; set; }
		public string RequestType { get; set; }

		public ClientInfo()
		{

		}
	}
}
