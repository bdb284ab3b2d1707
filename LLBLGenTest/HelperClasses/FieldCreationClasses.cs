using SD.LLBLGen.Pro.ORMSupportClasses;
using LLBLGenTest.FactoryClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Field Creation Class for entity OrderDetailsEntity</summary>
	public partial class OrderDetailsFields
	{
		/// <summary>Creates a new OrderDetailsEntity.OrderId field instance</summary>
		public static EntityField2 OrderId
		{
			// Each read calls the factory again instead of caching a field. The cast throws
			// InvalidCastException if the factory's result is not an EntityField2.
			get { return (EntityField2)EntityFieldFactory.Create(OrderDetailsFieldIndex.OrderId); }
		}
		/// <summary>Creates a new OrderDetailsEntity.ProductId field instance</summary>
		public static EntityField2 ProductId
		{
			// The property name and the OrderDetailsFieldIndex member must stay paired; the same
			// enum value is the index FieldInfoProviderCore registers for this field.
			get { return (EntityField2)EntityFieldFactory.Create(OrderDetailsFieldIndex.ProductId); }
		}
		/// <summary>Creates a new OrderDetailsEntity.UnitPrice field instance</summary>
		public static EntityField2 UnitPrice
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrderDetailsFieldIndex.UnitPrice); }
		}
		/// <summary>Creates a new OrderDetailsEntity.Quantity field instance</summary>
		public static EntityField2 Quantity
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrderDetailsFieldIndex.Quantity); }
		}
		/// <summary>Creates a new OrderDetailsEntity.Discount field instance</summary>
		public static EntityField2 Discount
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrderDetailsFieldIndex.Discount); }
		}
	}

	/// <summary>Field Creation Class for entity OrdersEntity</summary>
	public partial class OrdersFields
	{
		/// <summary>Creates a new OrdersEntity.OrderId field instance</summary>
		public static EntityField2 OrderId
		{
			// Each read asks the factory again, so no field instance is shared between callers
			// through this property.
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.OrderId); }
		}
		/// <summary>Creates a new OrdersEntity.CustomerId field instance</summary>
		public static EntityField2 CustomerId
		{
			// The property name and the OrdersFieldIndex member must stay paired; the same enum
			// value is the index FieldInfoProviderCore registers for this field.
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.CustomerId); }
		}
		/// <summary>Creates a new OrdersEntity.EmployeeId field instance</summary>
		public static EntityField2 EmployeeId
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.EmployeeId); }
		}
		/// <summary>Creates a new OrdersEntity.OrderDate field instance</summary>
		public static EntityField2 OrderDate
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.OrderDate); }
		}
		/// <summary>Creates a new OrdersEntity.ShipCity field instance</summary>
		public static EntityField2 ShipCity
		{
			// These seven properties are exactly the fields OrdersTypedList.BuildResultset
			// defines.
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.ShipCity); }
		}
		/// <summary>Creates a new OrdersEntity.ShipPostalCode field instance</summary>
		public static EntityField2 ShipPostalCode
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.ShipPostalCode); }
		}
		/// <summary>Creates a new OrdersEntity.ShipCountry field instance</summary>
		public static EntityField2 ShipCountry
		{
			get { return (EntityField2)EntityFieldFactory.Create(OrdersFieldIndex.ShipCountry); }
		}
	}
}
