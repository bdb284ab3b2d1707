using System;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.FactoryClasses
{
	/// <summary>
	/// Factory class for IEntityFields2 objects.
	/// </summary>
	public class EntityFieldsFactory
	{
		/// <summary> private CTor</summary>
		private EntityFieldsFactory()
		{
			// empty
		}
		
		/// <summary> Creates a new IEntityFields2 object which contains the field definitions for the entity of the type passed in.</summary>
		/// <param name="relatedEntityType">Type identifying the entity for which an IEntityFields2 object has to be fetched.</param>
		/// <returns>an IEntityFields2 object with all EntityField2 objects for the entity type passed in preset or null if not found</returns>
		public static IEntityFields2 CreateEntityFieldsObject(EntityType relatedEntityType)
		{
			// Stays null for any EntityType without a case below, so callers must handle a null
			// result.
			IEntityFields2 toReturn = null;
			IInheritanceInfoProvider inheritanceInfoProviderToUse = InheritanceInfoProviderSingleton.GetInstance();
			IFieldInfoProvider fieldInfoProviderToUse = FieldInfoProviderSingleton.GetInstance();
			// Only the two entity types listed here are supported. A new entity type needs its own
			// case, or it falls through to default and yields null.
			switch(relatedEntityType)
			{
				case EntityType.OrderDetailsEntity:
					// The inheritance provider is passed in so the fields object is built with the
					// entity's hierarchy information.
					toReturn = fieldInfoProviderToUse.GetEntityFields(inheritanceInfoProviderToUse, "OrderDetailsEntity");
					break;
				case EntityType.OrdersEntity:
					toReturn = fieldInfoProviderToUse.GetEntityFields(inheritanceInfoProviderToUse, "OrdersEntity");
					break;
				default:
					break;
			}

			return toReturn;
		}

		/// <summary>
		/// Populates a field array with all field definitions available for the entity type passed into the call.
		/// This method is used by the factory class of the entity to de-serialize an entity's entity fields and fill it with field definitions.
		/// </summary>
		/// <param name="entityName">Name of the entity for which to populate the array.</param>
		/// <returns>populated array of EntityField2 objects</returns>
		/// <remarks>Pre: only to be used inside the de-serialization constructor of EntityFields2 per entity.</remarks>
		internal static IEntityFieldCore[] CreateFields(string entityName)
		{
			IFieldInfoProvider fieldInfoProviderToUse = FieldInfoProviderSingleton.GetInstance();
			// Returns a plain array of field definitions, not an IEntityFields2 object, for the
			// deserialization constructor to fill.
			return fieldInfoProviderToUse.GetEntityFieldsArray(entityName);
		}
	}
}
