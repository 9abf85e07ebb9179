// Stands in for the runtime library: the base of the REST services, which binds each call to the
// HTTP caller's session, and the reply formatter that writes results by their [DataMember] names.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Text;
using System.Xml;
using System.Runtime.Serialization.Json;
using GeneXus.Application;
using GeneXus.Http;
using Newtonsoft.Json;
namespace GeneXus.Utils
{
	public class GxRestService
	{
		protected IGxContext context = new GxContext( );
		protected bool RunAsMain = true;

		/// <summary>
		/// Binds the context to the session named by the request's cookie, issuing a new session
		/// and its cookie when the request has none the server knows.
		/// </summary>
		protected bool ProcessHeaders( string name )
		{
			string id = null;
			foreach ( string cookie in (WebOperationContext.Current.IncomingRequest.Headers[HttpRequestHeader.Cookie] ?? "").Split( ';' ) )
			{
				string[] pair = cookie.Trim( ).Split( new char[]{ '=' }, 2 );
				if ( pair.Length == 2 && pair[0] == SessionCookie && Sessions.ContainsKey( pair[1] ) )
				{
					id = pair[1];
				}
			}
			if ( id == null )
			{
				id = Guid.NewGuid( ).ToString( "N" );
				WebOperationContext.Current.OutgoingResponse.Headers[HttpResponseHeader.SetCookie] = SessionCookie + "=" + id + "; Path=/; HttpOnly";
			}
			context = new GxContext( Sessions.GetOrAdd( id, key => new GxWebSession( ) ) );
			return true;
		}

		protected void WebException( Exception e )
		{
			GXUtil.SaveToEventLog( GetType( ).Name, e );
			WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
		}

		protected void Cleanup( )
		{
			context.CloseConnections( );
		}

		private const string SessionCookie = "GxSessionId";
		private static readonly ConcurrentDictionary<string, IGxSession> Sessions = new ConcurrentDictionary<string, IGxSession>( );
	}

	/// <summary>
	/// Writes each reply with Newtonsoft.Json, which honours [DataMember] names and order.
	/// </summary>
	public class GxRestJsonBehavior : WebHttpBehavior
	{
		protected override IDispatchMessageFormatter GetReplyDispatchFormatter( OperationDescription operationDescription, ServiceEndpoint endpoint )
		{
			return new GxJsonReplyFormatter( );
		}

		class GxJsonReplyFormatter : IDispatchMessageFormatter
		{
			public void DeserializeRequest( Message message, object[] parameters )
			{
				throw new NotSupportedException( );
			}

			/// <summary>
			/// Carries the status code and headers set on the outgoing response onto the reply,
			/// which Mono would otherwise drop; nothing here may throw, as Mono ends the process
			/// on an exception while a reply is written.
			/// </summary>
			public Message SerializeReply( MessageVersion messageVersion, object[] parameters, object result )
			{
				OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;
				string json;
				try
				{
					json = JsonConvert.SerializeObject( result );
				}
				catch ( Exception e )
				{
					GXUtil.SaveToEventLog( "GxRestJsonBehavior", e );
					response.StatusCode = HttpStatusCode.InternalServerError;
					json = "null";
				}
				Message reply = Message.CreateMessage( MessageVersion.None, null, JsonReaderWriterFactory.CreateJsonReader( Encoding.UTF8.GetBytes( json ), XmlDictionaryReaderQuotas.Max ) );
				reply.Properties.Add( WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty( WebContentFormat.Json ) );
				HttpResponseMessageProperty http = new HttpResponseMessageProperty( );
				http.StatusCode = response.StatusCode;
				foreach ( string header in response.Headers.AllKeys )
				{
					http.Headers[header] = response.Headers[header];
				}
				http.Headers[HttpResponseHeader.ContentType] = "application/json";
				reply.Properties.Add( HttpResponseMessageProperty.Name, http );
				return reply;
			}
		}
	}
}
