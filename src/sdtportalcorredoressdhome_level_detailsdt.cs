using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Programs.sdplusbaseobjects;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	/// <summary>
	/// The home panel's detail: access dates, sales figures, the three chart series and the
	/// dynamic properties of its controls.
	/// </summary>
	public class SdtPortalCorredoresSDHome_Level_DetailSdt : GxUserType
	{
		public SdtPortalCorredoresSDHome_Level_DetailSdt( )
		{
		}

		public SdtPortalCorredoresSDHome_Level_DetailSdt( IGxContext context )
		{
			this.context = context;
		}

		public DateTime gxTpr_Lastaccessdatetime { get; set; }
		public DateTime gxTpr_Lastpasswordchangedatetime { get; set; }
		public short gxTpr_Salescount { get; set; }
		public decimal gxTpr_Salesamount { get; set; }
		public GXBaseCollection<SdtSDPlusChartDataSample> gxTpr_Exchangerates { get; set; }
		public GXBaseCollection<SdtSDPlusChartDataSample> gxTpr_Accountslist { get; set; }
		public GXBaseCollection<SdtSDPlusChartDataSample> gxTpr_Incomeexpenses { get; set; }
		public string gxTpr_Gxdynprop { get; set; } = "";
		public WebComponent GxDynPropsData { get; set; }
	}
}
