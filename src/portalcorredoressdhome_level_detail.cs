/*
 * Builds the data for a home screen detail level and exposes it both as a procedure and as a JSON
 * GET service. The procedure keeps per-gxid state in the web session. On the first call for a gxid
 * it gathers three chart collections from sample data providers, fixes the sales figures and two
 * timestamps, and saves each value in the session. Later calls with that gxid read the saved
 * values back. Either way the values are copied into one result object. The service parses gxid
 * from the query string, runs the procedure on the request context and wraps the result in a REST
 * type whose properties forward to it.
 */
using GeneXus;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GeneXus.Programs;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.Buffers;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.GXExceptions;
using GeneXus.Messaging;
using GeneXus.Messaging.Common;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Security;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System.ServiceModel.Activation;
namespace GeneXus.Programs
{
	/// <summary>
	/// execute must call initialize before executePrivate, because initialize obtains the session
	/// and creates the empty collections that the restore branch fills.
	/// </summary>
	public class portalcorredoressdhome_level_detail : GXProcedure
	{
		/// <summary>
		/// Standalone use creates its own context and loads the data stores; IsMain true lets
		/// cleanup close that context's connections.
		/// </summary>
		public portalcorredoressdhome_level_detail( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
		}

		/// <summary>
		/// Nested use shares the caller's context; IsMain false keeps cleanup from closing the
		/// caller's connections.
		/// </summary>
		public portalcorredoressdhome_level_detail( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Stores gxid, creates a fresh result object, resets all working state, runs, then hands
		/// that same result object out.
		/// </summary>
		public void execute( int aP0_gxid ,
							 out SdtPortalCorredoresSDHome_Level_DetailSdt aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt )
		{
			this.AV19gxid = aP0_gxid;
			this.AV24GXM2PortalCorredoresSDHome_Level_DetailSdt = new SdtPortalCorredoresSDHome_Level_DetailSdt(context) ;
			initialize();
			executePrivate();
			aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt=this.AV24GXM2PortalCorredoresSDHome_Level_DetailSdt;
		}

		/// <summary>
		/// Passes the private field as the out target; the object returned is the one execute
		/// produced.
		/// </summary>
		public SdtPortalCorredoresSDHome_Level_DetailSdt executeUdp( int aP0_gxid )
		{
			execute(aP0_gxid, out aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt);
			return AV24GXM2PortalCorredoresSDHome_Level_DetailSdt;
		}

		/// <summary>
		/// Runs a new instance, with its own context copied from this one's submit config, on a
		/// thread pool thread. The out value comes from this instance's result field, not from the
		/// queued instance.
		/// </summary>
		public void executeSubmit( int aP0_gxid ,
								   out SdtPortalCorredoresSDHome_Level_DetailSdt aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt )
		{
			portalcorredoressdhome_level_detail objportalcorredoressdhome_level_detail;
			objportalcorredoressdhome_level_detail = new portalcorredoressdhome_level_detail();
			objportalcorredoressdhome_level_detail.AV19gxid = aP0_gxid;
			objportalcorredoressdhome_level_detail.AV24GXM2PortalCorredoresSDHome_Level_DetailSdt = new SdtPortalCorredoresSDHome_Level_DetailSdt(context) ;
			objportalcorredoressdhome_level_detail.context.SetSubmitInitialConfig(context);
			objportalcorredoressdhome_level_detail.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objportalcorredoressdhome_level_detail);
			aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt=this.AV24GXM2PortalCorredoresSDHome_Level_DetailSdt;
		}

