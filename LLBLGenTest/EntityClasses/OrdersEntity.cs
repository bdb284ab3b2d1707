using System;
using System.Runtime.Serialization;
using LLBLGenTest.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.EntityClasses
{
	/// <summary>Entity class which represents the entity 'Orders'.</summary>
	[Serializable]
	public class OrdersEntity : CommonEntityBase
	{
		/// <summary>CTor</summary>
		public OrdersEntity() : this(EntityFieldsFactory.CreateEntityFieldsObject(EntityType.OrdersEntity))
		{
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public OrdersEntity(IEntityFields2 fields) : base("OrdersEntity")
		{
			// The fields object is stored as given; the parameterless constructor supplies one
			// built by EntityFieldsFactory for EntityType.OrdersEntity.
			this.Fields = fields;
		}

		/// <summary>Protected CTor for deserialization</summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected OrdersEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Gets the entity factory which produces OrdersEntity instances.</summary>
		/// <returns>A new OrdersEntityFactory</returns>
		public override IEntityFactory2 GetEntityFactory()
		{
			// A new factory instance is created on every call rather than a shared one being
			// returned.
			IEntityFactory2 toReturn = new OrdersEntityFactory();
			return toReturn;
		}
	}
}
