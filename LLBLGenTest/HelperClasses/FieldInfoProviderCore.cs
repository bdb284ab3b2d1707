/*
 * Fills the base field-info provider from its constructor with one entry per field of the
 * OrderDetails and Orders entities: entity name, field name, .NET type, a key flag and the field's
 * position. Each position is the matching field index enum cast to int, so entries and enum
 * members must stay in step, and a field added to either enum needs a line here too.
 * FieldInfoProviderSingleton builds the one instance it hands out in its static constructor.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Build the field information provider containing the information of all entity fields: name, type, index and primary key.</summary>
	internal class FieldInfoProviderCore : FieldInfoProviderBase
	{
		/// <summary>CTor</summary>
		internal FieldInfoProviderCore()
		{
			// Registration runs inside the constructor, so the provider is complete before any
			// caller can reach it.
			Init();
		}

		/// <summary>Method which initializes the fieldinfoprovider object.</summary>
		private void Init()
		{
			this.InitOrderDetailsEntityInfos();
			this.InitOrdersEntityInfos();
		}

		/// <summary>Inits OrderDetailsEntity's FieldInfo objects</summary>
		private void InitOrderDetailsEntityInfos()
		{
			// OrderId and ProductId both pass true for the key flag, so an OrderDetails row is
			// identified by the pair; positions 0 to 4 stop short of
			// OrderDetailsFieldIndex.AmountOfFields, which is 5 and gets no entry.
			this.AddElementFieldInfo("OrderDetailsEntity", "OrderId", typeof(int), true, (int)OrderDetailsFieldIndex.OrderId);
			this.AddElementFieldInfo("OrderDetailsEntity", "ProductId", typeof(int), true, (int)OrderDetailsFieldIndex.ProductId);
			this.AddElementFieldInfo("OrderDetailsEntity", "UnitPrice", typeof(decimal), false, (int)OrderDetailsFieldIndex.UnitPrice);
			this.AddElementFieldInfo("OrderDetailsEntity", "Quantity", typeof(Int16), false, (int)OrderDetailsFieldIndex.Quantity);
			this.AddElementFieldInfo("OrderDetailsEntity", "Discount", typeof(Single), false, (int)OrderDetailsFieldIndex.Discount);
		}

		/// <summary>Inits OrdersEntity's FieldInfo objects</summary>
		private void InitOrdersEntityInfos()
		{
			// OrderId is the only Orders field with the key flag set; the fourteen entries cover
			// indexes 0 to 13, and AmountOfFields (14) gets none.
			this.AddElementFieldInfo("OrdersEntity", "OrderId", typeof(int), true, (int)OrdersFieldIndex.OrderId);
			this.AddElementFieldInfo("OrdersEntity", "CustomerId", typeof(string), false, (int)OrdersFieldIndex.CustomerId);
			this.AddElementFieldInfo("OrdersEntity", "EmployeeId", typeof(int), false, (int)OrdersFieldIndex.EmployeeId);
			this.AddElementFieldInfo("OrdersEntity", "OrderDate", typeof(DateTime), false, (int)OrdersFieldIndex.OrderDate);
			this.AddElementFieldInfo("OrdersEntity", "RequiredDate", typeof(DateTime), false, (int)OrdersFieldIndex.RequiredDate);
			this.AddElementFieldInfo("OrdersEntity", "ShippedDate", typeof(DateTime), false, (int)OrdersFieldIndex.ShippedDate);
			this.AddElementFieldInfo("OrdersEntity", "ShipVia", typeof(int), false, (int)OrdersFieldIndex.ShipVia);
			this.AddElementFieldInfo("OrdersEntity", "Freight", typeof(decimal), false, (int)OrdersFieldIndex.Freight);
			this.AddElementFieldInfo("OrdersEntity", "ShipName", typeof(string), false, (int)OrdersFieldIndex.ShipName);
			this.AddElementFieldInfo("OrdersEntity", "ShipAddress", typeof(string), false, (int)OrdersFieldIndex.ShipAddress);
			this.AddElementFieldInfo("OrdersEntity", "ShipCity", typeof(string), false, (int)OrdersFieldIndex.ShipCity);
			this.AddElementFieldInfo("OrdersEntity", "ShipRegion", typeof(string), false, (int)OrdersFieldIndex.ShipRegion);
			this.AddElementFieldInfo("OrdersEntity", "ShipPostalCode", typeof(string), false, (int)OrdersFieldIndex.ShipPostalCode);
			this.AddElementFieldInfo("OrdersEntity", "ShipCountry", typeof(string), false, (int)OrdersFieldIndex.ShipCountry);
		}
	}
}
