using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Common;

using System.Data;
using SD.LLBLGen.Pro.ORMSupportClasses;
using LLBLGenTest;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.HelperClasses;
using LLBLGenTest.RelationClasses;

namespace LLBLGenTest.TypedListClasses
{
	/// <summary>Typed datatable for the typed list 'Orders'.<br/><br/></summary>
	[Serializable, DesignTimeVisible(true), DesignerCategory("Code"), ToolboxItem(true)]
	public class OrdersTypedList : TypedListBase2<OrdersRow>, ITypedListLgp2
	{
		/// <summary>Initializes a new instance of the OrdersTypedList class.</summary>
		public OrdersTypedList():base("Orders")
		{
			// Weak relations are processed normally unless the other constructor is given true.
			InitClass(false);
		}

		/// <summary>Initializes a new instance of the OrdersTypedList class.</summary>
		/// <param name="obeyWeakRelations">A flag indicating whether or not to obey weak relations in the relation setup</param>
		public OrdersTypedList(bool obeyWeakRelations):base("Orders")
		{
 			InitClass(obeyWeakRelations);
		}
		
		/// <summary>Constructor which is used for deserialization using the .NET serialization routines.</summary>
		protected OrdersTypedList(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The columns come from the serialized table. References and the resultset are rebuilt
			// here only when optimization is None; otherwise these fields are not set by this
			// constructor.
			if (SerializationHelper.Optimization == SerializationOptimization.None)
			{
				InitMembers();
				BuildResultset();
			}
		}

		/// <summary>Returns the entity fields represented by this typed list instance. This information is necessary to preload the core resultset with the fields it contains.</summary>
		/// <returns>IEntityFields instance with the fields' definitions.</returns>
		public virtual IEntityFields2 GetFieldsInfo()
		{
			// Returns the resultset object itself, not a copy; changes made by a caller affect
			// this list.
			return _fields;
		}
		
		/// <summary>returns the relation set which should be used when live querying this typedlist. </summary>
		/// <returns>IRelationPredicateBucket instance</returns>
		public virtual IRelationPredicateBucket GetRelationInfo()
		{
 			// A fresh bucket is made on each call, replacing the one from InitClass, so additions
 			// to an earlier result do not leak into the next query.
 			_filterBucket = new RelationPredicateBucket();
			BuildRelationSet();
    		return _filterBucket;
		}

		/// <summary>Creates a new typed row from the row builder specified.</summary>
		/// <param name="rowBuilder">The row builder.</param>
		/// <returns>A new OrdersRow instance.</returns>
		protected override DataRow NewRowFromBuilder(DataRowBuilder rowBuilder)
		{
			// Every row this table creates is an OrdersRow; the OrdersRow constructor and the
			// indexer cast depend on that.
			return new OrdersRow(rowBuilder);
		}
		
		#region Class Member Declarations
		private DataColumn _columnOrderId;
		private DataColumn _columnCustomerId;
		private DataColumn _columnEmployeeId;
		private DataColumn _columnOrderDate;
		private DataColumn _columnShipPostalCode;
		private DataColumn _columnShipCountry;
		private DataColumn _columnShipCity;
		private ResultsetFields _fields;
		private IRelationPredicateBucket _filterBucket;
		/// <summary>
		/// Must equal the DefineField count in BuildResultset and the columns added in InitClass.
		/// OrdersFieldIndex has 14 entries, so positions differ: ShipPostalCode is 4 here but 12
		/// there.
		/// </summary>
		private const int AmountOfFields = 7;
		/// <summary>
		/// Static: all instances share these tables, reached through both the static and the
		/// instance properties.
		/// </summary>
		private static Hashtable _customProperties;
		private static Hashtable _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this class is constructed.</summary>
		static OrdersTypedList()
		{
			// Runs once per type before first use. _customProperties stays empty; only per-field
			// tables are added.
			SetupCustomPropertyHashtables();
		}

