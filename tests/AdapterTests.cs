/*
 * Exercises DataAccessAdapter against a real Nwind database. Each test saves rows through Nwind's
 * helpers, reads them back by key or through FetchTypedList, and asserts on field values, entity
 * state flags and connection state. FetchOrder is the shared lookup by primary key. It returns
 * null on a miss so tests can assert absence. One test uses the database named by configuration
 * instead, reached through the parameterless constructors; another reaches it through the COM+
 * context.
 */
using System;
using System.Data;
using LLBLGenTest;
using LLBLGenTest.DatabaseSpecific;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.TypedListClasses;
using Xunit;

namespace Tests
{
	public class AdapterTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test method, so every test starts from its own
		/// empty database where the first saved order gets OrderId 1.
		/// </summary>
		private readonly string _connectionString = Nwind.CreateDatabase();

		/// <summary>
		/// Only the OrderId key field is set. FetchEntity fills the rest from the row with that key
		/// and returns false when there is none, which becomes null here.
		/// </summary>
		private static OrdersEntity FetchOrder(DataAccessAdapter adapter, object orderId)
		{
			OrdersEntity order = new OrdersEntity();
			order.Fields[(int)OrdersFieldIndex.OrderId].CurrentValue = orderId;
			return adapter.FetchEntity(order) ? order : null;
		}

		[Fact]
		public void EachConstructorReachesTheDatabaseAndKeepsTheConnectionOpenWhenAsked()
		{
			// Reading Configured first creates the configured database that the parameterless
			// constructors below connect to.
			string configured = Nwind.Configured;
			// Covers the four constructor forms, with and without a connection string and with and
			// without the extra true; the first one is checked at the end to carry the configured
			// connection string.
			DataAccessAdapter[] adapters = { new DataAccessAdapter(), new DataAccessAdapter(true), new DataAccessAdapter(_connectionString), new DataAccessAdapter(_connectionString, true) };
			foreach(DataAccessAdapter adapter in adapters)
			{
				using(adapter)
				{
					OrdersEntity saved = Nwind.SaveOrder(adapter, "Bern", "CH");
					Assert.Equal("Bern", FetchOrder(adapter, saved.Fields["OrderId"].CurrentValue).Fields["ShipCity"].CurrentValue);
					// After a save and a fetch, the connection is still open only when
					// KeepConnectionOpen is set; otherwise it has already been closed again.
					Assert.Equal(adapter.KeepConnectionOpen ? ConnectionState.Open : ConnectionState.Closed, adapter.GetActiveConnection().State);
					adapter.CloseConnection();
					Assert.Equal(ConnectionState.Closed, adapter.GetActiveConnection().State);
				}
			}
			// The parameterless constructor took its connection string from configuration.
			Assert.Equal(configured, adapters[0].ConnectionString);
		}

		[Fact]
		public void OrdersTypedListHoldsTheSavedOrders()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				// Bern gets an explicit date and employee 4, while Lyon keeps SaveOrder's
				// defaults, including a null EmployeeId.
				OrdersEntity bern = Nwind.SaveOrder(adapter, "Bern", "CH", new DateTime(2026, 3, 1), 4);
				Nwind.SaveOrder(adapter, "Lyon", "FR");
				OrdersTypedList list = new OrdersTypedList();
				// The list supplies its own fields and relations, and no sort clause is passed;
				// the asserts below expect the rows in insert order, Bern first.
				adapter.FetchTypedList(list.GetFieldsInfo(), list, list.GetRelationInfo(), 0, null, true);

