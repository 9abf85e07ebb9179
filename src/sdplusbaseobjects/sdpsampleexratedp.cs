/*
 * Produces six dated chart points, one for each of the six days before today, each with three
 * series values, without reading any store. The base date comes from initialize, which must run
 * before executePrivate; execute and executeSubmit both keep that order. The main procedure calls
 * it through the context constructor and executeUdp.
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
	public class sdpsampleexratedp : GXProcedure
	{
		public sdpsampleexratedp( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			// The theme is set only when this provider runs standalone with its own context.
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpsampleexratedp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Each call starts from a new collection, so repeated calls do not stack points; the
		/// result has six items.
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
		/// The queued instance builds its own points, while the out value comes from this
		/// instance's field.
		/// </summary>
		public void executeSubmit( out GXBaseCollection<SdtSDPlusChartDataSample> aP0_Gxm2rootcol )
		{
			sdpsampleexratedp objsdpsampleexratedp;
			objsdpsampleexratedp = new sdpsampleexratedp();
			objsdpsampleexratedp.Gxm2rootcol = new GXBaseCollection<SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "PortalCorredores");
			objsdpsampleexratedp.context.SetSubmitInitialConfig(context);
			objsdpsampleexratedp.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objsdpsampleexratedp);
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpsampleexratedp)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Upgrades for Test", e);
				throw;
			}
		}

		private void executePrivate( )
		{
			// Categorynum counts 1 to 6 while Categorydate runs from six days ago to yesterday, so
			// number n is dated today minus (7 - n) days. Today itself is never included.
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 1;
			// DAdd adds whole days: if today is the 10th of a month, this item is dated the 4th.
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(6));
			// Across the six points Serie1 rises by one per day from 28 to 33, Serie2 varies
			// between 11 and 19, and Serie3 between 30 and 38.
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 28;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 15;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 32;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 2;
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(5));
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 29;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 14;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 34;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 3;
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(4));
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 30;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 16;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 35;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 4;
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(3));
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 31;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 11;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 30;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 5;
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(2));
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 32;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 19;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 37;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Categorynum = 6;
			// Last point: number 6, dated yesterday.
			Gxm1sdpluschartdatasample.gxTpr_Categorydate = DateTimeUtil.DAdd( Gx_date, -(1));
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 33;
			Gxm1sdpluschartdatasample.gxTpr_Serie2 = 12;
			Gxm1sdpluschartdatasample.gxTpr_Serie3 = 38;
			// With IsMain false, cleanup leaves the shared context's connections open.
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

		public override void initialize( )
		{
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			// Today's date is read once per run, so all six points share one base date even if the
			// run crosses midnight.
			Gx_date = DateTimeUtil.Today( context);
			context.Gx_err = 0;
		}

		private DateTime Gx_date ;
		private GXBaseCollection<SdtSDPlusChartDataSample> aP0_Gxm2rootcol ;
		private GXBaseCollection<SdtSDPlusChartDataSample> Gxm2rootcol ;
		private SdtSDPlusChartDataSample Gxm1sdpluschartdatasample ;
	}

}
