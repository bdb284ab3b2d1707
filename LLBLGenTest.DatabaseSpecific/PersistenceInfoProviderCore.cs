/*
 * Builds the in-memory mapping between two entities and their tables, "Order Details" and "Orders"
 * in catalog "Nwind", schema "Default". The constructor runs Init once, and
 * PersistenceInfoProviderSingleton creates one instance that all DataAccessAdapter constructors
 * share. Each entity gets one element mapping followed by one field mapping per column.
 */
using System;

namespace LLBLGenTest.DatabaseSpecific
{
	using SD.LLBLGen.Pro.ORMSupportClasses;

	/// <summary>Build the persistence information provider containing all information to persist in memory entities.</summary>
	internal class PersistenceInfoProviderCore : PersistenceInfoProviderBase
	{
		/// <summary>CTor</summary>
		internal PersistenceInfoProviderCore()
		{
			// Init runs here, so the provider is fully filled before the singleton hands it out.
			Init();
		}

		/// <summary>Method which initializes the persistenceinfoprovider object.</summary>
		private void Init()
		{
			// The 2 here equals the number of entity mapping methods called below, so adding an
			// entity means changing both.
			this.InitClass(2);
			this.InitOrderDetailsEntityMappings();
			this.InitOrdersEntityMappings();
		}
		
		/// <summary>Inits OrderDetailsEntity's in element information setup</summary>
		private void InitOrderDetailsEntityMappings()
		{
			// The 5 equals the number of field mappings added after it, whose last arguments run
			// from 0 to 4.
			this.AddElementMapping("OrderDetailsEntity", "Nwind", @"Default", "Order Details", 5);
			// Entity field names differ from column names only in case, for example OrderId maps
			// to "OrderID". The final argument is the field's ordinal and must follow the sequence
			// 0, 1, 2, and so on.
			this.AddElementFieldMapping("OrderDetailsEntity", "OrderId", "OrderID", true, 3, 0, 0, 10, false, @"", null, typeof(int), 0);
			this.AddElementFieldMapping("OrderDetailsEntity", "ProductId", "ProductID", false, 3, 0, 0, 10, false, @"", null, typeof(int), 1);
			this.AddElementFieldMapping("OrderDetailsEntity", "UnitPrice", "UnitPrice", false, 6, 0, 2, 19, false, @"", null, typeof(decimal), 2);
			this.AddElementFieldMapping("OrderDetailsEntity", "Quantity", "Quantity", false, 2, 0, 0, 5, false, @"", null, typeof(Int16), 3);
			this.AddElementFieldMapping("OrderDetailsEntity", "Discount", "Discount", false, 4, 0, 0, 7, false, @"", null, typeof(Single), 4);
		}
		
		/// <summary>Inits OrdersEntity's in element information setup</summary>
		private void InitOrdersEntityMappings()
		{
			// The 14 matches the fourteen field mappings below, with ordinals from 0 to 13.
			this.AddElementMapping("OrdersEntity", "Nwind", @"Default", "Orders", 14);
			// OrderId is the only field in this file whose ninth argument is true and which
			// carries a non-empty string, @@IDENTITY, the SQL query for the last inserted identity
			// value.
			this.AddElementFieldMapping("OrdersEntity", "OrderId", "OrderID", false, 3, 0, 0, 10, true, @"@@IDENTITY", null, typeof(int), 0);
			// Fields CustomerId and EmployeeId likewise map to columns "CustomerID" and
			// "EmployeeID", which differ only in case.
			this.AddElementFieldMapping("OrdersEntity", "CustomerId", "CustomerID", true, 202, 5, 0, 0, false, @"", null, typeof(string), 1);
			this.AddElementFieldMapping("OrdersEntity", "EmployeeId", "EmployeeID", true, 3, 0, 0, 10, false, @"", null, typeof(int), 2);
			this.AddElementFieldMapping("OrdersEntity", "OrderDate", "OrderDate", true, 7, 0, 0, 0, false, @"", null, typeof(DateTime), 3);
			this.AddElementFieldMapping("OrdersEntity", "RequiredDate", "RequiredDate", true, 7, 0, 0, 0, false, @"", null, typeof(DateTime), 4);
			this.AddElementFieldMapping("OrdersEntity", "ShippedDate", "ShippedDate", true, 7, 0, 0, 0, false, @"", null, typeof(DateTime), 5);
			this.AddElementFieldMapping("OrdersEntity", "ShipVia", "ShipVia", true, 3, 0, 0, 10, false, @"", null, typeof(int), 6);
			this.AddElementFieldMapping("OrdersEntity", "Freight", "Freight", true, 6, 0, 2, 19, false, @"", null, typeof(decimal), 7);
			this.AddElementFieldMapping("OrdersEntity", "ShipName", "ShipName", true, 202, 40, 0, 0, false, @"", null, typeof(string), 8);
			this.AddElementFieldMapping("OrdersEntity", "ShipAddress", "ShipAddress", true, 202, 60, 0, 0, false, @"", null, typeof(string), 9);
			this.AddElementFieldMapping("OrdersEntity", "ShipCity", "ShipCity", true, 202, 15, 0, 0, false, @"", null, typeof(string), 10);
			this.AddElementFieldMapping("OrdersEntity", "ShipRegion", "ShipRegion", true, 202, 15, 0, 0, false, @"", null, typeof(string), 11);
			this.AddElementFieldMapping("OrdersEntity", "ShipPostalCode", "ShipPostalCode", true, 202, 10, 0, 0, false, @"", null, typeof(string), 12);
			this.AddElementFieldMapping("OrdersEntity", "ShipCountry", "ShipCountry", true, 202, 15, 0, 0, false, @"", null, typeof(string), 13);
		}
	}
}
