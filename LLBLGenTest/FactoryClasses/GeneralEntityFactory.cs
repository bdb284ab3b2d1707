using System;
namespace LLBLGenTest.FactoryClasses
{
	/// <summary>Generic entity factory using one or more concrete factories to produce a concrete instance</summary>
	[System.Serializable]
	public class GeneralEntityFactory
	{
		/// <summary>Creates an entity instance using the concrete factory for the entitytype specified</summary>
		public static SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 Create(LLBLGenTest.EntityType entityTypeToCreate)
		{
			SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 factoryToUse = null;
			switch(entityTypeToCreate)
			{
				case EntityType.OrderDetailsEntity:
					factoryToUse = new LLBLGenTest.FactoryClasses.OrderDetailsEntityFactory();
					break;
				case EntityType.OrdersEntity:
					factoryToUse = new LLBLGenTest.FactoryClasses.OrdersEntityFactory();
					break;
				// Unlisted values fall through with no factory, so Create returns null instead of
				// throwing. Each new EntityType member needs a case here.
				default:
					break;
			}
			SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 toReturn = null;
			if(factoryToUse != null)
			{
				toReturn = factoryToUse.Create();
			}
			return toReturn;
		}
	}
}
