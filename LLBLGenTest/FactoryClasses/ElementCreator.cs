namespace LLBLGenTest.FactoryClasses
{
	/// <summary>
	/// ElementCreator instance which creates elements using the static factories for this assembly. 
	/// </summary>
	public class ElementCreator : SD.LLBLGen.Pro.ORMSupportClasses.ElementCreatorBase, SD.LLBLGen.Pro.ORMSupportClasses.IElementCreator2
	{
	    #region GetFactory methods

        /// <summary>
	    /// Returns the Factory connected to the value specified. If the entity corresponding with this value doesn't have a factory, a runtime error is thrown.
        /// </summary>
        /// <param name="entityTypeValue">Entity Type Value.</param>
        /// <returns>IEntityFactory instance connected to the value specified</returns>
        public SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 GetFactory(int entityTypeValue)
		{
			// GetFactoryImpl hands back factories stored as IEntityFactory2, so this cast holds
			// for them; a null result passes through the cast as null.
			return (SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2)GetFactoryImpl(entityTypeValue);
		}


		/// <summary>
	    /// Returns the Factory connected to the Entity Type specified. If the domain class corresponding with this type doesn't have a factory, a runtime error is thrown.
        /// </summary>
        /// <param name="typeOfEntity">type of entity.</param>
        /// <returns>IEntityFactory instance connected to the type specified</returns>
        public SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 GetFactory(System.Type typeOfEntity)
		{
			// Lookup is by exact runtime type. A type that no EntityType value produces, including
			// a base or derived class of an entity, yields null rather than an error.
			return (SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2)GetFactoryImpl(typeOfEntity);
		}
	    #endregion
		
		#region CreateResultsetFields method
		/// <summary>
		/// Creates the resultset fields instance to use.
		/// </summary>
		/// <param name="numberOfFields">The number of fields.</param>
		/// <returns>ResultsetFields instance</returns>
		public SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 CreateResultsetFields(int numberOfFields)
		{
			// Resultset fields are not tied to an entity type, so only the slot count is passed
			// on.
			return new LLBLGenTest.HelperClasses.ResultsetFields(numberOfFields);
		}
		#endregion

		#region CreateDynamicRelation methods		
		/// <summary>
		/// Creates a dynamic relation instance which models a relation between two types which is described in the code, using an unlimited
		/// number of predicates which are And-ed together.
		/// </summary>
		/// <param name="leftOperand">Left operand is a derived table source</param>
		/// <returns>IDynamicRelation instance.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IDynamicRelation CreateDynamicRelation(SD.LLBLGen.Pro.ORMSupportClasses.DerivedTableDefinition leftOperand)
		{
			// Single-operand form with no join, no aliases and no on clause, only the derived
			// table itself.
			return new LLBLGenTest.RelationClasses.DynamicRelation(leftOperand);
		}
		

		/// <summary>
		/// Creates a dynamic relation instance which models a relation between a derived table definition and entity type specified, using an unlimited
		/// number of predicates which are And-ed together, optionally using the alias specified.</summary>
		/// <param name="leftOperand">Left operand is a derived table source</param>
		/// <param name="joinType">Type of the join. e.g. JoinHint.Inner </param>
		/// <param name="rightOperand">Right Operand Entity</param>
		/// <param name="onClause">On Clause with the relation</param>
		/// <returns>IDynamicRelation instance.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IDynamicRelation CreateDynamicRelation(SD.LLBLGen.Pro.ORMSupportClasses.DerivedTableDefinition leftOperand, SD.LLBLGen.Pro.ORMSupportClasses.JoinHint joinType, SD.LLBLGen.Pro.ORMSupportClasses.DerivedTableDefinition rightOperand, SD.LLBLGen.Pro.ORMSupportClasses.IPredicate onClause)
		{
			return new LLBLGenTest.RelationClasses.DynamicRelation(leftOperand, joinType, rightOperand, onClause);
		}
		

		/// <summary>
		/// Creates a dynamic relation instance which models a relation between a derived table definition and entity type specified, using an unlimited
		/// number of predicates which are And-ed together, optionally using the alias specified.</summary>
		/// <param name="leftOperand">Left operand is a derived table source</param>
		/// <param name="joinType">Type of the join. e.g. JoinHint.Inner </param>
		/// <param name="rightOperandEntityName">Name of the targeted entity type on the right operand of the relation</param>
		/// <param name="aliasRightOperand">The alias of the right operand.</param>
		/// <param name="onClause">On Clause with the relation</param>
		/// <returns>IDynamicRelation instance.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IDynamicRelation CreateDynamicRelation(SD.LLBLGen.Pro.ORMSupportClasses.DerivedTableDefinition leftOperand, SD.LLBLGen.Pro.ORMSupportClasses.JoinHint joinType, string rightOperandEntityName, string aliasRightOperand, SD.LLBLGen.Pro.ORMSupportClasses.IPredicate onClause)
		{
			// Enum.Parse is case-sensitive here. The name must match an EntityType member exactly,
			// e.g. "OrdersEntity". An unknown name throws ArgumentException and null throws
			// ArgumentNullException. Numeric strings also parse, and they are accepted even
			// without a matching member.
			return new LLBLGenTest.RelationClasses.DynamicRelation(leftOperand, joinType, (LLBLGenTest.EntityType)System.Enum.Parse(typeof(LLBLGenTest.EntityType), rightOperandEntityName, false), aliasRightOperand, onClause);
		}


		/// <summary>
		/// Creates a dynamic relation instance which models a relation between two entity types specified, using an unlimited
		/// number of predicates which are And-ed together, optionally using the aliases specified.</summary>
		/// <param name="leftOperandEntityName">Name of the targeted entity type on the left operand of the relation</param>
		/// <param name="joinType">Type of the join. e.g. JoinHint.Inner </param>
		/// <param name="rightOperandEntityName">Name of the targeted entity type on the right operand of the relation</param>
		/// <param name="aliasLeftOperand">The alias of the left operand.</param>
		/// <param name="aliasRightOperand">The alias of the right operand.</param>
		/// <param name="onClause">On Clause with the relation</param>
		/// <returns>IDynamicRelation instance.</returns>
		public override SD.LLBLGen.Pro.ORMSupportClasses.IDynamicRelation CreateDynamicRelation(string leftOperandEntityName, SD.LLBLGen.Pro.ORMSupportClasses.JoinHint joinType, string rightOperandEntityName, string aliasLeftOperand, string aliasRightOperand, SD.LLBLGen.Pro.ORMSupportClasses.IPredicate onClause)
		{
			// Both names are parsed the same case-sensitive way, left first, so a bad left name
			// throws before the right one is examined. The aliases pass through as given.
			return new LLBLGenTest.RelationClasses.DynamicRelation((LLBLGenTest.EntityType)System.Enum.Parse(typeof(LLBLGenTest.EntityType), leftOperandEntityName, false), joinType, (LLBLGenTest.EntityType)System.Enum.Parse(typeof(LLBLGenTest.EntityType), rightOperandEntityName, false), aliasLeftOperand, aliasRightOperand, onClause);
		}
		#endregion

        /// <summary>
        /// Obtains the static instance of the inheritance info provider singleton for this assembly
        /// </summary>
        /// <returns>singleton instance</returns>
        public override SD.LLBLGen.Pro.ORMSupportClasses.IInheritanceInfoProvider ObtainInheritanceInfoProviderInstance()
        {
            // This is the same singleton that the factories and DynamicRelation query, so all of
            // them share one view of the hierarchies.
            return LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance();
        }
	    
	    /// <summary>
		/// Returns the Factory connected to the value specified. If the domain class corresponding with this value doesn't have a factory, a runtime error is thrown.
        /// </summary>
        /// <param name="entityTypeValue">Entity Type Value.</param>
        /// <returns>IEntityFactory2 instance connected to the value specified</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactoryCore GetFactoryImpl(int entityTypeValue)
		{
			// The int is cast to EntityType without a range check. A value with no case in
			// GeneralEntityFactory.Create makes EntityFactoryFactory.GetFactory call GetType on a
			// null entity, which throws NullReferenceException.
			return LLBLGenTest.FactoryClasses.EntityFactoryFactory.GetFactory((LLBLGenTest.EntityType)entityTypeValue);
		}
		
		
		/// <summary>
		/// Returns the Factory connected to the type specified. If the domain class corresponding with this value doesn't have a factory, a runtime error is thrown.
        /// </summary>
        /// <param name="typeOfEntity">type of entity.</param>
        /// <returns>IEntityFactory2 instance connected to the type specified</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactoryCore GetFactoryImpl(System.Type typeOfEntity)
		{
			// Unlike the int overload, an unknown type gives null here, not an exception.
			return LLBLGenTest.FactoryClasses.EntityFactoryFactory.GetFactory(typeOfEntity);
		}
	}
}
