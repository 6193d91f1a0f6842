using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Zaltabex.OutlookTodoPane.Core
{
	public  class SecureInfo
	{
		private string CryptoKey { get;  set; }

		public SecureInfo()
		{
		}
		
		public SecureInfo(string cryptoKey):this()
		{
			this.CryptoKey = cryptoKey;
		}

		public void SetCryptoKey(string cryptoKey)
		{
			this.CryptoKey = cryptoKey;
		}

		public string EncryptString(string strValue)
		{
			return CryptoUtil.Encrypt(strValue, this.CryptoKey);
		}

		public string DecryptString(string strValue)
		{
			return CryptoUtil.Decrypt(strValue, this.CryptoKey);
		}

		public string Encrypt()
		{
			return CryptoUtil.Encrypt(SerializeToXML(), this.CryptoKey);
		}

		/// <summary>
		/// Throws on an empty value or key, and throws InvalidOperationException when decryption
		/// returns empty, because Decrypt reports failure only as "".
		/// </summary>
		public static T Decrypt<T>(string strValue, string cryptoKey)
		{
			// test if the value is a non-empty string 
			if (string.IsNullOrEmpty(strValue))
				throw new ArgumentNullException("strValue");

            // test for the crypto key
            if (string.IsNullOrEmpty(cryptoKey))
                throw new ArgumentNullException("cryptoKey");

			var xmlData =CryptoUtil.Decrypt(strValue, cryptoKey);

			if(string.IsNullOrEmpty(xmlData))
				throw new InvalidOperationException("Unable to decrypt value");

			return DeserializeFromXml<T>(xmlData);
		}	

		private string SerializeToXML()
		{
			using (var stream = new StringWriter())
			{
				using (var writer = new XmlTextWriter(stream))
				{
					// Serializes the runtime type, so subclass fields such as CustomerInfo's are
					// included; CryptoKey is private and is not written.
					var serializer = new XmlSerializer(this.GetType());
					serializer.Serialize(writer, this);
					return stream.ToString();
				}
			}
		}

		private static T DeserializeFromXml<T>(string xmlString)
		{
			using (var reader = new StringReader(xmlString))
			{
				using (var textReader = new XmlTextReader(reader))
				{
					// DTDs and external resolution are turned off for the decrypted XML before it
					// is deserialized.
					textReader.DtdProcessing = DtdProcessing.Prohibit;
					textReader.XmlResolver = null;
					var deserializer = new XmlSerializer(typeof (T));
					return (T) deserializer.Deserialize(textReader);

				}
			}
		}


	}
}
