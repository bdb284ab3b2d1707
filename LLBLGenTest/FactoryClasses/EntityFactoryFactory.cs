using System;
namespace LLBLGenTest.FactoryClasses
{
	/// <summary>Factory to create EntityFactory instances.</summary>
	[System.Serializable]
	public static class EntityFactoryFactory
	{
		private static System.Collections.Generic.Dictionary<Type, SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2> _factoryPerType;

		/// <summary>Initializes the <see cref="EntityFactoryFactory"/> class.</summary>
		static EntityFactoryFactory()
		{
			_factoryPerType = new System.Collections.Generic.Dictionary<Type, SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2>();
			// Each EntityType value needs a case in GeneralEntityFactory.Create and its own entity
			// class. Otherwise a null entity or a duplicate Add throws, and in a static
			// constructor that becomes a TypeInitializationException on first use.
			foreach(int entityTypeValue in System.Enum.GetValues(typeof(LLBLGenTest.EntityType)))
			{
				SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 dummy = GeneralEntityFactory.Create((LLBLGenTest.EntityType)entityTypeValue);
				_factoryPerType.Add(dummy.GetType(), dummy.GetEntityFactory());
			}
		}
		

		/// <summary>returns the singleton instance of the factory for the entity type specified.</summary>
		/// <param name="typeOfEntity">The type of entity.</param>
		/// <returns>IEntityFactory2 instance for the entity type specified, or null if no such factory was found.</returns>
		public static SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 GetFactory(System.Type typeOfEntity)
		{
			SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 toReturn = null;
			_factoryPerType.TryGetValue(typeOfEntity, out toReturn);
			return toReturn;
		}
		
		/// <summary>returns the singleton instance of the factory for the entity type specified.</summary>
		/// <param name="typeOfEntity">The type of entity.</param>
		/// <returns>IEntityFactory2 instance for the entity type specified, or null if no such factory was found.</returns>
		public static SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 GetFactory(LLBLGenTest.EntityType typeOfEntity)
		{
			// Builds a throwaway entity on every call only to obtain its runtime type for the
			// lookup.
			return GetFactory(GeneralEntityFactory.Create(typeOfEntity).GetType());
		}
	}
}
