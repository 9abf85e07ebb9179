// Stands in for the runtime library: the procedure base, data store loading, utilities and the
// namespaces that the procedures import without calling into them.
using System;
using System.Globalization;
using System.Threading;
using GeneXus.Application;
namespace GeneXus.Procedure
{
	public class GXProcedure
	{
		public bool IsMain;
		protected IGxContext context;

		public virtual void initialize( )
		{
		}

		public virtual void cleanup( )
		{
		}

		/// <summary>
		/// The stand-in holds no application resources, so nothing is left to release.
		/// </summary>
		protected void exitApplication( )
		{
		}

		/// <summary>
		/// The pool thread runs the callback with the caller's culture.
		/// </summary>
		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
			return delegate( object state )
			{
				Thread.CurrentThread.CurrentCulture = culture;
				Thread.CurrentThread.CurrentUICulture = uiCulture;
				callback( state );
			};
		}
	}
}
namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		/// <summary>
		/// The procedures read no database, so there is no data store to load.
		/// </summary>
		public static void LoadDataStores( IGxContext context )
		{
		}
	}
}
namespace GeneXus.Utils
{
	public static class GXUtil
	{
		/// <summary>
		/// The event log of this stand-in is standard error.
		/// </summary>
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e );
		}
	}
}
namespace GeneXus.Cache { }
namespace GeneXus.Data.Buffers { }
namespace GeneXus.Data.NTier.GXExceptions { }
namespace GeneXus.Messaging.Common { }
namespace GeneXus.Reorg { }
namespace GeneXus.Security { }
namespace GeneXus.Storage { }
namespace GeneXus.Web.Security { }