		/// <summary>
		/// Logs any failure of the background run to the event log, then rethrows it on the pool
		/// thread.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((portalcorredoressdhome_level_detail)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// Session key prefix for this gxid, formatted by StringUtil.Str with length 8 and no
			// decimals, so each gxid gets its own marker and its own set of gxvar_ entries.
			Gxids = "gxid_" + StringUtil.Str( AV19gxid, 8, 0);
			// An empty marker means nothing is stored for this gxid yet, so the values are built
			// here. The marker is written only at the end of this branch, after every value is
			// saved.
			if ( StringUtil.StrCmp(Gxwebsession.Get(Gxids), "") == 0 )
			{
				AV9ExchangeRates = new GeneXus.Programs.sdplusbaseobjects.sdpsampleexratedp(context).executeUdp( ) ;
				AV16AccountsList = new GeneXus.Programs.sdplusbaseobjects.sdpsampleaccountchartdp(context).executeUdp( ) ;
				AV17IncomeExpenses = new GeneXus.Programs.sdplusbaseobjects.sdpsampleincomedp(context).executeUdp( ) ;
				AV6SalesAmount = 100;
				AV7SalesCount = 5;
				Gxdynprop1 = "Welcome User";
				// Appends one JSON triple to the dynamic-property list, adding a comma only when
				// the list is already non-empty. From the empty start that initialize leaves, the
				// list becomes ["Welcometext","Caption","Welcome User"].
				Gxdynprop = Gxdynprop + ((StringUtil.StrCmp(Gxdynprop, "")==0) ? "" : ", ") + "[\"" + "Welcometext" + "\",\"" + "Caption" + "\",\"" + StringUtil.JSONEncode( Gxdynprop1) + "\"]";
				AV12LastAccessDateTime = DateTimeUtil.Now( context);
				// TAdd works in seconds: 172800 puts last access two days before now. The next
				// line puts the password change 10368000 seconds (120 days) before that, which is
				// 122 days before now.
				AV12LastAccessDateTime = DateTimeUtil.TAdd( AV12LastAccessDateTime, -172800);
				AV13LastPasswordChangeDateTime = DateTimeUtil.TAdd( AV12LastAccessDateTime, -10368000);
				// Timestamps and numbers are stored as text, and the else branch parses them back
				// with CToT and NumberUtil.Val, so the write and read formats must stay in step.
				Gxwebsession.Set(Gxids+"gxvar_Lastaccessdatetime", context.localUtil.TToC( AV12LastAccessDateTime, 8, 5, 0, 3, "/", ":", " "));
				Gxwebsession.Set(Gxids+"gxvar_Lastpasswordchangedatetime", context.localUtil.TToC( AV13LastPasswordChangeDateTime, 8, 5, 0, 3, "/", ":", " "));
				Gxwebsession.Set(Gxids+"gxvar_Salescount", StringUtil.Str( AV7SalesCount, 4, 0));
				// Str with length 10 and 2 decimals turns 100 into text ending in 100.00, which
				// Val with '.' as the separator reads back as 100.
				Gxwebsession.Set(Gxids+"gxvar_Salesamount", StringUtil.Str( AV6SalesAmount, 10, 2));
				// Collections are saved as JSON and later restored with FromJSonString into the
				// empty collections that initialize created.
				Gxwebsession.Set(Gxids+"gxvar_Exchangerates", AV9ExchangeRates.ToJSonString(false));
				Gxwebsession.Set(Gxids+"gxvar_Accountslist", AV16AccountsList.ToJSonString(false));
				Gxwebsession.Set(Gxids+"gxvar_Incomeexpenses", AV17IncomeExpenses.ToJSonString(false));
				// Written last, so a failure part-way through leaves the marker empty and the next
				// call rebuilds everything.
				Gxwebsession.Set(Gxids, "true");
			}
			else
			{
				// Gxdynprop is not filled on this path, so on these calls the result's Gxdynprop
				// is "[  ]". Only the first call per gxid carries the welcome caption.
				AV9ExchangeRates.FromJSonString(Gxwebsession.Get(Gxids+"gxvar_Exchangerates"), null);
				AV16AccountsList.FromJSonString(Gxwebsession.Get(Gxids+"gxvar_Accountslist"), null);
				AV17IncomeExpenses.FromJSonString(Gxwebsession.Get(Gxids+"gxvar_Incomeexpenses"), null);
				AV6SalesAmount = NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Salesamount"), ".");
				// Val yields a decimal that is cast to short; the value written on the first call
				// is 5.
				AV7SalesCount = (short)(NumberUtil.Val( Gxwebsession.Get(Gxids+"gxvar_Salescount"), "."));
				AV12LastAccessDateTime = context.localUtil.CToT( Gxwebsession.Get(Gxids+"gxvar_Lastaccessdatetime"), 2);
				AV13LastPasswordChangeDateTime = context.localUtil.CToT( Gxwebsession.Get(Gxids+"gxvar_Lastpasswordchangedatetime"), 2);
			}
			// Both branches end here with the same locals, so the result has the same shape
			// whichever path ran.
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Lastaccessdatetime = AV12LastAccessDateTime;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Lastpasswordchangedatetime = AV13LastPasswordChangeDateTime;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Salescount = AV7SalesCount;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Salesamount = AV6SalesAmount;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Exchangerates = AV9ExchangeRates;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Accountslist = AV16AccountsList;
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Incomeexpenses = AV17IncomeExpenses;
			// Wraps the list in brackets. On the first call the result is [
			// ["Welcometext","Caption","Welcome User"] ].
			AV24GXM2PortalCorredoresSDHome_Level_DetailSdt.gxTpr_Gxdynprop = "[ " + Gxdynprop + " ]";
			// Clears the accumulator once its contents are in the result, so the text never
			// carries over to a later run.
			Gxdynprop = "";
			// cleanup runs inside executePrivate, so callers of execute get a procedure that has
			// already cleaned up; the REST service still calls cleanup once more afterwards.
			cleanup();
		}

