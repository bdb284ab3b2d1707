namespace LLBLGenTest.FactoryClasses
{
	/// <summary>Factory class for OrderDetailsEntity objects </summary>
	[System.Serializable]
	public class OrderDetailsEntityFactory : LLBLGenTest.FactoryClasses.EntityFactoryBase2
	{
		/// <summary>CTor</summary>
		public OrderDetailsEntityFactory() : base("OrderDetailsEntity", LLBLGenTest.EntityType.OrderDetailsEntity){ }
		
		/// <summary>Creates a new IEntity2 object, which will be an instance of OrderDetailsEntity</summary>
		/// <returns>A new, empty OrderDetailsEntity object</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 Create()
		{
			// Returns a new, empty entity on each call. The static constructor of
			// EntityFactoryFactory calls this once per type only to read the runtime type.
			SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 toReturn = new LLBLGenTest.EntityClasses.OrderDetailsEntity();
			return toReturn;
		}

		/// <summary>Creates a new IEntity2 object, using the fields object specified, which will be either an instance of OrderDetailsEntity or a subtype of OrderDetailsEntity. The fields object passed in will be mapped to the new entity object and the entity object will be
		/// initialized with the values of the fields.</summary>
		/// <param name="fields">The fields.</param>
		/// <returns>A new IEntity2 instance, which will be either an instance of OrderDetailsEntity or a subtype of OrderDetailsEntity, based on the field values passed in.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 Create(SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields)
		{
			// The fields instance goes straight to the entity constructor. This code always
			// produces OrderDetailsEntity, whatever the field values.
			SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 toReturn = new LLBLGenTest.EntityClasses.OrderDetailsEntity(fields);
			return toReturn;
		}
		
		/// <summary>Creates a new entity collection object which this entity factory can produce, specific per entity factory if applicable.</summary>
		/// <returns>A new, empty entity collection for OrderDetailsEntity objects</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2 CreateEntityCollection()
		{
			// The collection is given this factory instance, keeping it tied to OrderDetailsEntity
			// rather than to a factory looked up by type.
			return new LLBLGenTest.HelperClasses.EntityCollection<LLBLGenTest.EntityClasses.OrderDetailsEntity>(this);
		}
	}
}
