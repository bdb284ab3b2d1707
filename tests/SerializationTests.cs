/*
 * Round-trips typed lists, an entity and an entity collection through BinaryFormatter. It checks
 * that rows, values, null flags, entity state and the collection's factory all survive. RoundTrip
 * writes a graph to memory and reads it back as a new object of the same type.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using LLBLGenTest;
using LLBLGenTest.DatabaseSpecific;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.HelperClasses;
using LLBLGenTest.TypedListClasses;
using Xunit;

namespace Tests
{
	public class SerializationTests
	{
#pragma warning disable SYSLIB0011
		/// <summary>
		/// SYSLIB0011, the obsolescence warning for BinaryFormatter, is disabled around this
		/// method. The stream is rewound before reading because Deserialize starts at the current
		/// position.
		/// </summary>
		private static T RoundTrip<T>(T graph)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			using(MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, graph);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}
#pragma warning restore SYSLIB0011

		[Fact]
		public void TypedListsEntitiesAndCollectionsComeBackWhole()
		{
			using(DataAccessAdapter adapter = new DataAccessAdapter(Nwind.CreateDatabase()))
			{
				OrdersEntity saved = Nwind.SaveOrder(adapter, "Bern", "CH");
				Nwind.SaveDetail(adapter, saved.Fields["OrderId"].CurrentValue, 11, 3);
				OrdersTypedList orders = new OrdersTypedList();
				adapter.FetchTypedList(orders.GetFieldsInfo(), orders, orders.GetRelationInfo(), 0, null, true);
				OrderDetailsTypedList details = new OrderDetailsTypedList();
				adapter.FetchTypedList(details.GetFieldsInfo(), details, details.GetRelationInfo(), 0, null, true);
				EntityCollection<OrdersEntity> collection = new EntityCollection<OrdersEntity>(new OrdersEntityFactory());
				// A null bucket fetches all orders, here the single saved one.
				adapter.FetchEntityCollection(collection, null, 0, null);
				// The order is changed without saving, so the entity in the collection is dirty
				// before the round trip.
				collection[0].Fields[(int)OrdersFieldIndex.ShipCity].CurrentValue = "Basel";

				OrdersTypedList ordersBack = RoundTrip(orders);
				Assert.Equal((1, "Bern", "CH"), (ordersBack.Count, ordersBack[0].ShipCity, ordersBack[0].ShipCountry));
				// The null EmployeeId comes back as null, not as a stored value.
				Assert.True(ordersBack[0].IsEmployeeIdNull());
				OrderDetailsTypedList detailsBack = RoundTrip(details);
				Assert.Equal((11, (short)3), (detailsBack[0].ProductId, detailsBack[0].Quantity));

				OrdersEntity entityBack = RoundTrip(saved);
				// The saved entity keeps its name, its values and its state as neither new nor
				// dirty.
				Assert.Equal(("OrdersEntity", "Bern", false, false), (entityBack.LLBLGenProEntityName, entityBack.Fields["ShipCity"].CurrentValue, entityBack.IsNew, entityBack.IsDirty));
				EntityCollection<OrdersEntity> collectionBack = RoundTrip(collection);
				OrdersEntity changedBack = Assert.Single(collectionBack);
				// The unsaved change and its dirty flag come back.
				Assert.Equal(("Basel", true), (changedBack.Fields["ShipCity"].CurrentValue, changedBack.IsDirty));
				// The collection keeps an OrdersEntityFactory as EntityFactoryToUse.
				Assert.IsType<OrdersEntityFactory>(collectionBack.EntityFactoryToUse);
			}
		}
	}
}
