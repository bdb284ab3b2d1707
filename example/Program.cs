/*
 * Main drives everything through one DataAccessAdapter: it prepares the data folder and schema,
 * calls SaveOrder twice, then fills two typed lists and prints their rows. SaveOrder writes an
 * order before its detail, because the detail takes the order's OrderId.
 */
using System;
using System.Data.OleDb;
using System.IO;
using LLBLGenTest;
using LLBLGenTest.DatabaseSpecific;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.TypedListClasses;

namespace Example
{
	/// <summary>Makes the Nwind database from the shipped schema if it is missing, saves two orders with their details and prints both typed lists.</summary>
	public static class Program
	{
		public static void Main()
		{
			// DataDirectory is the app-domain value that |DataDirectory| in a connection string
			// stands for; it is set to the same temp folder the existence check below looks in,
			// before the adapter is built.
			AppDomain.CurrentDomain.SetData("DataDirectory", Path.GetTempPath());
			using(DataAccessAdapter adapter = new DataAccessAdapter())
			{
				// The script only runs when Nwind.mdb is missing, so a second run reuses the
				// existing tables and adds two more orders to them.
				if(!File.Exists(Path.Combine(Path.GetTempPath(), "Nwind.mdb")))
				{
					using(OleDbConnection connection = new OleDbConnection(adapter.ConnectionString))
					{
						connection.Open();
						OleDbCommand command = (OleDbCommand)connection.CreateCommand();
						command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Nwind.sql"));
						command.ExecuteNonQuery();
					}
				}
				SaveOrder(adapter, "3000", "Bern", "CH", 11, 3);
				SaveOrder(adapter, "69001", "Lyon", "FR", 42, 10);

				OrdersTypedList orders = new OrdersTypedList();
				adapter.FetchTypedList(orders.GetFieldsInfo(), orders, orders.GetRelationInfo(), 0, null, true);
				foreach(OrdersRow row in orders.Select())
				{
					Console.WriteLine("Order {0}: customer {1}, {2:yyyy-MM-dd}, ship to {3} {4}, {5}", row.OrderId, row.CustomerId, row.OrderDate, row.ShipPostalCode, row.ShipCity, row.ShipCountry);
				}
				OrderDetailsTypedList details = new OrderDetailsTypedList();
				adapter.FetchTypedList(details.GetFieldsInfo(), details, details.GetRelationInfo(), 0, null, true);
				foreach(OrderDetailsRow row in details.Select())
				{
					Console.WriteLine("Detail of order {0}: product {1}, {2} x {3}, discount {4}", row.OrderId, row.ProductId, row.Quantity, row.UnitPrice, row.Discount);
				}
			}
		}

		private static void SaveOrder(DataAccessAdapter adapter, string postalCode, string city, string country, int productId, short quantity)
		{
			OrdersEntity order = new OrdersEntity();
			order.Fields[(int)OrdersFieldIndex.CustomerId].CurrentValue = "ALFKI";
			order.Fields[(int)OrdersFieldIndex.OrderDate].CurrentValue = DateTime.Today;
			order.Fields[(int)OrdersFieldIndex.ShipPostalCode].CurrentValue = postalCode;
			order.Fields[(int)OrdersFieldIndex.ShipCity].CurrentValue = city;
			order.Fields[(int)OrdersFieldIndex.ShipCountry].CurrentValue = country;
			adapter.SaveEntity(order);

			OrderDetailsEntity detail = new OrderDetailsEntity();
			// OrderId is never set on the order; it is read back after SaveEntity, so the detail
			// takes whatever value the save left in that field.
			detail.Fields[(int)OrderDetailsFieldIndex.OrderId].CurrentValue = order.Fields[(int)OrdersFieldIndex.OrderId].CurrentValue;
			detail.Fields[(int)OrderDetailsFieldIndex.ProductId].CurrentValue = productId;
			// UnitPrice, Quantity and Discount get a decimal, a short and a float, the same types
			// FieldInfoProviderCore registers for these fields.
			detail.Fields[(int)OrderDetailsFieldIndex.UnitPrice].CurrentValue = 14.5m;
			detail.Fields[(int)OrderDetailsFieldIndex.Quantity].CurrentValue = quantity;
			detail.Fields[(int)OrderDetailsFieldIndex.Discount].CurrentValue = 0f;
			adapter.SaveEntity(detail);
		}
	}
}
