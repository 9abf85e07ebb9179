/*
 * Returns a two-item chart collection comparing income with expenses, each item holding a category
 * name and one Serie1 value, built from constants without reading any store. It follows the same
 * order as the other sample providers: execute creates the collection, then calls initialize and
 * executePrivate, and cleanup ends the run.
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
	public class sdpsampleincomedp : GXProcedure
	{
		public sdpsampleincomedp( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			// The theme is set only when this provider runs standalone with its own context.
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public sdpsampleincomedp( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Each call gets a fresh collection, which holds the Income and Expenses items after
		/// executePrivate.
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
			sdpsampleincomedp objsdpsampleincomedp;
			objsdpsampleincomedp = new sdpsampleincomedp();
			objsdpsampleincomedp.Gxm2rootcol = new GXBaseCollection<SdtSDPlusChartDataSample>( context, "SDPlusChartDataSample", "PortalCorredores");
			objsdpsampleincomedp.context.SetSubmitInitialConfig(context);
			objsdpsampleincomedp.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objsdpsampleincomedp);
			aP0_Gxm2rootcol=this.Gxm2rootcol;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((sdpsampleincomedp)stateInfo).executePrivate();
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
			// Income 76 against Expenses 31 leaves a difference of 45 between the two values.
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Income";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 76;
			Gxm1sdpluschartdatasample = new SdtSDPlusChartDataSample(context);
			Gxm2rootcol.Add(Gxm1sdpluschartdatasample, 0);
			Gxm1sdpluschartdatasample.gxTpr_Category = "Expenses";
			Gxm1sdpluschartdatasample.gxTpr_Serie1 = 31;
			// With IsMain false, cleanup leaves the caller's connections open.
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
		/// Only prepares the working item and clears the error code; the result collection comes
		/// from execute or executeSubmit.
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
