using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using LLBLGenTest.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.TypedListClasses
{
	/// <summary>Typed list of type 'OrderDetailsTypedList'. Typed lists can be used to retrieve data without a user defined type</summary>
	[Serializable, ToolboxItem(true), DesignerCategory("Code"), DesignTimeVisible(true)]
	public class OrderDetailsTypedList : TypedListBase2<OrderDetailsRow>, ITypedListLgp2, ITypedListCore
	{
		#region Class Member Declarations
		/// <summary>
		/// Must equal the number of DefineField calls in BuildResultset, which use positions 0 to
		/// 4. These positions differ from OrderDetailsFieldIndex: Quantity is 2 here but 3 there.
		/// </summary>
		private const int AmountOfFields = 5;
		private global::System.Data.DataColumn _columnOrderId;
		private global::System.Data.DataColumn _columnProductId;
		private global::System.Data.DataColumn _columnQuantity;
		private global::System.Data.DataColumn _columnUnitPrice;
		private global::System.Data.DataColumn _columnDiscount;
		private global::LLBLGenTest.HelperClasses.ResultsetFields _fields;
		private IRelationPredicateBucket _filterBucket;
		/// <summary>
		/// Static, so every instance shares these tables through the static and the instance
		/// properties.
		/// </summary>
		private static Hashtable _customProperties;
		private static Hashtable _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables. Is executed before the first instance of this type is used.</summary>
		static OrderDetailsTypedList()
		{
			// Runs once per type. _customProperties is left empty and only _fieldsCustomProperties
			// gets entries.
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public OrderDetailsTypedList() : base("OrderDetails")
		{
			InitClass(false);
		}

		/// <summary>CTor</summary>
		/// <param name="obeyWeakRelations">When set to true, the typedlist will ignore any relation marked as weak. Otherwise it will process the relation normally.</param>
		public OrderDetailsTypedList(bool obeyWeakRelations) : base("OrderDetails")
		{
			InitClass(obeyWeakRelations);
		}

		/// <summary>Protected CTor for deserialization</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected OrderDetailsTypedList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// The serialized table already carries its columns. Column references and the
			// resultset are rebuilt here only when optimization is None.
			if(SerializationHelper.Optimization == SerializationOptimization.None)
			{
				InitMembers();
				BuildResultset();
			}
		}

		/// <summary>Implementation of ITypedListLgp2.GetFieldsInfo</summary>
		public virtual IEntityFields2 GetFieldsInfo()
		{
			// Returns the resultset object itself, not a copy; changes to it affect this list.
			return _fields;
		}

		/// <summary>Implementation of ITypedListLgp2.GetRelationInfo</summary>
		public virtual IRelationPredicateBucket GetRelationInfo()
		{
			// A fresh bucket is made on each call, so relations or predicates added to an earlier
			// result do not carry over. It replaces the bucket set in InitClass.
			_filterBucket = new RelationPredicateBucket();
			BuildRelationSet();
			return _filterBucket;
		}

		/// <summary>Creates a new instance of the row type used with this typed list type.</summary>
		/// <param name="rowBuilder">Row builder object to use when building the row</param>
		/// <returns>A new row using the passed in rowBuilder object as the row's RowBuilder</returns>
		protected override DataRow NewRowFromBuilder(DataRowBuilder rowBuilder) 
		{
			// Every row this table creates is an OrderDetailsRow, which the indexer cast relies
			// on.
			return new OrderDetailsRow(rowBuilder);
		}

		/// <summary>Initializes all hashtables with custom field attributes and custom property attributes. Used by static CTor.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			// Hashtable.Add throws ArgumentException on a duplicate key, which would fail the
			// static constructor and make the type unusable.
			_customProperties = new Hashtable();
			_fieldsCustomProperties = new Hashtable();
			Hashtable fieldHashtable;
			fieldHashtable = new Hashtable();
			// Each field gets its own empty table; sharing one instance would mix entries between
			// fields.
			_fieldsCustomProperties.Add("OrderId", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("ProductId", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("Quantity", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("UnitPrice", fieldHashtable);
			fieldHashtable = new Hashtable();
			_fieldsCustomProperties.Add("Discount", fieldHashtable);
		}

		///<summary>Builds the relation set for this typed list.</summary>
		private void BuildRelationSet()
		{
			// Copies the flag set in InitClass, so a set rebuilt by GetRelationInfo keeps the
			// constructor's choice.
			_filterBucket.Relations.ObeyWeakRelations = base.ObeyWeakRelations;
			OnRelationSetBuilt(_filterBucket.Relations);
		}
		
		/// <summary>Builds the resultset structure for this typed list.</summary>
		private void BuildResultset()
		{
			// Each call replaces the previous resultset. Positions follow the column order added
			// in InitClass.
			_fields = new ResultsetFields(AmountOfFields);
			_fields.DefineField(OrderDetailsFields.OrderId, 0, "OrderId", "", AggregateFunction.None);
			_fields.DefineField(OrderDetailsFields.ProductId, 1, "ProductId", "", AggregateFunction.None);
			_fields.DefineField(OrderDetailsFields.Quantity, 2, "Quantity", "", AggregateFunction.None);
			_fields.DefineField(OrderDetailsFields.UnitPrice, 3, "UnitPrice", "", AggregateFunction.None);
			_fields.DefineField(OrderDetailsFields.Discount, 4, "Discount", "", AggregateFunction.None);
			OnResultsetBuilt(_fields);
		}

		/// <summary>Inits this typed list using the constraint definitions</summary>
		protected override void InitClass(bool obeyWeakRelations)
		{
			// Only the public constructors call this; the deserialization constructor relies on
			// the serialized columns.
			this.TableName = "OrderDetails";
			base.ObeyWeakRelations = obeyWeakRelations;
			_columnOrderId = new global::System.Data.DataColumn("OrderId", typeof(System.Int32), null, System.Data.MappingType.Element);
			// Once a row belongs to the table, writing a read-only column throws
			// ReadOnlyException. Values are meant to come from fetching.
			_columnOrderId.ReadOnly = true;
			_columnOrderId.Caption = "OrderId";
			this.Columns.Add(_columnOrderId);
			_columnProductId = new global::System.Data.DataColumn("ProductId", typeof(System.Int32), null, System.Data.MappingType.Element);
			_columnProductId.ReadOnly = true;
			_columnProductId.Caption = "ProductId";
			this.Columns.Add(_columnProductId);
			_columnQuantity = new global::System.Data.DataColumn("Quantity", typeof(System.Int16), null, System.Data.MappingType.Element);
			_columnQuantity.ReadOnly = true;
			_columnQuantity.Caption = "Quantity";
			this.Columns.Add(_columnQuantity);
			_columnUnitPrice = new global::System.Data.DataColumn("UnitPrice", typeof(System.Decimal), null, System.Data.MappingType.Element);
			_columnUnitPrice.ReadOnly = true;
			_columnUnitPrice.Caption = "UnitPrice";
			this.Columns.Add(_columnUnitPrice);
			_columnDiscount = new global::System.Data.DataColumn("Discount", typeof(System.Single), null, System.Data.MappingType.Element);
			_columnDiscount.ReadOnly = true;
			_columnDiscount.Caption = "Discount";
			this.Columns.Add(_columnDiscount);
			// The resultset and relation set are built after all columns exist. OnInitialized
			// comes last so an override sees the complete table.
			BuildResultset();
			_filterBucket = new RelationPredicateBucket();
			BuildRelationSet();
			OnInitialized();
		}
		/// <summary>Member initializer</summary>
		private void InitMembers()
		{
			// Looks columns up by name; a renamed column gives null here, since the string indexer
			// returns null when no column matches.
			_columnOrderId = this.Columns["OrderId"];
			_columnProductId = this.Columns["ProductId"];
			_columnQuantity = this.Columns["Quantity"];
			_columnUnitPrice = this.Columns["UnitPrice"];
			_columnDiscount = this.Columns["Discount"];
			OnInitialized();
		}

		/// <summary>Method which is called inside Clone, one of the base class methods which copies the contents of this table into a new 
		/// instance of this type</summary>
		/// <returns>The runtime type for a typed list</returns>
		protected override System.Type GetRowType()
		{
			// DataTable allocates the arrays Select returns with this type, which lets the
			// OrderDetailsRow[] casts succeed.
			return typeof(OrderDetailsRow);
		}

		/// <summary>Clone the typed list. The expression used to construct the typed list is used for the clone as well.</summary>
		/// <returns>A clone of the typed list with data.</returns>
		public override DataTable Clone()
		{
			// InitMembers rebinds the copy's column fields by name to the copy's own columns and
			// raises OnInitialized on it.
			OrderDetailsTypedList toReturn = (OrderDetailsTypedList)base.Clone();
			toReturn.InitMembers();
			return toReturn;
		}

		/// <summary>Creates a new instance of this typed list</summary>
		/// <returns></returns>
		protected override DataTable CreateInstance()
		{
			// Goes through the parameterless constructor, so the new instance starts with
			// obeyWeakRelations false.
			return new OrderDetailsTypedList();
		}

		/// <summary>Returns the amount of rows in this typed list</summary>
		[Browsable(false)]
		public override int Count 
		{
			get { return this.Rows.Count; }
		}

		/// <summary>Returns the hashtable with the custom properties of the typed list itself.</summary>
		public static Hashtable CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>Returns the hashtable with the custom properties of the typed list itself.</summary>
		[Browsable(false)]
		public virtual Hashtable CustomPropertiesOfType
		{
			get { return OrderDetailsTypedList.CustomProperties; }
		}

		/// <summary>Returns the Field Custom Properties for this typed list</summary>
		public static Hashtable FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>Returns the hashtable with the field custom properties of the typed list.</summary>
		[Browsable(false)]
		public virtual Hashtable FieldsCustomPropertiesOfType
		{
			get { return OrderDetailsTypedList.FieldsCustomProperties; }
		}

		/// <summary>Returns the row found on the index specified.</summary>
		public OrderDetailsRow this[int index]
		{
			// An index outside 0 to Count-1 throws IndexOutOfRangeException.
			get { return (OrderDetailsRow)this.Rows[index]; }
		}

		/// <summary>Returns all rows in this typed list, typed as OrderDetailsRows.</summary>
		public new OrderDetailsRow[] Select()
		{
			// The cast works on the array type GetRowType makes the base create; elements are not
			// converted.
			return (OrderDetailsRow[])base.Select();
		}

		/// <summary>Returns rows which obey the filter,
		/// typed as OrderDetailsRow.</summary>
		public new OrderDetailsRow[] Select(string filterExpression)
		{
			return (OrderDetailsRow[])base.Select(filterExpression);
		}

		/// <summary>Returns rows which obey the filter while sorting on the sort string specified,
		/// typed as OrderDetailsRow.</summary>
		public new OrderDetailsRow[] Select(string filterExpression, string sort)
		{
			return (OrderDetailsRow[])base.Select(filterExpression, sort);
		}

		/// <summary>Returns rows which obey the filter while sorting on the sort string specified and restricting the resulted rows to the
		/// states specified, typed as OrderDetailsRow.</summary>
		public new OrderDetailsRow[] Select(string filterExpression, string sort, System.Data.DataViewRowState recordStates)
		{
			return (OrderDetailsRow[])base.Select(filterExpression, sort, recordStates);
		}

		/// <summary>Gets the column OrderId in the data table. </summary>
		internal DataColumn OrderIdColumn
		{
			get { return _columnOrderId; }
		}
			
		/// <summary>Gets the column ProductId in the data table. </summary>
		internal DataColumn ProductIdColumn
		{
			get { return _columnProductId; }
		}
			
		/// <summary>Gets the column Quantity in the data table. </summary>
		internal DataColumn QuantityColumn
		{
			get { return _columnQuantity; }
		}
			
		/// <summary>Gets the column UnitPrice in the data table. </summary>
		internal DataColumn UnitPriceColumn
		{
			get { return _columnUnitPrice; }
		}
			
		/// <summary>Gets the column Discount in the data table. </summary>
		internal DataColumn DiscountColumn
		{
			get { return _columnDiscount; }
		}
			
	}
		
}
