// Stand-in for the Advantage data provider's parameter: a named (:name) or positional (?) value.
using System;
using System.Collections.Generic;

namespace Advantage.Data.Provider
{
	public class AdsParameter
	{
		public AdsParameter(string ParameterName, object Value)
		{
			this.ParameterName = ParameterName;
			this.Value = Value;
		}

		public string ParameterName { get; set; }

		public object Value { get; set; }
	}

	public class AdsParameterCollection : List<AdsParameter>
	{
		/// <summary>
		/// Adds the value of the ? placeholder at Index.
		/// </summary>
		public AdsParameter Add(int Index, object Value)
		{
			AdsParameter p = new AdsParameter(null, Value);
			Insert(Index, p);
			return p;
		}
	}
}