		/// <summary>
		/// Connections are closed only when this instance owns its context (IsMain);
		/// exitApplication runs in both cases.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets every working value before each run and takes the session from the current
		/// context.
		/// </summary>
		public override void initialize( )
		{
			Gxids = "";
			Gxwebsession = context.GetSession();
			AV9ExchangeRates = new GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "");
			AV16AccountsList = new GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "");
			AV17IncomeExpenses = new GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "");
			Gxdynprop1 = "";
			Gxdynprop = "";
			AV12LastAccessDateTime = DateTime.MinValue;
			AV13LastPasswordChangeDateTime = DateTime.MinValue;
			context.Gx_err = 0;
		}

		private short AV7SalesCount ;
		private int AV19gxid ;
		private decimal AV6SalesAmount ;
		private string Gxids ;
		private string Gxdynprop1 ;
		private DateTime AV12LastAccessDateTime ;
		private DateTime AV13LastPasswordChangeDateTime ;
		private string Gxdynprop ;
		/// <summary>
		/// Session reached through the context; it holds the gxid_ marker and its gxvar_ entries
		/// across calls.
		/// </summary>
		private GeneXus.Http.IGxSession Gxwebsession ;
		private GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample> AV9ExchangeRates ;
		private GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample> AV16AccountsList ;
		private GXBaseCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample> AV17IncomeExpenses ;
		/// <summary>
		/// Serves only as the out target for executeUdp; the result itself lives in AV24.
		/// </summary>
		private SdtPortalCorredoresSDHome_Level_DetailSdt aP1_GXM2PortalCorredoresSDHome_Level_DetailSdt ;
		private SdtPortalCorredoresSDHome_Level_DetailSdt AV24GXM2PortalCorredoresSDHome_Level_DetailSdt ;
	}

	/// <summary>
	/// With ConcurrencyMode.Multiple, requests may run in parallel, and each request builds its own
	/// procedure instance.
	/// </summary>
	[ServiceContract(Namespace = "GeneXus.Programs.portalcorredoressdhome_level_detail_services")]
	[ServiceBehavior(IncludeExceptionDetailInFaults = false, ConcurrencyMode=ConcurrencyMode.Multiple)]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class portalcorredoressdhome_level_detail_services : GxRestService
	{
		/// <summary>
		/// Answers GET /?gxid=N with the detail object as bare JSON.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "GET" ,
			BodyStyle = WebMessageBodyStyle.Bare ,ResponseFormat = WebMessageFormat.Json ,UriTemplate = "/?gxid={gxid}")]

		public SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface execute( string gxid )
		{
			SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface objsdt = new SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface();
			try
			{
				// Returns null without running the procedure when header processing rejects the
				// request.
				if (!ProcessHeaders("portalcorredoressdhome_level_detail"))
				{
					return null;
				}
				portalcorredoressdhome_level_detail obj;
				obj = new portalcorredoressdhome_level_detail(context);
				// Replaces the constructor's false with the service's setting, which decides
				// whether cleanup closes the shared context's connections.
				obj.IsMain = RunAsMain;
				int AV19gxid;
				// gxid arrives as text. Val with '.' gives a decimal and the int cast truncates
				// it, so "42" gives 42 and "4.7" gives 4.
				AV19gxid = (int)(NumberUtil.Val( gxid, "."));
				// The out parameter replaces this initial value, so the wrapper built below holds
				// the procedure's own result.
				SdtPortalCorredoresSDHome_Level_DetailSdt GXM2PortalCorredoresSDHome_Level_DetailSdt = objsdt.sdt;
				obj.execute(AV19gxid, out GXM2PortalCorredoresSDHome_Level_DetailSdt );
				obj.cleanup();
				objsdt = new SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface( GXM2PortalCorredoresSDHome_Level_DetailSdt);
				return objsdt;
			}
			catch (Exception e)
			{
				// The exception is passed to WebException, and control falls through to the final
				// return of null.
				WebException(e);
			}
			finally
			{
				// Runs on success, on failure and on the early null return.
				Cleanup();
			}
			return null;
		}

	}
	/// <summary>
	/// Serializable wrapper whose properties forward to the wrapped sdt, giving the REST response
	/// its JSON member names and order.
	/// </summary>
	[XmlRoot(ElementName="PortalCorredoresSDHome.Level_Detail.Sdt")]
	[XmlType(TypeName="PortalCorredoresSDHome.Level_Detail.Sdt" , Namespace="PortalCorredores" )]
	[Serializable]
	public class SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface : GxGenericCollectionItem<SdtPortalCorredoresSDHome_Level_DetailSdt>
	{
		public SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface() : base()
		{
		}

		public SdtPortalCorredoresSDHome_Level_DetailSdt_RESTInterface( SdtPortalCorredoresSDHome_Level_DetailSdt psdt ) : base(psdt)
		{
		}

		#region Rest Properties
		[DataMember(Name="LastAccessDateTime", Order=0)]
		[GxSeudo()]
		public DateTime gxTpr_Lastaccessdatetime
		{
			get { 
				return sdt.gxTpr_Lastaccessdatetime ;
			}
		   set { 
				sdt.gxTpr_Lastaccessdatetime = value;
			}
		}

		[DataMember(Name="LastPasswordChangeDateTime", Order=1)]
		[GxSeudo()]
		public DateTime gxTpr_Lastpasswordchangedatetime
		{
			get { 
				return sdt.gxTpr_Lastpasswordchangedatetime ;
			}
		   set { 
				sdt.gxTpr_Lastpasswordchangedatetime = value;
			}
		}

		[DataMember(Name="SalesCount", Order=2)]
		[GxSeudo()]
		public Nullable<short> gxTpr_Salescount
		{
			get { 
				return sdt.gxTpr_Salescount ;
			}
		   // A null SalesCount in incoming data becomes 0 through GetValueOrDefault; SalesAmount
		   // below behaves the same way.
		   set { 
				sdt.gxTpr_Salescount = value.GetValueOrDefault();
			}
		}

		[DataMember(Name="SalesAmount", Order=3)]
		[GxSeudo()]
		public Nullable<decimal> gxTpr_Salesamount
		{
			get { 
				return sdt.gxTpr_Salesamount ;
			}
		   set { 
				sdt.gxTpr_Salesamount = value.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Output only: the getter builds a new GxSimpleCollection from the wrapped collection on
		/// each read, and there is no setter. Like the next two collections, its JSON name is the
		/// gxTpr_ form.
		/// </summary>
		[DataMember(Name="gxTpr_Exchangerates", Order=4)]
		[GxSeudo()]
		[GxObjectCollection( ItemType=typeof(GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface))]
		public GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface> gxTpr_Exchangerates_GxSimpleCollection
		{
			get { 
				return new GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface>(sdt.gxTpr_Exchangerates);
			}
		}

		[DataMember(Name="gxTpr_Accountslist", Order=5)]
		[GxSeudo()]
		[GxObjectCollection( ItemType=typeof(GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface))]
		public GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface> gxTpr_Accountslist_GxSimpleCollection
		{
			get { 
				return new GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface>(sdt.gxTpr_Accountslist);
			}
		}

		[DataMember(Name="gxTpr_Incomeexpenses", Order=6)]
		[GxSeudo()]
		[GxObjectCollection( ItemType=typeof(GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface))]
		public GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface> gxTpr_Incomeexpenses_GxSimpleCollection
		{
			get { 
				return new GxSimpleCollection<GeneXus.Programs.sdplusbaseobjects.SdtSDPlusChartDataSample_RESTInterface>(sdt.gxTpr_Incomeexpenses);
			}
		}

		[DataMember(Name="gxTpr_Gxdynprop", Order=7)]
		[GxSeudo()]
		public string gxTpr_Gxdynprop
		{
			get { 
				return sdt.gxTpr_Gxdynprop ;
			}
		   set { 
				sdt.gxTpr_Gxdynprop = value;
			}
		}

		#endregion

		/// <summary>
		/// Carries the dynamic-properties data as a one-element array. SetExtraVars expects the
		/// same layout and reads element 0 as a WebComponent.
		/// </summary>
		public override Object[] ExtraVars
		{
			get {
				return new Object[]{
				sdt.GxDynPropsData};
			}
		}

		public override void SetExtraVars(Object[] ArrayParm)
		{
			sdt.GxDynPropsData = (WebComponent)(ArrayParm[0]);
		}

		public SdtPortalCorredoresSDHome_Level_DetailSdt sdt
		{
			get { 
				return Sdt;
			}
			set { 
				Sdt = value;
			}
		}

		/// <summary>
		/// DataContract deserialization does not run constructors, so the wrapped object is created
		/// here before any setter forwards into it.
		/// </summary>
		[OnDeserializing]
		void checkSdt( StreamingContext ctx )
		{
			if ( sdt == null )
			{
				sdt = new SdtPortalCorredoresSDHome_Level_DetailSdt() ;
			}
		}
	}
	
}
