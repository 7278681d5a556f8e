using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Exceptions
{
	/// <summary>
	/// Feil som modulene melder til vertsprogrammet; meldingen er ferdig oversatt.
	/// </summary>
	[ComVisible(true)]
	public class ExchangeException : Exception
	{
		public ExchangeException(string Message) : base(Message)
		{
		}

		public ExchangeException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}
	}
}
