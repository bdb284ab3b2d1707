/*
 * Runs filters, relations and dynamic lists against a seeded Nwind database through one
 * DataAccessAdapter per test. Because every test gets a fresh database, the three seeded orders
 * have ids 1, 2 and 3. OrderIds turns a predicate, an optional sort and relations into an Orders
 * collection fetch and returns the ids in fetched order. Rows fetches chosen fields over one
 * relation into a plain DataTable and returns each row as sorted text. As and Fields build aliased
 * resultset fields for the dynamic relation tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LLBLGenTest;
using LLBLGenTest.DatabaseSpecific;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.HelperClasses;
using LLBLGenTest.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Xunit;

namespace Tests
{
	public class FilterTests : IDisposable
	{
		/// <summary>
		/// xUnit constructs the class for each test and calls Dispose after it, so every test has
		/// its own database and adapter.
		/// </summary>
		private readonly DataAccessAdapter _adapter = new DataAccessAdapter(Nwind.CreateDatabase());

		/// <summary>Order 1: Bern CH 2026-01-05, employee 1, product 11. Order 2: Basel CH 2026-02-01, no employee, products 11 and 12. Order 3: Lyon FR 2026-03-01, employee 5, product 12.</summary>
		public FilterTests()
		{
			// Orders are saved in this order so their identities match the summary: 1 Bern, 2
			// Basel, 3 Lyon.
			Nwind.SaveDetail(_adapter, Nwind.SaveOrder(_adapter, "Bern", "CH", new DateTime(2026, 1, 5), 1).Fields["OrderId"].CurrentValue, 11, 1);
			// Basel passes no employee, which leaves its EmployeeId null for the null tests.
			object second = Nwind.SaveOrder(_adapter, "Basel", "CH", new DateTime(2026, 2, 1)).Fields["OrderId"].CurrentValue;
			Nwind.SaveDetail(_adapter, second, 11, 2);
			Nwind.SaveDetail(_adapter, second, 12, 3);
			Nwind.SaveDetail(_adapter, Nwind.SaveOrder(_adapter, "Lyon", "FR", new DateTime(2026, 3, 1), 5).Fields["OrderId"].CurrentValue, 12, 4);
		}

		public void Dispose()
		{
			_adapter.Dispose();
		}

		private static EntityField2 As(EntityField2 field, string objectAlias)
		{
			// Sets the alias on the given field object itself and returns it, so a field can be
			// wrapped inline.
			field.ObjectAlias = objectAlias;
			return field;
		}

		private static IEntityFields2 Fields(params EntityField2[] fields)
		{
			ResultsetFields toReturn = new ResultsetFields(fields.Length);
			for(int i = 0; i < fields.Length; i++)
			{
				// Each field goes to its own index, named after the field and tagged with its
				// object alias, so the column is read from that aliased table or derived table.
				toReturn.DefineField(fields[i], i, fields[i].Name, fields[i].ObjectAlias, AggregateFunction.None);
			}
			return toReturn;
		}

		private List<int> OrderIds(IPredicate filter, ISortExpression sorter = null, params IRelation[] relations)
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(filter);
			// Every relation is added to the bucket so the filter may name fields of joined
			// entities.
			relations.ToList().ForEach(bucket.Relations.Add);
			EntityCollection<OrdersEntity> orders = new EntityCollection<OrdersEntity>(new OrdersEntityFactory());
			_adapter.FetchEntityCollection(orders, bucket, 0, sorter);
			// Ids keep the order the fetch returned; asserts that pass no sorter expect ascending
			// ids.
			return orders.Select(o => (int)o.Fields["OrderId"].CurrentValue).ToList();
		}

		private List<string> Rows(IEntityFields2 fields, IRelation relation)
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.Add(relation);
			DataTable table = new DataTable();
			// True as the last argument keeps duplicate rows; the dynamic list test passes false
			// and gets them merged.
			_adapter.FetchTypedList(fields, table, bucket, 0, null, true);
			// Each row becomes its values joined by spaces, such as "Basel 12", and the list is
			// sorted so asserts need not depend on join order.
			return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).OrderBy(r => r).ToList();
		}

		[Fact]
		public void CollectionFetchGivesTheMatchingEntitiesThroughEitherRelationInOrder()
		{
			// Selects CH orders, 1 and 2, that have a product 11 detail; each has exactly one such
			// detail, so each appears once.
			PredicateExpression filter = new PredicateExpression(new FieldCompareValuePredicate(OrdersFields.ShipCountry, ComparisonOperator.Equal, "CH"));
			filter.Add(new FieldCompareValuePredicate(OrderDetailsFields.ProductId, ComparisonOperator.Equal, 11));
			// Newest first by OrderDate puts order 2, which has the later date, before order 1.
			SortExpression newestFirst = new SortExpression(new SortClause(OrdersFields.OrderDate, SortOperator.Descending));
			Assert.Equal(new[] { 2, 1 }, OrderIds(filter, newestFirst, new OrdersRelations().OrderDetailsEntityUsingOrderId));

			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrdersFields.ShipCountry, ComparisonOperator.Equal, "FR"));
			// The reverse relation, from details to orders, filters details by their order's
			// country. Only order 3 is in FR, and it has the single product 12 detail.
			bucket.Relations.Add(new OrderDetailsRelations().OrdersEntityUsingOrderId);
			EntityCollection<OrderDetailsEntity> details = new EntityCollection<OrderDetailsEntity>(new OrderDetailsEntityFactory());
			_adapter.FetchEntityCollection(details, bucket, 0, null);
			OrderDetailsEntity detail = Assert.Single(details);
			Assert.Equal((3, 12, false), (detail.Fields["OrderId"].CurrentValue, detail.Fields["ProductId"].CurrentValue, detail.IsNew));
		}

		[Fact]
		public void EachPredicateTypeFiltersWithThePersistenceInfoTheAdapterSet()
		{
			DateTime february = new DateTime(2026, 2, 1);
			ComparisonOperator[] operators = { ComparisonOperator.Equal, ComparisonOperator.NotEqual, ComparisonOperator.GreaterThan, ComparisonOperator.GreaterEqual, ComparisonOperator.LesserThan, ComparisonOperator.LesserEqual };
			// Expected ids per operator against the february value, which is order 2's own date:
			// order 1's date is earlier and order 3's later, so for example GreaterEqual gives 2
			// and 3.
			int[][] byOperator = { new[] { 2 }, new[] { 1, 3 }, new[] { 3 }, new[] { 2, 3 }, new[] { 1 }, new[] { 1, 2 } };
			for(int i = 0; i < operators.Length; i++)
			{
				Assert.Equal(byOperator[i], OrderIds(new FieldCompareValuePredicate(OrdersFields.OrderDate, operators[i], february)));
			}
			// Order 2 is the only one without an employee.
			Assert.Equal(new[] { 2 }, OrderIds(new FieldCompareNullPredicate(OrdersFields.EmployeeId)));
			// A field as lower bound makes this OrderDate between itself and a bound after order
			// 2's date, so it holds for orders 1 and 2. The next line mirrors it with the field as
			// upper bound and a bound between orders 1 and 2, giving orders 2 and 3.
			Assert.Equal(new[] { 1, 2 }, OrderIds(new FieldBetweenPredicate(OrdersFields.OrderDate, OrdersFields.OrderDate, new DateTime(2026, 2, 15))));
			Assert.Equal(new[] { 2, 3 }, OrderIds(new FieldBetweenPredicate(OrdersFields.OrderDate, new DateTime(2026, 1, 20), OrdersFields.OrderDate)));
			// The pattern B% matches Bern and Basel.
			Assert.Equal(new[] { 1, 2 }, OrderIds(new FieldLikePredicate(OrdersFields.ShipCity, "B%")));
			// The range predicate matches ShipCity equal to Bern or to Lyon: orders 1 and 3.
			Assert.Equal(new[] { 1, 3 }, OrderIds(new FieldCompareRangePredicate(OrdersFields.ShipCity, "Bern", "Lyon")));
			// Compares two columns of the same row: only order 1 has OrderId equal to its
			// EmployeeId, and order 2's null employee never compares equal.
			Assert.Equal(new[] { 1 }, OrderIds(new FieldCompareExpressionPredicate(OrdersFields.OrderId, ComparisonOperator.Equal, new Expression(OrdersFields.EmployeeId))));

			PredicateExpression setFilter = new PredicateExpression(new FieldCompareValuePredicate(OrderDetailsFields.ProductId, ComparisonOperator.Equal, 12));
			setFilter.Add(new FieldCompareValuePredicate(OrdersFields.ShipCountry, ComparisonOperator.Equal, "CH"));
			RelationCollection setRelations = new RelationCollection { new OrderDetailsRelations().OrdersEntityUsingOrderId };
			// OrderId must be in a subquery over product 12 details, joined to orders to keep CH
			// ones, with its own sort and group by. Product 12 is on orders 2 and 3, and only
			// order 2 is in CH.
			FieldCompareSetPredicate inSet = new FieldCompareSetPredicate(OrdersFields.OrderId, OrderDetailsFields.OrderId, setFilter, setRelations, new SortExpression(new SortClause(OrderDetailsFields.OrderId, SortOperator.Ascending)), new GroupByCollection(OrderDetailsFields.OrderId));
			Assert.Equal(new[] { 2 }, OrderIds(inSet));
			// With no field to compare, the subquery acts as an existence test not tied to the
			// outer row. One product 12 detail makes every order match; with product 99 there is
			// none, so no order matches.
			Assert.Equal(new[] { 1, 2, 3 }, OrderIds(new FieldCompareSetPredicate(null, OrderDetailsFields.OrderId, new FieldCompareValuePredicate(OrderDetailsFields.ProductId, ComparisonOperator.Equal, 12), null, null, null)));
			Assert.Empty(OrderIds(new FieldCompareSetPredicate(null, OrderDetailsFields.OrderId, new FieldCompareValuePredicate(OrderDetailsFields.ProductId, ComparisonOperator.Equal, 99), null, null, null)));

			// AddWithOr joins the second predicate by OR: FR gives order 3 and the null employee
			// gives order 2.
			IPredicateExpression nested = new PredicateExpression(new FieldCompareValuePredicate(OrdersFields.ShipCountry, ComparisonOperator.Equal, "FR")).AddWithOr(new FieldCompareNullPredicate(OrdersFields.EmployeeId));
			Assert.Equal(new[] { 2, 3 }, OrderIds(nested));
			// Full text search is rejected with NotSupportedException.
			Assert.Throws<NotSupportedException>(() => OrderIds(new FieldFullTextSearchPredicate(OrdersFields.ShipCity, "Bern")));
		}

		[Fact]
		public void DynamicRelationsInEachFormJoinTheirOperands()
		{
			ElementCreator creator = new ElementCreator();
			// The join condition compares the two aliases, o for orders and od for details, so the
			// relation carries its own ON clause.
			IPredicate onOrder = new FieldCompareExpressionPredicate(As(OrdersFields.OrderId, "o"), ComparisonOperator.Equal, new Expression(As(OrderDetailsFields.OrderId, "od")));
			IEntityFields2 entityFields = Fields(As(OrdersFields.ShipCity, "o"), As(OrderDetailsFields.ProductId, "od"));
			// There is one row per detail: order 2 has two, orders 1 and 3 one each.
			string[] joined = { "Basel 11", "Basel 12", "Bern 11", "Lyon 12" };
			Assert.Equal(joined, Rows(entityFields, new DynamicRelation(EntityType.OrdersEntity, JoinHint.Inner, EntityType.OrderDetailsEntity, "o", "od", onOrder)));
			// The ElementCreator form names the entities by string and must give the same rows.
			Assert.Equal(joined, Rows(entityFields, creator.CreateDynamicRelation("OrdersEntity", JoinHint.Inner, "OrderDetailsEntity", "o", "od", onOrder)));

			// A Func gives every relation its own new derived table definition, selecting OrderId
			// and ShipCity of CH orders under the alias swiss.
			Func<DerivedTableDefinition> swiss = () => new DerivedTableDefinition(Fields(OrdersFields.OrderId, OrdersFields.ShipCity), "swiss", new PredicateExpression(new FieldCompareValuePredicate(OrdersFields.ShipCountry, ComparisonOperator.Equal, "CH")), null);
			IEntityFields2 swissCities = Fields(As(OrdersFields.ShipCity, "swiss"));
			// A derived table alone as the relation yields its own rows: orders 1 and 2.
			Assert.Equal(new[] { "Basel", "Bern" }, Rows(swissCities, new DynamicRelation(swiss())));
			Assert.Equal(new[] { "Basel", "Bern" }, Rows(swissCities, creator.CreateDynamicRelation(swiss())));

			RelationCollection detailRelations = new RelationCollection { new OrderDetailsRelations().OrdersEntityUsingOrderId };
			// The p12 derived table carries its own relation collection joining details to orders;
			// it yields orders 2 and 3.
			Func<DerivedTableDefinition> product12 = () => new DerivedTableDefinition(Fields(OrderDetailsFields.OrderId, OrderDetailsFields.ProductId), "p12", new PredicateExpression(new FieldCompareValuePredicate(OrderDetailsFields.ProductId, ComparisonOperator.Equal, 12)), detailRelations);
			IPredicate onTables = new FieldCompareExpressionPredicate(As(OrdersFields.OrderId, "swiss"), ComparisonOperator.Equal, new Expression(As(OrderDetailsFields.OrderId, "p12")));
			IEntityFields2 tableFields = Fields(As(OrdersFields.ShipCity, "swiss"), As(OrderDetailsFields.ProductId, "p12"));
			// swiss holds orders 1 and 2 and p12 holds orders 2 and 3, so the inner join keeps
			// only order 2: Basel with product 12.
			Assert.Equal(new[] { "Basel 12" }, Rows(tableFields, new DynamicRelation(swiss(), JoinHint.Inner, product12(), onTables)));
			Assert.Equal(new[] { "Basel 12" }, Rows(tableFields, creator.CreateDynamicRelation(swiss(), JoinHint.Inner, product12(), onTables)));

			IPredicate onDetails = new FieldCompareExpressionPredicate(As(OrdersFields.OrderId, "swiss"), ComparisonOperator.Equal, new Expression(As(OrderDetailsFields.OrderId, "od")));
			IEntityFields2 mixedFields = Fields(As(OrdersFields.ShipCity, "swiss"), As(OrderDetailsFields.Quantity, "od"));
			// Order 1 has a quantity 1 detail and order 2 has quantities 2 and 3; order 3 is not
			// in swiss.
			string[] swissDetails = { "Basel 2", "Basel 3", "Bern 1" };
			Assert.Equal(swissDetails, Rows(mixedFields, new DynamicRelation(swiss(), JoinHint.Inner, EntityType.OrderDetailsEntity, "od", onDetails)));
			Assert.Equal(swissDetails, Rows(mixedFields, creator.CreateDynamicRelation(swiss(), JoinHint.Inner, "OrderDetailsEntity", "od", onDetails)));
		}

		[Fact]
		public void DynamicListFetchesResultsetFieldsIntoAPlainDataTable()
		{
			// A second Bern CH order is added, so four orders hold only three distinct city and
			// country pairs.
			Nwind.SaveOrder(_adapter, "Bern", "CH");
			// Two slots are filled by DefineField with aliases, and those aliases become the
			// column names.
			IEntityFields2 fields = new ElementCreator().CreateResultsetFields(2);
			fields.DefineField(OrdersFields.ShipCity, 0, "City", string.Empty, AggregateFunction.None);
			fields.DefineField(OrdersFields.ShipCountry, 1, "Country", string.Empty, AggregateFunction.None);
			DataTable table = new DataTable();
			// False as the last argument merges duplicate rows, so the two Bern CH orders give one
			// row; sorting by city gives Basel, Bern, Lyon.
			_adapter.FetchTypedList(fields, table, new RelationPredicateBucket(), 0, new SortExpression(new SortClause(OrdersFields.ShipCity, SortOperator.Ascending)), false);

			Assert.Equal(new[] { "City", "Country" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(new[] { "Basel CH", "Bern CH", "Lyon FR" }, table.Rows.Cast<DataRow>().Select(r => r["City"] + " " + r["Country"]));
		}
	}
}