				Assert.Equal(2, list.Count);
				OrdersRow row = list[0];
				Assert.Equal((int)bern.Fields["OrderId"].CurrentValue, row.OrderId);
				// ALFKI and 3000 are the fixed values SaveOrder writes into every order.
				Assert.Equal(("ALFKI", 4, new DateTime(2026, 3, 1), "3000", "CH", "Bern"), (row.CustomerId, row.EmployeeId, row.OrderDate, row.ShipPostalCode, row.ShipCountry, row.ShipCity));
				Assert.True(list[1].IsEmployeeIdNull());
				// A null EmployeeId reads as 0 from the typed row rather than throwing, so
				// IsEmployeeIdNull is how to tell null from a stored 0.
				Assert.Equal(0, list[1].EmployeeId);
			}
		}

		[Fact]
		public void OrderDetailsTypedListHoldsTheSavedDetails()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				OrdersEntity order = Nwind.SaveOrder(adapter, "Bern", "CH");
				Nwind.SaveDetail(adapter, order.Fields["OrderId"].CurrentValue, 11, 3);
				OrderDetailsTypedList list = new OrderDetailsTypedList();
				adapter.FetchTypedList(list.GetFieldsInfo(), list, list.GetRelationInfo(), 0, null, true);

				// Select() with no filter returns the typed row array, and Assert.Single fails
				// unless exactly one detail came back.
				OrderDetailsRow row = Assert.Single(list.Select());
				// Price 9.75 and discount 0.25 are SaveDetail's fixed values. Quantity is a short
				// and Discount a float, so the tuple literals carry those types for equality to
				// hold.
				Assert.Equal(((int)order.Fields["OrderId"].CurrentValue, 11, (short)3, 9.75m, 0.25f), (row.OrderId, row.ProductId, row.Quantity, row.UnitPrice, row.Discount));
			}
		}

		[Fact]
		public void FetchedTypedListSelectsClonesAndCopies()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				Nwind.SaveOrder(adapter, "Bern", "CH");
				Nwind.SaveOrder(adapter, "Lyon", "FR");
				Nwind.SaveOrder(adapter, "Basel", "CH");
				OrdersTypedList list = new OrdersTypedList();
				adapter.FetchTypedList(list.GetFieldsInfo(), list, list.GetRelationInfo(), 0, null, true);

				// A filter alone keeps insert order, Bern before Basel; adding ShipCity as the
				// sort string puts them alphabetically, Basel first.
				Assert.Equal(new[] { "Bern", "Basel" }, Array.ConvertAll(list.Select("ShipCountry = 'CH'"), r => r.ShipCity));
				Assert.Equal(new[] { "Basel", "Bern" }, Array.ConvertAll(list.Select("ShipCountry = 'CH'", "ShipCity"), r => r.ShipCity));
				// Clone copies only the schema, 7 columns and no rows, and keeps the typed class,
				// so ImportRow can add a copy of the Lyon row. Copy takes the schema and all three
				// rows.
				OrdersTypedList clone = (OrdersTypedList)list.Clone();
				Assert.Equal((0, 7), (clone.Count, clone.Columns.Count));
				clone.ImportRow(list.Rows[1]);
				Assert.Equal("Lyon", clone[0].ShipCity);
				OrdersTypedList copy = (OrdersTypedList)list.Copy();
				Assert.Equal(3, copy.Count);
				Assert.Equal("Basel", copy[2].ShipCity);
			}
		}

		[Fact]
		public void FetchEntityFillsTheEntityByItsKeyOrReturnsFalse()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				object orderId = Nwind.SaveOrder(adapter, "Bern", "CH").Fields["OrderId"].CurrentValue;
				Nwind.SaveDetail(adapter, orderId, 11, 3);
				Nwind.SaveDetail(adapter, orderId, 12, 7);

				OrdersEntity order = FetchOrder(adapter, orderId);
				// Freight 12.5 and the date are SaveOrder's defaults, and a freshly fetched entity
				// is neither new nor dirty.
				Assert.Equal((12.5m, new DateTime(2026, 1, 5), false, false), (order.Fields["Freight"].CurrentValue, order.Fields["OrderDate"].CurrentValue, order.IsNew, order.IsDirty));
				OrderDetailsEntity detail = new OrderDetailsEntity();
				// OrderDetails is fetched by both key fields; product 12 picks the detail with
				// quantity 7, not the one with 3.
				detail.Fields[(int)OrderDetailsFieldIndex.OrderId].CurrentValue = orderId;
				detail.Fields[(int)OrderDetailsFieldIndex.ProductId].CurrentValue = 12;
				Assert.True(adapter.FetchEntity(detail));
				Assert.Equal((short)7, detail.Fields["Quantity"].CurrentValue);
				// Only one order exists, so the next id has no row and FetchOrder gives null.
				Assert.Null(FetchOrder(adapter, (int)orderId + 1));
			}
		}

		[Fact]
		public void SaveInsertsWithTheIdentityBackAndUpdatesOnlyChangedFields()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				OrdersEntity first = Nwind.SaveOrder(adapter, "Bern", "CH");
				OrdersEntity second = Nwind.SaveOrder(adapter, "Lyon", "FR");
				// In the fresh database, the identities read back into the saved entities are 1
				// and 2.
				Assert.Equal((1, 2), ((int)first.Fields["OrderId"].CurrentValue, (int)second.Fields["OrderId"].CurrentValue));
				Assert.False(second.IsNew || second.IsDirty);

				// Two separate copies of order 2, each changing a different field and saved in
				// turn. If the second save wrote every field, its stale ShipCountry FR would
				// overwrite the DE saved first; finding both Basel and DE shows only changed
				// fields are updated.
				OrdersEntity one = FetchOrder(adapter, 2);
				OrdersEntity other = FetchOrder(adapter, 2);
				other.Fields[(int)OrdersFieldIndex.ShipCountry].CurrentValue = "DE";
				adapter.SaveEntity(other);
				one.Fields[(int)OrdersFieldIndex.ShipCity].CurrentValue = "Basel";
				adapter.SaveEntity(one);
				Assert.False(one.IsDirty);

				OrdersEntity saved = FetchOrder(adapter, 2);
				Assert.Equal(("Basel", "DE"), (saved.Fields["ShipCity"].CurrentValue, saved.Fields["ShipCountry"].CurrentValue));
				// Order 1 still reads Bern, so the updates touched only the row with key 2.
				Assert.Equal("Bern", FetchOrder(adapter, 1).Fields["ShipCity"].CurrentValue);
			}
		}

		[Fact]
		public void DeleteRemovesTheRow()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				OrdersEntity order = Nwind.SaveOrder(adapter, "Bern", "CH");
				OrderDetailsEntity detail = Nwind.SaveDetail(adapter, order.Fields["OrderId"].CurrentValue, 11, 3);
				// The detail is deleted before the order it refers to, and each call returns true
				// for a row that existed.
				Assert.True(adapter.DeleteEntity(detail));
				Assert.True(adapter.DeleteEntity(order));
				Assert.Null(FetchOrder(adapter, order.Fields["OrderId"].CurrentValue));
				// Fetching by the deleted entities' keys now misses for both.
				Assert.False(adapter.FetchEntity(detail));
			}
		}

		[Fact]
		public void CommitKeepsAndRollbackUndoes()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				adapter.StartTransaction(IsolationLevel.ReadCommitted, "kept");
				OrdersEntity kept = Nwind.SaveOrder(adapter, "Bern", "CH");
				adapter.Commit();
				adapter.StartTransaction(IsolationLevel.ReadCommitted, "undone");
				OrdersEntity undone = Nwind.SaveOrder(adapter, "Lyon", "FR");
				Nwind.SaveDetail(adapter, undone.Fields["OrderId"].CurrentValue, 11, 3);
				// Rollback undoes the Lyon order and its detail, and leaves the connection closed.
				adapter.Rollback();
				Assert.Equal(ConnectionState.Closed, adapter.GetActiveConnection().State);
			}
			// A new adapter on the same database sees what was kept: no details, order 1 from the
			// committed transaction, and no order 2 from the rolled-back one.
			using(DataAccessAdapter adapter = new DataAccessAdapter(_connectionString))
			{
				OrderDetailsTypedList details = new OrderDetailsTypedList();
				adapter.FetchTypedList(details.GetFieldsInfo(), details, details.GetRelationInfo(), 0, null, true);
				Assert.Equal(0, details.Count);
				Assert.NotNull(FetchOrder(adapter, 1));
				Assert.Null(FetchOrder(adapter, 2));
			}
		}

		[Fact]
		public void ComPlusContextAdapterSavesAndFetches()
		{
			// Reading Configured creates the configured database first; the context's adapter is
			// given no connection string here.
			Assert.NotNull(Nwind.Configured);
			ComPlusAdapterContext context = new ComPlusAdapterContext();
			DataAccessAdapter adapter = (DataAccessAdapter)context.Adapter;
			object orderId = Nwind.SaveOrder(adapter, "Genf", "CH").Fields["OrderId"].CurrentValue;
			Assert.Equal("Genf", FetchOrder(adapter, orderId).Fields["ShipCity"].CurrentValue);
			// The active connection is the OleDbConnection type from System.Data.OleDb.
			Assert.IsType<System.Data.OleDb.OleDbConnection>(adapter.GetActiveConnection());
		}
	}
}
