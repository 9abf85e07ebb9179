/*
 * Builds a fixed four-item chart collection of account totals, each item holding one category name
 * and one Serie1 value, from constants and without any data access. The main procedure uses the
 * context constructor and executeUdp, which returns the filled collection. The parameterless
 * constructor creates a standalone context with its own theme.
 */
using GeneXus;
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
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
namespace GeneXus.Programs.sdplusbaseobjects
{
	public class sdpsampleaccountchartdp : GXProcedure
	{
		public sdpsampleaccountchartdp( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			// The theme is set only for standalone runs; the context constructor leaves the
			// caller's theme as it is.
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpsampleaccountchartdp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The collection is created before initialize, so executePrivate always fills a fresh,
		/// empty collection and ends with four items.
		/// </summary>
		public void execute( out GXBaseCollection<SdtSDPlusChartDataSample> aP0_Gxm2rootcol )
		{
			Gxm2rootcol = new GXBaseCollection<SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "PortalCorredores");
			initialize();
			executePrivate();
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		public GXBaseCollection<SdtSDPlusChartDataSample> executeUdp( )
		{
			execute(out aP0_Gxm2rootcol);
			return Gxm2rootcol;
		}

		/// <summary>
		/// The queued instance fills its own collection, while the out value comes from this
		/// instance's field.
		/// </summary>
		public void executeSubmit( out GXBaseCollection<SdtSDPlusChartDataSample> aP0_Gxm2rootcol )
		{
			sdpsampleaccountchartdp objsdpsampleaccountchartdp;
			objsdpsampleaccountchartdp = new sdpsampleaccountchartdp();
			objsdpsampleaccountchartdp.Gxm2rootcol = new GXBaseCollection<SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "PortalCorredores");
			objsdpsampleaccountchartdp.context.SetSubmitInitialConfig(context);
			objsdpsampleaccountchartdp.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objsdpsampleaccountchartdp);
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpsampleaccountchartdp)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			// Each item is created, added to the collection and then filled in. The Serie1 values
			// are 80, 30, 60 and 60, a total of 230.
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Saving $";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 80;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Saving U$S";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 30;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Account U$S";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 60;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Account $";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 60;
			// Cleanup runs at the end of the build; with IsMain false it leaves the shared
			// context's connections open.
			cleanup();
		}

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
		/// Only prepares the working item and clears the error code; execute or executeSubmit
		/// creates the result collection.
		/// </summary>
		public override void initialize( )
		{
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			context.Gx_err = 0;
		}

		private GXBaseCollection<SdtSDPlusChartDataSample> aP0_Gxm2rootcol ;
		private GXBaseCollection<SdtSDPlusChartDataSample> Gxm2rootcol ;
		private SdtSDPlusChartDataSample Gxm1sdpluschartdatasample ;
	}

}
