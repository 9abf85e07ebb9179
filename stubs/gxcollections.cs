// Stands in for the runtime library: the base of the data types, their collections, the REST
// wrappers around them and the attributes that the REST interfaces carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GeneXus.Application;
using Newtonsoft.Json;
namespace GeneXus.Utils
{
	public class GxUserType
	{
		protected IGxContext context;
	}

	public class GXBaseCollection<T> : List<T> where T : GxUserType
	{
		public GXBaseCollection( IGxContext context, string type, string nameSpace )
		{
		}

		/// <summary>
		/// Index 0 appends; any other index inserts at that 1-based position.
		/// </summary>
		public void Add( T item, int index )
		{
			if ( index == 0 )
			{
				Add( item );
			}
			else
			{
				Insert( index - 1, item );
			}
		}

		public string ToJSonString( bool includeState )
		{
			return JsonConvert.SerializeObject( this );
		}

		/// <summary>
		/// Replaces the items with those that ToJSonString wrote.
		/// </summary>
		public void FromJSonString( string json, object messages )
		{
			Clear( );
			AddRange( JsonConvert.DeserializeObject<List<T>>( json ) ?? new List<T>( ) );
		}
	}

	/// <summary>
	/// The REST form of a collection: each data type wrapped in its REST interface T.
	/// </summary>
	public class GxSimpleCollection<T> : List<T>
	{
		public GxSimpleCollection( IEnumerable items )
		{
			foreach ( object item in items )
			{
				Add( (T)Activator.CreateInstance( typeof(T), item ) );
			}
		}
	}

	/// <summary>
	/// The base of the REST interfaces; only their [DataMember]s are written to JSON.
	/// </summary>
	[DataContract]
	public class GxGenericCollectionItem<T> where T : GxUserType, new()
	{
		public GxGenericCollectionItem( ) : this( new T( ) )
		{
		}

		public GxGenericCollectionItem( T sdt )
		{
			Sdt = sdt;
		}

		public T Sdt { get; set; }

		public virtual Object[] ExtraVars
		{
			get {
				return new Object[0];
			}
		}

		public virtual void SetExtraVars( Object[] ArrayParm )
		{
		}
	}

	[AttributeUsage( AttributeTargets.Property )]
	public class GxSeudoAttribute : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Property )]
	public class GxObjectCollectionAttribute : Attribute
	{
		public Type ItemType { get; set; }
	}

	public class WebComponent
	{
	}
}
