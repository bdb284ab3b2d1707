namespace LLBLGenTest.FactoryClasses
{
	/// <summary>
	/// Base Factory class of the project - hosts a set of base methods for all entity factory classes in the project, which is generic so 
	/// for a single entity type it calls into one or more hierarchy factory instances instead of creating new entities itself. This allows 
	/// an EntityFactory to return an entity for its target entity but can also return entities for different entity types. If the target of 
	/// the factory is a hierarchy using target per entity during a fetch query, the relies on the inheritance info provider singleton to 
	/// acquire an entity factory which produces the entity requested with the given fieldvalues.
	/// </summary>
	[System.Serializable]
	public class EntityFactoryBase2 : SD.LLBLGen.Pro.ORMSupportClasses.EntityFactoryCore2
	{
		/// <summary>
		/// Must equal the name the inheritance info provider knows the entity by, e.g.
		/// "OrdersEntity". Hierarchy relations, factory lookup and type filters all key on it.
		/// </summary>
		private string _entityName;
		private LLBLGenTest.EntityType _typeOfEntity;

		/// <summary>CTor</summary>
		public EntityFactoryBase2(string entityName, LLBLGenTest.EntityType typeOfEntity)
		{
			_entityName = entityName;
			// Subclasses set the name and the EntityType value independently. Both must name the
			// same entity, as OrdersEntityFactory passes "OrdersEntity" with
			// EntityType.OrdersEntity.
			_typeOfEntity = typeOfEntity;
		}
		
		
		/// <summary>Creates a new IEntityFields2 instance based the entity type of this factory</summary>
		/// <returns>A new, empty IEntityFields2 instance. If the factory represents an hierarchy, an instance based on the root type is returned.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 CreateFields()
		{
			return LLBLGenTest.FactoryClasses.EntityFieldsFactory.CreateEntityFieldsObject(_typeOfEntity);
		}

		/// <summary>Creates the entity instance based on the value specified</summary>
		/// <param name="entityTypeValue">Value indicating the entity type of the entity to create</param>
		/// <returns>IEntity2 instance with the PK set</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 CreateEntityFromEntityTypeValue(int entityTypeValue)
		{
			// This is not limited to this factory's own type. Any EntityType value is created
			// through GeneralEntityFactory, and a value without a case there returns null.
			return LLBLGenTest.FactoryClasses.GeneralEntityFactory.Create((LLBLGenTest.EntityType)entityTypeValue);
		}

		/// <summary>Creates the hierarchy relations for the entity this factory produces if it's for a hierarchy of entities. For non-hierarchy entities
		/// it returns null/Nothing</summary>
		/// <param name="objectAlias">The alias.</param>
		/// <returns>null if the target of the factory is not in a hierarchy, a valid IRelationCollection with the hierarchy relations for the entity name
		/// of this factory if the factory has a hierarchy as the target.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IRelationCollection CreateHierarchyRelations(string objectAlias)
		{
			return LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetHierarchyRelations(_entityName, objectAlias);
		}

		/// <summary>Retrieves the entity factory based on the field values specified</summary>
		/// <param name="fieldValues">The field values.</param>
		/// <param name="entityFieldStartIndexesPerEntity">The entity field start indexes per entity.</param>
		/// <returns>valid entity factory if an inheritance info is present for this factory and the factory represents an hierarchy, the entity would be of a different
		/// type than the one this factory produces entities for. If no entity factory was found who could create an entity based on the field values, this for is returned.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 GetEntityFactory(object[] fieldValues, System.Collections.Generic.Dictionary<string, int> entityFieldStartIndexesPerEntity)
		{
			SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 toReturn = (SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2)LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetEntityFactory(_entityName, fieldValues, entityFieldStartIndexesPerEntity);
			// When the provider finds no match, e.g. for an entity outside any hierarchy, this
			// factory is used instead, so the method never returns null.
			if(toReturn == null)
			{
				toReturn = this;
			}
			return toReturn;
		}

        /// <summary>Uses the inheritance info provider singleton instance to produce a valid predicate which filters on the entity type this factory represents. </summary>
        /// <param name="negate">True if the expression should be negated.</param>
        /// <param name="objectAlias">The alias.</param>
        /// <returns>Valid predicate expression if an inheritance hierarchy info object was available for the hierarchy represented by this factory, null/Nothing otherwise.</returns>
        public override SD.LLBLGen.Pro.ORMSupportClasses.IPredicateExpression GetEntityTypeFilter(bool negate, string objectAlias)
        {
            // ForEntityName returns _entityName, so this filters on the same name as the other
            // provider calls.
            return LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetEntityTypeFilter(this.ForEntityName, objectAlias, negate);
        }
        
        /// <summary>Gets the name of the entity the factory is for, or if this factory is for a hierarchy, the name of the root entity of the
        /// hierarchy.</summary>
        public override string ForEntityName
        {
		    get { return _entityName;}
	    }
    }
}
