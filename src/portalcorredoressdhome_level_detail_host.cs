using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	/// <summary>
	/// Serves portalcorredoressdhome_level_detail_services at the base URL given as the first
	/// argument, by default http://localhost:8080/.
	/// </summary>
	public class portalcorredoressdhome_level_detail_host
	{
		public static void Main( string[] args )
		{
			string baseUrl = (args.Length > 0) ? args[0] : "http://localhost:8080/";
			Start( baseUrl );
			Console.WriteLine( "Listening on " + baseUrl + "rest/portalcorredoressdhome_level_detail/?gxid=N" );
			Thread.Sleep( Timeout.Infinite );
		}

		/// <summary>
		/// PerCall gives each call its own service instance, and so its own context and session.
		/// </summary>
		public static WebServiceHost Start( string baseUrl )
		{
			WebServiceHost host = new WebServiceHost( typeof(portalcorredoressdhome_level_detail_services), new Uri( baseUrl + "rest/portalcorredoressdhome_level_detail" ) );
			host.Description.Behaviors.Find<ServiceBehaviorAttribute>( ).InstanceContextMode = InstanceContextMode.PerCall;
			host.AddServiceEndpoint( typeof(portalcorredoressdhome_level_detail_services), new WebHttpBinding( ), "" ).Behaviors.Add( new GxRestJsonBehavior( ) );
			host.Open( );
			return host;
		}
	}
}
