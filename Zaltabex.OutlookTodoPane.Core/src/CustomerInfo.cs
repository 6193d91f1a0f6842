namespace Zaltabex.OutlookTodoPane.Core
{
	/// <summary>
	/// Customer record that can be serialized to XML and encrypted through SecureInfo.
	/// </summary>
	public    class CustomerInfo : SecureInfo
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string LicenseHolder { get; set; }
		public string LicenseKey { get; set; }
		public int LicenseCount { get; set; }

		public CustomerInfo()
		{
		}
		
		/// <summary>
		/// The key is stored for the later Encrypt and DecryptString calls.
		/// </summary>
		public CustomerInfo(string cryptoKey) : base(cryptoKey)
		{

		}
	}
}
