// Stands in for the runtime library: the string, number and date functions that the procedures call.
using System;
using System.Globalization;
using GeneXus.Application;
using Newtonsoft.Json;
namespace GeneXus.Utils
{
	public static class StringUtil
	{
		/// <summary>
		/// The number with the given decimals, right-aligned to length: 42 with length 8 gives "      42".
		/// </summary>
		public static string Str( decimal value, int length, int decimals )
		{
			return value.ToString( "F" + decimals, CultureInfo.InvariantCulture ).PadLeft( length );
		}

		public static int StrCmp( string s1, string s2 )
		{
			return string.CompareOrdinal( s1, s2 );
		}

		/// <summary>
		/// The text escaped for use inside a JSON string, without the quotes.
		/// </summary>
		public static string JSONEncode( string text )
		{
			string quoted = JsonConvert.ToString( text );
			return quoted.Substring( 1, quoted.Length - 2 );
		}
	}

	public static class NumberUtil
	{
		/// <summary>
		/// Text that is empty or not a number gives 0.
		/// </summary>
		public static decimal Val( string text, string decimalPoint )
		{
			decimal value;
			return decimal.TryParse( (text ?? "").Trim( ).Replace( decimalPoint, "." ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : 0;
		}
	}

	public static class DateTimeUtil
	{
		public static DateTime Now( IGxContext context )
		{
			return DateTime.Now;
		}

		public static DateTime Today( IGxContext context )
		{
			return DateTime.Today;
		}

		public static DateTime TAdd( DateTime dt, int seconds )
		{
			return dt.AddSeconds( seconds );
		}

		public static DateTime DAdd( DateTime dt, int days )
		{
			return dt.AddDays( days );
		}
	}
}
