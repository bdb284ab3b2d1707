namespace LLBLGenTest.FactoryClasses
{
	/// <summary>Factory class for OrdersEntity objects </summary>
	[System.Serializable]
	public class OrdersEntityFactory : LLBLGenTest.FactoryClasses.EntityFactoryBase2
	{
		/// <summary>CTor</summary>
		public OrdersEntityFactory() : base("OrdersEntity", LLBLGenTest.EntityType.OrdersEntity){ }
		
		/// <summary>Creates a new IEntity2 object, which will be an instance of OrdersEntity</summary>
		/// <returns>A new, empty OrdersEntity object</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 Create()
		{
			// GeneralEntityFactory also reaches this whenever an OrdersEntity operand or lookup
			// type is needed, and each call returns a separate instance.
			SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 toReturn = new LLBLGenTest.EntityClasses.OrdersEntity();
			return toReturn;
		}

		/// <summary>Creates a new IEntity2 object, using the fields object specified, which will be either an instance of OrdersEntity or a subtype of OrdersEntity. The fields object passed in will be mapped to the new entity object and the entity object will be
		/// initialized with the values of the fields.</summary>
		/// <param name="fields">The fields.</param>
		/// <returns>A new IEntity2 instance, which will be either an instance of OrdersEntity or a subtype of OrdersEntity, based on the field values passed in.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 Create(SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields)
		{
			// Always builds OrdersEntity from the given fields. No field value selects a different
			// class here.
			SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 toReturn = new LLBLGenTest.EntityClasses.OrdersEntity(fields);
			return toReturn;
		}
		
		/// <summary>Creates a new entity collection object which this entity factory can produce, specific per entity factory if applicable.</summary>
		/// <returns>A new, empty entity collection for OrdersEntity objects</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2 CreateEntityCollection()
		{
			// The collection is typed to OrdersEntity and handed this factory instance.
			return new LLBLGenTest.HelperClasses.EntityCollection<LLBLGenTest.EntityClasses.OrdersEntity>(this);
		}
	}
}
