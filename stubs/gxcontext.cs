// Stands in for the runtime library: the context, its session and its local date format.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Application
{
	public interface IGxContext
	{
		LocalUtil localUtil { get; }
		short Gx_err { get; set; }
		IGxSession GetSession( );
		void SetSubmitInitialConfig( IGxContext context );
		void CloseConnections( );
		void SetDefaultTheme( string theme );
	}

	/// <summary>
	/// A standalone context keeps its own session; the REST service hands in the HTTP caller's.
	/// </summary>
	public class GxContext : IGxContext
	{
		public GxContext( ) : this( new GxWebSession( ) )
		{
		}

		public GxContext( IGxSession session )
		{
			this.session = session;
		}

		public LocalUtil localUtil { get; } = new LocalUtil( );
		public short Gx_err { get; set; }
		public string Theme { get; private set; }

		public IGxSession GetSession( )
		{
			return session;
		}

		/// <summary>
		/// A submitted procedure works in the caller's session and theme.
		/// </summary>
		public void SetSubmitInitialConfig( IGxContext context )
		{
			session = context.GetSession( );
			Theme = ((GxContext)context).Theme;
		}

		/// <summary>
		/// No data store is connected, so there is nothing to close.
		/// </summary>
		public void CloseConnections( )
		{
		}

		public void SetDefaultTheme( string theme )
		{
			Theme = theme;
		}

		private IGxSession session ;
	}
}
namespace GeneXus.Http
{
	public interface IGxSession
	{
		string Get( string key );
		void Set( string key, string value );
	}

	public class GxWebSession : IGxSession
	{
		/// <summary>
		/// A key never set gives "".
		/// </summary>
		public string Get( string key )
		{
			string value;
			return values.TryGetValue( key, out value ) ? value : "";
		}

		public void Set( string key, string value )
		{
			values[key] = value;
		}

		private readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>( );
	}
}
namespace GeneXus.Utils
{
	public class LocalUtil
	{
		/// <summary>
		/// Writes year, month and day with dateSep, then the 24-hour hh:mm with timeSep: the one
		/// form that the procedures ask for.
		/// </summary>
		public string TToC( DateTime dt, int dateLength, int timeLength, int ampm, int dateFormat, string dateSep, string timeSep, string sep )
		{
			return string.Format( CultureInfo.InvariantCulture, "{0:yyyy}{1}{0:MM}{1}{0:dd}{2}{0:HH}{3}{0:mm}", dt, dateSep, sep, timeSep );
		}

		/// <summary>
		/// Reads back the year-first form that TToC writes; text that is no date gives DateTime.MinValue.
		/// </summary>
		public DateTime CToT( string text, int dateFormat )
		{
			DateTime dt;
			return DateTime.TryParse( text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dt ) ? dt : DateTime.MinValue;
		}
	}
}
