using System;
using System.Data;
using LLBLGenTest.HelperClasses;

namespace LLBLGenTest.TypedListClasses
{
	/// <summary>
	/// TypedListRow Row class definition.<br/><br/>
	/// </summary>
	/// <remarks>Typed List are data inquiries without an target entity in mind. This means that data is fetched from more than one source, which can be various entities and/or non-entities. Typed lists are a fixed joined way of pulling data inquiries together. <br/></remarks>
	public class OrderDetailsRow : global::System.Data.DataRow
	{
        #region Class Member Declarations
		private OrderDetailsTypedList _parent;
        #endregion

		/// <summary>
		/// CTor. Constructs a new row using the rowbuilder passed in.
		/// </summary>
		/// <param name="rowBuilder">Row builder object to use when building this row</param>
		protected internal OrderDetailsRow(System.Data.DataRowBuilder rowBuilder) : base(rowBuilder)
		{
			// Caches the table as OrderDetailsTypedList so the accessors can reach its typed
			// columns. The cast throws if the row belongs to a table of any other type.
			this._parent = (OrderDetailsTypedList)this.Table;
		}

        #region Custom Properties
		/// <summary> Gets or sets the OrderId field. </summary>
		public global::System.Int32 OrderId
		{
			get
			{
				// A null column reads as the Int32 default from TypeDefaultValue instead of
				// throwing, so a null cannot be told from a stored value equal to that default.
				// Call IsOrderIdNull to tell them apart.
				if(this.IsOrderIdNull()) { return (int)TypeDefaultValue.GetDefaultValue(typeof(System.Int32)); }
				else { return (int)this[this._parent.OrderIdColumn]; }
			}
			// Assigning any value replaces a null, and a value-type property can never assign
			// null. SetOrderIdNull is the only way back to null.
			set { this[this._parent.OrderIdColumn] = value; }
		}
		/// <summary> Checks if the value of the field OrderId is null. </summary>
		public bool IsOrderIdNull()
		{
			return this.IsNull(this._parent.OrderIdColumn);
		}
		/// <summary> Sets the value of the field OrderId to null, which is the null representation for the type Int32.</summary>
		public void SetOrderIdNull()
		{
			// DataRow marks a column as null with DBNull, not with a C# null.
			this[this._parent.OrderIdColumn] = global::System.Convert.DBNull;
		}
		/// <summary> Gets or sets the ProductId field. </summary>
		public global::System.Int32 ProductId
		{
			get
			{
				if(this.IsProductIdNull()) { return (int)TypeDefaultValue.GetDefaultValue(typeof(System.Int32)); }
				else { return (int)this[this._parent.ProductIdColumn]; }
			}
			set { this[this._parent.ProductIdColumn] = value; }
		}
		/// <summary> Checks if the value of the field ProductId is null. </summary>
		public bool IsProductIdNull()
		{
			return this.IsNull(this._parent.ProductIdColumn);
		}
		/// <summary> Sets the value of the field ProductId to null, which is the null representation for the type Int32.</summary>
		public void SetProductIdNull()
		{
			this[this._parent.ProductIdColumn] = global::System.Convert.DBNull;
		}
		/// <summary> Gets or sets the Quantity field. </summary>
		public global::System.Int16 Quantity
		{
			get
			{
				// Quantity is held as Int16, so the unboxing cast must be to short. A cast of the
				// boxed value to int would throw.
				if(this.IsQuantityNull()) { return (short)TypeDefaultValue.GetDefaultValue(typeof(System.Int16)); }
				else { return (short)this[this._parent.QuantityColumn]; }
			}
			set { this[this._parent.QuantityColumn] = value; }
		}
		/// <summary> Checks if the value of the field Quantity is null. </summary>
		public bool IsQuantityNull()
		{
			return this.IsNull(this._parent.QuantityColumn);
		}
		/// <summary> Sets the value of the field Quantity to null, which is the null representation for the type Int16.</summary>
		public void SetQuantityNull()
		{
			this[this._parent.QuantityColumn] = global::System.Convert.DBNull;
		}
		/// <summary> Gets or sets the UnitPrice field. </summary>
		public global::System.Decimal UnitPrice
		{
			get
			{
				if(this.IsUnitPriceNull()) { return (decimal)TypeDefaultValue.GetDefaultValue(typeof(System.Decimal)); }
				else { return (decimal)this[this._parent.UnitPriceColumn]; }
			}
			set { this[this._parent.UnitPriceColumn] = value; }
		}
		/// <summary> Checks if the value of the field UnitPrice is null. </summary>
		public bool IsUnitPriceNull()
		{
			return this.IsNull(this._parent.UnitPriceColumn);
		}
		/// <summary> Sets the value of the field UnitPrice to null, which is the null representation for the type Decimal.</summary>
		public void SetUnitPriceNull()
		{
			this[this._parent.UnitPriceColumn] = global::System.Convert.DBNull;
		}
		/// <summary> Gets or sets the Discount field. </summary>
		public global::System.Single Discount
		{
			get
			{
				// The unboxing cast to float only succeeds if the column really stores Single
				// values.
				if(this.IsDiscountNull()) { return (float)TypeDefaultValue.GetDefaultValue(typeof(System.Single)); }
				else { return (float)this[this._parent.DiscountColumn]; }
			}
			set { this[this._parent.DiscountColumn] = value; }
		}
		/// <summary> Checks if the value of the field Discount is null. </summary>
		public bool IsDiscountNull()
		{
			return this.IsNull(this._parent.DiscountColumn);
		}
		/// <summary> Sets the value of the field Discount to null, which is the null representation for the type Single.</summary>
		public void SetDiscountNull()
		{
			this[this._parent.DiscountColumn] = global::System.Convert.DBNull;
		}
        #endregion

    }
}
