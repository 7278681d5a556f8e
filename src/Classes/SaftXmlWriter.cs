using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Cyvevia.Utils.Exchange.Classes
{
	/// <summary>
	/// XmlTextWriter for SAF-T files: WriteValue writes one element with its value, and leaves an
	/// optional element out when its value is empty (null or "", 0, or DateTime.MinValue).
	/// </summary>
	public class SaftXmlWriter : XmlTextWriter
	{
		public SaftXmlWriter(string FileName, Encoding Encoding) : base(FileName, Encoding)
		{
		}

		public SaftXmlWriter(Stream Stream, Encoding Encoding) : base(Stream, Encoding)
		{
		}

		public SaftXmlWriter(TextWriter Writer) : base(Writer)
		{
		}

		/// <summary>
		/// Declares the namespace on the element just started; an empty prefix makes it the
		/// default namespace.
		/// </summary>
		public void WriteNamespace(string Prefix, string Namespace)
		{
			if (string.IsNullOrEmpty(Prefix))
				WriteAttributeString("xmlns", Namespace);
			else
				WriteAttributeString("xmlns", Prefix, null, Namespace);
		}

		public void WriteValue(string Name, string Value, bool Required)
		{
			if (Required || !string.IsNullOrEmpty(Value))
				WriteElementString(Name, Value ?? "");
		}

		public void WriteValue(string Name, int Value, bool Required)
		{
			if (Required || Value != 0)
				WriteElementString(Name, Value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Amounts are written with two decimals and a decimal point, for example 1234.50.
		/// </summary>
		public void WriteValue(string Name, double Value, bool Required)
		{
			if (Required || Value != 0)
				WriteElementString(Name, Value.ToString("0.00", CultureInfo.InvariantCulture));
		}

		public void WriteValue(string Name, DateTime Value, bool Required)
		{
			if (Required || Value != DateTime.MinValue)
				WriteElementString(Name, Value.ToXml());
		}
	}
}
