/*
 * Checks the generated factories without touching a database. Entities made by type enum, by Type
 * or by factory get the field set the field info provider defines: 14 fields for Orders and 5 for
 * OrderDetails. Field factories report names, types, indexes and key flags. ElementCreator is
 * checked as a second route to the same factories, to resultset fields and to the inheritance info
 * provider.
 */
using System;
using System.Linq;
using LLBLGenTest;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Xunit;

namespace Tests
{
	public class FactoryTests
	{
		[Fact]
		public void FactoriesMakeEntitiesWithTheFieldsOfTheFieldInfoProvider()
		{
			Assert.IsType<OrdersEntity>(GeneralEntityFactory.Create(EntityType.OrdersEntity));
			Assert.Equal(14, new OrdersEntityFactory().Create().Fields.Count);
			Assert.Equal(5, new OrderDetailsEntity().Fields.Count);
			Assert.IsType<OrdersEntityFactory>(EntityFactoryFactory.GetFactory(typeof(OrdersEntity)));
			Assert.IsType<OrderDetailsEntityFactory>(EntityFactoryFactory.GetFactory(EntityType.OrderDetailsEntity));
			Assert.IsType<EntityCollection<OrderDetailsEntity>>(new OrderDetailsEntityFactory().CreateEntityCollection());

			IEntityFields2 details = EntityFieldsFactory.CreateEntityFieldsObject(EntityType.OrderDetailsEntity);
			// Only OrderId and ProductId are key fields, so OrderDetails has a two-part key.
			Assert.Equal(new[] { "OrderId", "ProductId", "UnitPrice", "Quantity", "Discount" }, details.Select(f => f.Name));
			Assert.Equal(new[] { true, true, false, false, false }, details.Select(f => f.IsPrimaryKey));
			Assert.Equal(typeof(short), details[(int)OrderDetailsFieldIndex.Quantity].DataType);
			IEntityField2 freight = EntityFieldFactory.Create(OrdersFieldIndex.Freight);
			// Freight sits at index 7 of the Orders fields.
			Assert.Equal(("Freight", typeof(decimal), 7, false), (freight.Name, freight.DataType, freight.FieldIndex, freight.IsPrimaryKey));
			Assert.True(EntityFieldFactory.Create("OrdersEntity", "OrderId").IsPrimaryKey);

			OrdersEntityFactory factory = new OrdersEntityFactory();
			IEntityFields2 fields = factory.CreateFields();
			fields[(int)OrdersFieldIndex.ShipCity].CurrentValue = "Bern";
			// Values set in the fields before Create are kept, and the new entity counts as both
			// new and dirty.
			IEntity2 order = factory.Create(fields);
			Assert.Equal("Bern", order.Fields["ShipCity"].CurrentValue);
			Assert.True(order.IsNew && order.IsDirty);
		}

		[Fact]
		public void ElementCreatorGivesFactoriesResultsetFieldsAndTheInheritanceInfoProvider()
		{
			ElementCreator creator = new ElementCreator();
			Assert.IsType<OrdersEntityFactory>(creator.GetFactory((int)EntityType.OrdersEntity));
			Assert.IsType<OrderDetailsEntityFactory>(creator.GetFactory(typeof(OrderDetailsEntity)));
			// Two slots are created and only index 1 is defined, yet Count still reports 2.
			IEntityFields2 fields = creator.CreateResultsetFields(2);
			fields.DefineField(OrdersFields.ShipCity, 1, "City", string.Empty, AggregateFunction.None);
			Assert.Equal(2, fields.Count);
			Assert.Equal("City", fields[1].Alias);
			// The creator hands out the singleton itself, not a new provider.
			Assert.Same(InheritanceInfoProviderSingleton.GetInstance(), creator.ObtainInheritanceInfoProviderInstance());
		}
	}
}
