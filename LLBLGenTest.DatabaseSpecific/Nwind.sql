-- Nwind: the tables that PersistenceInfoProviderCore maps. OrderID of Orders is the auto-number.
CREATE TABLE [Orders] (
	[OrderID] INTEGER PRIMARY KEY AUTOINCREMENT,
	[CustomerID] TEXT(5),
	[EmployeeID] LONG,
	[OrderDate] DATETIME,
	[RequiredDate] DATETIME,
	[ShippedDate] DATETIME,
	[ShipVia] LONG,
	[Freight] CURRENCY,
	[ShipName] TEXT(40),
	[ShipAddress] TEXT(60),
	[ShipCity] TEXT(15),
	[ShipRegion] TEXT(15),
	[ShipPostalCode] TEXT(10),
	[ShipCountry] TEXT(15)
);
CREATE TABLE [Order Details] (
	[OrderID] LONG NOT NULL REFERENCES [Orders] ([OrderID]),
	[ProductID] LONG NOT NULL,
	[UnitPrice] CURRENCY NOT NULL,
	[Quantity] SHORT NOT NULL,
	[Discount] SINGLE NOT NULL,
	PRIMARY KEY ([OrderID], [ProductID])
);
