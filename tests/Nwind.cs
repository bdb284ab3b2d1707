/*
 * Each call creates a new Nwind database by running the Nwind.sql script from the output folder on
 * a connection to a new temporary folder, then returns the connection string for adapters.
 * Configured does the same for the config file's connection string, once and lazily, so tests that
 * never read it never create it. SaveOrder and SaveDetail set the fields the tests read to fixed
 * or given values, save through the given adapter and return the saved entity.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.IO;
using LLBLGenTest;
using LLBLGenTest.DatabaseSpecific;
using LLBLGenTest.EntityClasses;

namespace Tests
{
	/// <summary>Makes Nwind databases in temporary folders from the shipped schema and saves rows into them.</summary>
	internal static class Nwind
	{
		/// <summary>
		/// Lazy runs this once, on the first read of Configured, and every later read returns the
		/// same string.
		/// </summary>
		private static readonly Lazy<string> _configured = new Lazy<string>(() =>
		{
			// DataDirectory is pointed at a fresh folder before the configured connection string
			// is opened.
			AppDomain.CurrentDomain.SetData("DataDirectory", NewFolder());
			return Create(ConfigurationManager.AppSettings["Main.ConnectionString"]);
		});

		/// <summary>The database that the config's Main.ConnectionString names, made once.</summary>
		internal static string Configured => _configured.Value;

		internal static string CreateDatabase() => Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(NewFolder(), "Nwind.mdb"));

		/// <summary>
		/// A GUID in N form gives a new folder on each call, and the trailing separator lets
		/// callers append a file name.
		/// </summary>
		private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName + Path.DirectorySeparatorChar;

		private static string Create(string connectionString)
		{
			using(OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				OleDbCommand command = (OleDbCommand)connection.CreateCommand();
				// The whole schema script is sent as one command.
				command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Nwind.sql"));
				command.ExecuteNonQuery();
			}
			// The connection string is returned unchanged so callers can pass it to
			// DataAccessAdapter.
			return connectionString;
		}

		internal static OrdersEntity SaveOrder(DataAccessAdapter adapter, string city, string country, DateTime? orderDate = null, int? employeeId = null)
		{
			OrdersEntity order = new OrdersEntity();
			order.Fields[(int)OrdersFieldIndex.CustomerId].CurrentValue = "ALFKI";
			// A null employeeId stores a null EmployeeId, which tests check through
			// IsEmployeeIdNull and FieldCompareNullPredicate.
			order.Fields[(int)OrdersFieldIndex.EmployeeId].CurrentValue = employeeId;
			// Orders given no date get a fixed default date.
			order.Fields[(int)OrdersFieldIndex.OrderDate].CurrentValue = orderDate ?? new DateTime(2026, 1, 5);
			order.Fields[(int)OrdersFieldIndex.ShipCity].CurrentValue = city;
			order.Fields[(int)OrdersFieldIndex.ShipCountry].CurrentValue = country;
			order.Fields[(int)OrdersFieldIndex.ShipPostalCode].CurrentValue = "3000";
			order.Fields[(int)OrdersFieldIndex.Freight].CurrentValue = 12.5m;
			// OrderId is left unset; the save fills in the identity, which callers read from the
			// returned entity.
			adapter.SaveEntity(order);
			return order;
		}

		internal static OrderDetailsEntity SaveDetail(DataAccessAdapter adapter, object orderId, int productId, short quantity)
		{
			OrderDetailsEntity detail = new OrderDetailsEntity();
			// orderId arrives as object, as read from a saved order's OrderId field.
			detail.Fields[(int)OrderDetailsFieldIndex.OrderId].CurrentValue = orderId;
			detail.Fields[(int)OrderDetailsFieldIndex.ProductId].CurrentValue = productId;
			detail.Fields[(int)OrderDetailsFieldIndex.UnitPrice].CurrentValue = 9.75m;
			detail.Fields[(int)OrderDetailsFieldIndex.Quantity].CurrentValue = quantity;
			detail.Fields[(int)OrderDetailsFieldIndex.Discount].CurrentValue = 0.25f;
			adapter.SaveEntity(detail);
			return detail;
		}
	}
}
