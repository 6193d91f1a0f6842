using System;
using System.Text;

namespace Zaltabex.OutlookTodoPane.Core
{
	public class ClientResultInfo
	{
		public string ReleaseVersion { get; set; }
		public DateTime? ReleaseDate { get; set; }
		public ClientMessage ReleaseMessage { get; set; }
		public ClientMessage ReleaseUrl { get; set; }
		public string LicenseKey { get; set; }
		public DateTime? SubscriptionEnd { get; set; }
		public DateTime? LicenseValidTill { get; set; }
		public bool ClientEnabled { get; set; }
		public bool HasErrors { get; set; }
		public ClientMessage LicenseMessage { get; set; }
		public string VerifyKey { get; set; }

		/// <summary>
		/// A fresh result counts as failed until a caller clears HasErrors, so an unfilled result
		/// never reads as success.
		/// </summary>
		public ClientResultInfo()
		{
			this.HasErrors = true;
		}

		public override string ToString()
		{
			var builder = new StringBuilder();
			
			builder.AppendFormat("LicenseKey: {0}", this.LicenseKey);
			builder.AppendLine();
			
			builder.AppendFormat("ReleaseVersion: {0}", this.ReleaseVersion);
			builder.AppendLine();
			
			builder.AppendFormat("ReleaseDate: {0}", this.ReleaseDate);
			builder.AppendLine();

			// Only the English text of a message is printed; a null message prints as empty.
			builder.AppendFormat("ReleaseMessage: {0}", this.ReleaseMessage == null ? "" : this.ReleaseMessage.en);
			builder.AppendLine();

			builder.AppendFormat("ReleaseUrl : {0}", this.ReleaseUrl == null ? "" : this.ReleaseUrl.en);
			builder.AppendLine();

			builder.AppendFormat("LicenseMessage: {0}", this.LicenseMessage == null ? "" : this.LicenseMessage.en);
			builder.AppendLine();


			builder.AppendFormat("ClientEnabled: {0}", this.ClientEnabled);
			builder.AppendLine();
			
			// Dates are printed day first, for example 31.12.2024; a missing date prints as empty.
			builder.AppendFormat("SubscriptionEnd: {0}", !this.SubscriptionEnd.HasValue ? "" : this.SubscriptionEnd.Value.ToString("dd.MM.yyyy"));
			builder.AppendLine();
			
			builder.AppendFormat("LicenseValidTill: {0}", !this.LicenseValidTill.HasValue ? "" : this.LicenseValidTill.Value.ToString("dd.MM.yyyy"));
			builder.AppendLine();
			
			builder.AppendFormat("HasErrors: {0}", this.HasErrors);
			
			return builder.ToString();
		}

	}

	public class ClientMessage
	{
		public string en { get; set; }
		public string de { get; set; }
	}


}
