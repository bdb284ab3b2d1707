using System;
using System.Runtime.Serialization;
using LLBLGenTest.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.EntityClasses
{
	/// <summary>Entity class which represents the entity 'OrderDetails'.</summary>
	[Serializable]
	public class OrderDetailsEntity : CommonEntityBase
	{
		/// <summary>CTor</summary>
		public OrderDetailsEntity() : this(EntityFieldsFactory.CreateEntityFieldsObject(EntityType.OrderDetailsEntity))
		{
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public OrderDetailsEntity(IEntityFields2 fields) : base("OrderDetailsEntity")
		{
			// The fields object is stored as given; the parameterless constructor supplies one
			// built by EntityFieldsFactory for EntityType.OrderDetailsEntity.
			this.Fields = fields;
		}

		/// <summary>Protected CTor for deserialization</summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected OrderDetailsEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Gets the entity factory which produces OrderDetailsEntity instances.</summary>
		/// <returns>A new OrderDetailsEntityFactory</returns>
		public override IEntityFactory2 GetEntityFactory()
		{
			// A new factory instance is created on every call rather than a shared one being
			// returned.
			IEntityFactory2 toReturn = new OrderDetailsEntityFactory();
			return toReturn;
		}
	}
}