		#region Custom Typed List Code
		/// <summary>This method is called from within the constructor to initialize the typedlist with the correct datatable schema.</summary>
		protected override void InitClass(bool obeyWeakRelations)
		{
			// Called from the public constructors only; the deserialization constructor does not
			// rebuild columns.
			TableName = "Orders";	
			base.ObeyWeakRelations = obeyWeakRelations;

			// Columns are read-only: once a row is in the table, the OrdersRow setters throw
			// ReadOnlyException on them.
			_columnOrderId = new DataColumn("OrderId", typeof(System.Int32), null, System.Data.MappingType.Element);
			_columnOrderId.ReadOnly = true;
			_columnOrderId.Caption = "OrderId";
			this.Columns.Add(_columnOrderId);
			_columnCustomerId = new DataColumn("CustomerId", typeof(System.String), null, System.Data.MappingType.Element);
			_columnCustomerId.ReadOnly = true;
			_columnCustomerId.Caption = "CustomerId";
			this.Columns.Add(_columnCustomerId);
			_columnEmployeeId = new DataColumn("EmployeeId", typeof(System.Int32), null, System.Data.MappingType.Element);
			_columnEmployeeId.ReadOnly = true;
			_columnEmployeeId.Caption = "EmployeeId";
			this.Columns.Add(_columnEmployeeId);
			_columnOrderDate = new DataColumn("OrderDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
			_columnOrderDate.ReadOnly = true;
			_columnOrderDate.Caption = "OrderDate";
			this.Columns.Add(_columnOrderDate);
			_columnShipPostalCode = new DataColumn("ShipPostalCode", typeof(System.String), null, System.Data.MappingType.Element);
			_columnShipPostalCode.ReadOnly = true;
			_columnShipPostalCode.Caption = "ShipPostalCode";
			this.Columns.Add(_columnShipPostalCode);
			_columnShipCountry = new DataColumn("ShipCountry", typeof(System.String), null, System.Data.MappingType.Element);
			_columnShipCountry.ReadOnly = true;
			_columnShipCountry.Caption = "ShipCountry";
			this.Columns.Add(_columnShipCountry);
			_columnShipCity = new DataColumn("ShipCity", typeof(System.String), null, System.Data.MappingType.Element);
			_columnShipCity.ReadOnly = true;
			_columnShipCity.Caption = "ShipCity";
			this.Columns.Add(_columnShipCity);
			
			// The resultset and bucket are built after all columns exist. OnInitialized runs last
			// so an override sees the full schema.
			BuildResultset();
			_filterBucket = new RelationPredicateBucket();
			BuildRelationSet();
			OnInitialized();
		}
		
		/// <summary>
		/// Keys must match the column names. Hashtable.Add throws on a duplicate key, which would
		/// fail the static constructor and leave the type unusable.
		/// </summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Hashtable();
			_fieldsCustomProperties = new Hashtable();

			Hashtable fieldHashtable;

			// Each field gets its own table; reusing one instance would share entries across
			// fields.
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("OrderId", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("CustomerId", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("EmployeeId", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("OrderDate", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("ShipPostalCode", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("ShipCountry", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("ShipCity", fieldHashtable);
		}

		private void BuildRelationSet()
		{
			// Carries the constructor's flag into every rebuilt relation set, including those from
			// GetRelationInfo.
			_filterBucket.Relations.ObeyWeakRelations = base.ObeyWeakRelations;
			OnRelationSetBuilt(_filterBucket.Relations);
		}
		
		private void BuildResultset()
		{
			// Each call replaces the previous resultset instance.
			_fields = new ResultsetFields(AmountOfFields);
			// Positions follow the column order in InitClass, where ShipPostalCode comes before
			// ShipCity, unlike in OrdersFieldIndex.
			_fields.DefineField(OrdersFields.OrderId, 0, "OrderId", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.CustomerId, 1, "CustomerId", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.EmployeeId, 2, "EmployeeId", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.OrderDate, 3, "OrderDate", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.ShipPostalCode, 4, "ShipPostalCode", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.ShipCountry, 5, "ShipCountry", "", AggregateFunction.None);
			_fields.DefineField(OrdersFields.ShipCity, 6, "ShipCity", "", AggregateFunction.None);
			OnResultsetBuilt(_fields);
		}
		
		private void InitMembers()
		{
			// Lookup is by name and returns null for an unknown name, so column names must match
			// those used in InitClass.
			_columnOrderId = base.Columns["OrderId"];
			_columnCustomerId = base.Columns["CustomerId"];
			_columnEmployeeId = base.Columns["EmployeeId"];
			_columnOrderDate = base.Columns["OrderDate"];
			_columnShipPostalCode = base.Columns["ShipPostalCode"];
			_columnShipCountry = base.Columns["ShipCountry"];
			_columnShipCity = base.Columns["ShipCity"];
			OnInitialized();
		}
		#endregion

		/// <summary>Gets the row type of the typedlist</summary>
		protected override Type GetRowType()
		{
			// DataTable uses this type to allocate the arrays Select returns, which is why the
			// OrdersRow[] casts succeed.
			return typeof(OrdersRow);
		}

		/// <summary>This clones the schema and data (if any) of the datatable instance.</summary>
        /// <returns>A cloned datatable instance with the same schema and data (if any) as this instance</returns>
		public override DataTable Clone()
		{
			// Rebinds the copy's column fields by name to its own columns before it is handed out.
			OrdersTypedList cloneToReturn = (OrdersTypedList)base.Clone();
			cloneToReturn.InitMembers();
			return cloneToReturn;
		}

		/// <summary>Creates a new instance of the DataTable class.</summary>
		/// <returns>An instance of the DataTable class.</returns>
		protected override DataTable CreateInstance()
		{
			// Uses the parameterless constructor, so the new instance starts with
			// obeyWeakRelations false.
			return new OrdersTypedList();
		}
		
		#region Properties
		

		/// <summary>Returns the amount of rows in this table</summary>
		[Browsable(false)]
		public override int Count
		{
			get { return base.Rows.Count; }
		}

		/// <summary>Property for accessing custom properties which have to be set up once per type, not per instance</summary>
		public static Hashtable CustomProperties
		{
			get { return _customProperties;}
		}

		/// <summary>Property for accessing custom properties which have to be set up once per type, not per instance</summary>
		[Browsable(false)]
		public virtual Hashtable CustomPropertiesOfType
		{
			get { return CustomProperties; }
		}
		
		/// <summary>Property for accessing field related custom properties which have to be set up once per type, not per instance</summary>
		public static Hashtable FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>Property for accessing field related custom properties which have to be set up once per type, not per instance</summary>
		[Browsable(false)]
		public virtual Hashtable FieldsCustomPropertiesOfType
		{
			get { return FieldsCustomProperties; }
		}
		
		/// <summary>Returns the requested typed row, which is at index index</summary>
		public OrdersRow this[int index] 
		{
			// An index outside 0 to Count-1 throws IndexOutOfRangeException.
			get { return (OrdersRow)base.Rows[index]; }
		}		
		
		/// <summary>Gets an array of all DataRow objects that match the filter criteria.</summary>
		public new OrdersRow[] Select()
		{
			// The cast relies on the array type from GetRowType; elements are not converted.
			return (OrdersRow[])base.Select();
		}

		/// <summary>Gets an array of all DataRow objects that match the filter expression.</summary>
		public new OrdersRow[] Select(string filterExpression)
		{
			return (OrdersRow[])base.Select(filterExpression);
		}

		/// <summary>Gets an array of all DataRow objects that match the filter criteria, in the specified sort order.</summary>
		public new OrdersRow[] Select(string filterExpression, string sort)
		{
			return (OrdersRow[])base.Select(filterExpression, sort);
		}

		/// <summary>Gets an array of all DataRow objects that match the filter in the order of the sort, that match the specified state.</summary>
		public new OrdersRow[] Select(string filterExpression, string sort, DataViewRowState recordStates)
		{
			return (OrdersRow[])base.Select(filterExpression, sort, recordStates);
		}
		
		internal DataColumn OrderIdColumn
		{
			get { return _columnOrderId; }
		}
		internal DataColumn CustomerIdColumn
		{
			get { return _columnCustomerId; }
		}
		internal DataColumn EmployeeIdColumn
		{
			get { return _columnEmployeeId; }
		}
		internal DataColumn OrderDateColumn
		{
			get { return _columnOrderDate; }
		}
		internal DataColumn ShipPostalCodeColumn
		{
			get { return _columnShipPostalCode; }
		}
		internal DataColumn ShipCountryColumn
		{
			get { return _columnShipCountry; }
		}
		internal DataColumn ShipCityColumn
		{
			get { return _columnShipCity; }
		}
		#endregion
	}

	/// <summary>Strongly typed row of the typedlist OrdersTypedList.</summary>
	public class OrdersRow : DataRow
	{
		private OrdersTypedList _parent;

		/// <summary>CTor, don't use directly.</summary>
		protected internal OrdersRow(DataRowBuilder rowBuilder) : base(rowBuilder)
		{
			// The builder ties the row to this table. Caching the parent lets every accessor read
			// the column objects of the table the row was made for.
			_parent = (OrdersTypedList)base.Table;
		}
		
		#region Table Column Wrapper Properties

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.Int32 OrderId 
		{ 
			get
			{
				if(IsOrderIdNull())
				{
					// A NULL OrderId reads as 0, the same as a stored 0; use IsOrderIdNull to tell
					// them apart.
					return (System.Int32)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.Int32));
				}
				else
				{
					// Unboxing cast; it works because the column is typed Int32.
					return (System.Int32)this[_parent.OrderIdColumn];
				}
			}
			set
			{
				// A value type can never carry NULL here; use SetOrderIdNull to store NULL.
				this[_parent.OrderIdColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsOrderIdNull() 
		{
			// True when the stored value is DBNull.Value.
			return IsNull(_parent.OrderIdColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetOrderIdNull()
		{
			this[_parent.OrderIdColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.String CustomerId 
		{ 
			get
			{
				if(IsCustomerIdNull())
				{
					// A NULL CustomerId reads as an empty string, the same as a stored ""; check
					// IsCustomerIdNull.
					return (System.String)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.String));
				}
				else
				{
					return (System.String)this[_parent.CustomerIdColumn];
				}
			}
			set
			{
				this[_parent.CustomerIdColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsCustomerIdNull() 
		{
			return IsNull(_parent.CustomerIdColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetCustomerIdNull()
		{
			this[_parent.CustomerIdColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.Int32 EmployeeId 
		{ 
			get
			{
				if(IsEmployeeIdNull())
				{
					// A NULL EmployeeId reads as 0.
					return (System.Int32)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.Int32));
				}
				else
				{
					return (System.Int32)this[_parent.EmployeeIdColumn];
				}
			}
			set
			{
				this[_parent.EmployeeIdColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsEmployeeIdNull() 
		{
			return IsNull(_parent.EmployeeIdColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetEmployeeIdNull()
		{
			this[_parent.EmployeeIdColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.DateTime OrderDate 
		{ 
			get
			{
				if(IsOrderDateNull())
				{
					// A NULL OrderDate reads as DateTime.MinValue.
					return (System.DateTime)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.DateTime));
				}
				else
				{
					return (System.DateTime)this[_parent.OrderDateColumn];
				}
			}
			set
			{
				this[_parent.OrderDateColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsOrderDateNull() 
		{
			return IsNull(_parent.OrderDateColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetOrderDateNull()
		{
			this[_parent.OrderDateColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.String ShipPostalCode 
		{ 
			get
			{
				if(IsShipPostalCodeNull())
				{
					// A NULL ShipPostalCode reads as an empty string.
					return (System.String)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.String));
				}
				else
				{
					return (System.String)this[_parent.ShipPostalCodeColumn];
				}
			}
			set
			{
				this[_parent.ShipPostalCodeColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsShipPostalCodeNull() 
		{
			return IsNull(_parent.ShipPostalCodeColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetShipPostalCodeNull()
		{
			this[_parent.ShipPostalCodeColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.String ShipCountry 
		{ 
			get
			{
				if(IsShipCountryNull())
				{
					// A NULL ShipCountry reads as an empty string.
					return (System.String)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.String));
				}
				else
				{
					return (System.String)this[_parent.ShipCountryColumn];
				}
			}
			set
			{
				this[_parent.ShipCountryColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsShipCountryNull() 
		{
			return IsNull(_parent.ShipCountryColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetShipCountryNull()
		{
			this[_parent.ShipCountryColumn] = System.Convert.DBNull;
		}

		/// <summary>TypedList field wrapper.<br/><br/></summary>
		public System.String ShipCity 
		{ 
			get
			{
				if(IsShipCityNull())
				{
					// A NULL ShipCity reads as an empty string.
					return (System.String)LLBLGenTest.HelperClasses.TypeDefaultValue.GetDefaultValue(typeof(System.String));
				}
				else
				{
					return (System.String)this[_parent.ShipCityColumn];
				}
			}
			set
			{
				this[_parent.ShipCityColumn] = value;
			}
		}

		/// <summary>Returns true if field value is NULL in the database, false otherwise.</summary>
		/// <returns>TRUE if the field value is NULL in the database, FALSE otherwise</returns>
		public bool IsShipCityNull() 
		{
			return IsNull(_parent.ShipCityColumn);
		}

		/// <summary>Sets field value to NULL in the database</summary>
		public void SetShipCityNull()
		{
			this[_parent.ShipCityColumn] = System.Convert.DBNull;
		}
		#endregion
	}
}
