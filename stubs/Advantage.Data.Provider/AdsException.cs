// Stand-in for the Advantage data provider's exception; Number carries the SQLite error code.
using System;

namespace Advantage.Data.Provider
{
	public class AdsException : Exception
	{
		public AdsException(string Message, int Number) : base(Message)
		{
			this.Number = Number;
		}

		public int Number { get; private set; }
	}
}
