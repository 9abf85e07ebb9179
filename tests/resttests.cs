/*
 * Starts the REST host on a free local port and checks the JSON replies over HTTP. The session
 * cookie keeps one client's cache apart from another's, nested rows use the chart wrapper's names,
 * and unusual gxid values give the statuses shown.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using GeneXus.Programs;
using Newtonsoft.Json.Linq;
using Xunit;

public class RestTests
{
	[Fact]
	public void ServesHomeDetailCachedInTheCallerSession( )
	{
		// Port 0 lets the system choose a free port; the listener is stopped so that the host can
		// bind it.
		var listener = new TcpListener( IPAddress.Loopback, 0 );
		listener.Start( );
		string baseUrl = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
		listener.Stop( );
		var host = portalcorredoressdhome_level_detail_host.Start( baseUrl );
		try
		{
			// The cookie container sends back the GxSessionId cookie from the first reply, which
			// ties later calls to the same server session.
			var client = NewClient( );
			var first = Get( client, baseUrl, "1" );
			Assert.Equal( 5, (int)first["SalesCount"] );
			Assert.Equal( 100m, (decimal)first["SalesAmount"] );
			Assert.Equal( ((DateTime)first["LastAccessDateTime"]).AddDays( -120 ), (DateTime)first["LastPasswordChangeDateTime"] );
			Assert.Equal( "[ [\"Welcometext\",\"Caption\",\"Welcome User\"] ]", (string)first["gxTpr_Gxdynprop"] );
			Assert.Equal( new[]{ 6, 4, 2 }, new[]{ first["gxTpr_Exchangerates"].Count( ), first["gxTpr_Accountslist"].Count( ), first["gxTpr_Incomeexpenses"].Count( ) } );
			Assert.Equal( 38m, (decimal)first["gxTpr_Exchangerates"][5]["Serie3"] );
			Assert.Equal( "Saving U$S", (string)first["gxTpr_Accountslist"][1]["Category"] );
			Assert.Equal( 31m, (decimal)first["gxTpr_Incomeexpenses"][1]["Serie1"] );

			var cached = Get( client, baseUrl, "1" );
			Assert.Equal( "[  ]", (string)cached["gxTpr_Gxdynprop"] );
			DateTime access = (DateTime)first["LastAccessDateTime"];
			Assert.Equal( access.Date.AddHours( access.Hour ).AddMinutes( access.Minute ), (DateTime)cached["LastAccessDateTime"] );
			Assert.Equal( 6, cached["gxTpr_Exchangerates"].Count( ) );

			Assert.Contains( "Welcome User", (string)Get( client, baseUrl, "2" )["gxTpr_Gxdynprop"] );
			// A fresh client has no cookie, gets a new session and so sees the caption again.
			Assert.Contains( "Welcome User", (string)Get( NewClient( ), baseUrl, "1" )["gxTpr_Gxdynprop"] );
			// Only the 200 status that Get asserts is checked here.
			Get( client, baseUrl, "0" );
			// This runs after the gxid 0 call on the same client, and "abc" is expected to come
			// back with the empty list of a cached reply.
			Assert.Equal( "[  ]", (string)Get( client, baseUrl, "abc" )["gxTpr_Gxdynprop"] );
			// An eleven-digit gxid is answered with status 500.
			Assert.Equal( HttpStatusCode.InternalServerError, client.GetAsync( baseUrl + "rest/portalcorredoressdhome_level_detail/?gxid=99999999999" ).Result.StatusCode );
		}
		finally
		{
			// Closing in finally frees the port even when an assertion fails.
			host.Close( );
		}
	}

	static HttpClient NewClient( )
	{
		return new HttpClient( new HttpClientHandler{ CookieContainer = new CookieContainer( ) } );
	}

	/// <summary>
	/// Every call through here also asserts status 200 before it parses the body.
	/// </summary>
	static JObject Get( HttpClient client, string baseUrl, string gxid )
	{
		var response = client.GetAsync( baseUrl + "rest/portalcorredoressdhome_level_detail/?gxid=" + gxid ).Result;
		Assert.Equal( HttpStatusCode.OK, response.StatusCode );
		return JObject.Parse( response.Content.ReadAsStringAsync( ).Result );
	}
}
