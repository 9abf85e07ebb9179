/*
 * Defines one chart row (a category given as text, number or date, plus three decimal series) and
 * a REST wrapper around it. The wrapper exposes each row property under a [DataMember] name and
 * order, and every get and set passes straight through to the wrapped sdt. In the nullable
 * setters, null becomes 0 through GetValueOrDefault. A missing text category is "" and a missing
 * date is DateTime's default.
 */
using GeneXus;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.sdplusbaseobjects
{
	/// <summary>
	/// One row of a sample chart: a category (by name, number or date) and up to three series.
	/// </summary>
	public class SdtSDPlusChartDataSample : GxUserType
	{
		public SdtSDPlusChartDataSample( )
		{
		}

		public SdtSDPlusChartDataSample( IGxContext context )
		{
			this.context = context;
		}

		public string gxTpr_Category { get; set; } = "";
		public short gxTpr_Categorynum { get; set; }
		public DateTime gxTpr_Categorydate { get; set; }
		public decimal gxTpr_Serie1 { get; set; }
		public decimal gxTpr_Serie2 { get; set; }
		public decimal gxTpr_Serie3 { get; set; }
	}

	[XmlRoot(ElementName="SDPlusChartDataSample")]
	[XmlType(TypeName="SDPlusChartDataSample" , Namespace="PortalCorredores" )]
	[Serializable]
	public class SdtSDPlusChartDataSample_RESTInterface : GxGenericCollectionItem<SdtSDPlusChartDataSample>
	{
		public SdtSDPlusChartDataSample_RESTInterface() : base()
		{
		}

		public SdtSDPlusChartDataSample_RESTInterface( SdtSDPlusChartDataSample psdt ) : base(psdt)
		{
		}

		#region Rest Properties
		[DataMember(Name="Category", Order=0)]
		[GxSeudo()]
		public string gxTpr_Category
		{
			get { 
				return sdt.gxTpr_Category ;
			}
			set { 
				sdt.gxTpr_Category = value;
			}
		}

		[DataMember(Name="CategoryNum", Order=1)]
		[GxSeudo()]
		public Nullable<short> gxTpr_Categorynum
		{
			get { 
				return sdt.gxTpr_Categorynum ;
			}
			set { 
				// A JSON null or absent CategoryNum is stored as 0, so a read after it gives 0 and
				// not null; the three Serie setters below do the same.
				sdt.gxTpr_Categorynum = value.GetValueOrDefault();
			}
		}

		[DataMember(Name="CategoryDate", Order=2)]
		[GxSeudo()]
		public DateTime gxTpr_Categorydate
		{
			get { 
				return sdt.gxTpr_Categorydate ;
			}
			set { 
				sdt.gxTpr_Categorydate = value;
			}
		}

		[DataMember(Name="Serie1", Order=3)]
		[GxSeudo()]
		public Nullable<decimal> gxTpr_Serie1
		{
			get { 
				return sdt.gxTpr_Serie1 ;
			}
			set { 
				sdt.gxTpr_Serie1 = value.GetValueOrDefault();
			}
		}

		[DataMember(Name="Serie2", Order=4)]
		[GxSeudo()]
		public Nullable<decimal> gxTpr_Serie2
		{
			get { 
				return sdt.gxTpr_Serie2 ;
			}
			set { 
				sdt.gxTpr_Serie2 = value.GetValueOrDefault();
			}
		}

		[DataMember(Name="Serie3", Order=5)]
		[GxSeudo()]
		public Nullable<decimal> gxTpr_Serie3
		{
			get { 
				return sdt.gxTpr_Serie3 ;
			}
			set { 
				sdt.gxTpr_Serie3 = value.GetValueOrDefault();
			}
		}

		#endregion

		/// <summary>
		/// Another name for the base class's Sdt, so the properties above and the base constructors
		/// work on the same row object.
		/// </summary>
		public SdtSDPlusChartDataSample sdt
		{
			get { 
				return Sdt;
			}
			set { 
				Sdt = value;
			}
		}

		/// <summary>
		/// A data contract deserializer can create this object without running a constructor, which
		/// leaves Sdt null. This runs before any member is set, so the setters above have a row to
		/// write into.
		/// </summary>
		[OnDeserializing]
		void checkSdt( StreamingContext ctx )
		{
			if ( sdt == null )
			{
				sdt = new SdtSDPlusChartDataSample() ;
			}
		}
	}
}
