using SD.LLBLGen.Pro.ORMSupportClasses;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.RelationClasses;
using LLBLGenTest.HelperClasses;

namespace LLBLGenTest.RelationClasses
{
	/// <summary>Dynamic relation implementation. Models a join between two entity sources specified in code.</summary>
	[System.Serializable]
	public class DynamicRelation : DynamicRelationBase
	{
		/// <summary>Initializes a new instance of the <see cref="DynamicRelation"/> class, for a singular derived table definition object.</summary>
		/// <param name="leftOperand">The left operand.</param>
		public DynamicRelation(DerivedTableDefinition leftOperand) : base()
		{
 			// InitClass takes the join type, left alias, right alias, on clause, left operand and
 			// right operand in that order. Here only the left operand is set, with JoinHint.None
 			// and empty aliases.
 			InitClass(JoinHint.None,  string.Empty,  string.Empty, null, leftOperand, null);
		}

		/// <summary>Initializes a new instance of the <see cref="DynamicRelation"/> class, between a derived table definition and a right operand (does not use aliasing).</summary>
		/// <param name="leftOperand">Left operand is a derived table source</param>
		/// <param name="joinType">Type of the join.</param>
		/// <param name="rightOperand">The right operand.</param>
		/// <param name="onClause">The on clause.</param>
		public DynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, DerivedTableDefinition rightOperand, IPredicate onClause) : base()
		{
			// Both aliases are left empty, and the operands are used as given.
			InitClass(joinType, string.Empty, string.Empty, onClause, leftOperand, rightOperand);
		}
		
		
		/// <summary>Initializes a new instance of the <see cref="DynamicRelation"/> class, between a derived table definition and a right operand entity.</summary>
		/// <param name="leftOperand">Left operand is a derived table source</param>
		/// <param name="joinType">Type of the join.</param>
		/// <param name="rightOperand">Right operand which should be used with the right operand alias.</param>
		/// <param name="aliasRightOperand">The alias of the right operand.</param>
		/// <param name="onClause">The on clause.</param>
		public DynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, EntityType rightOperand, string aliasRightOperand, IPredicate onClause) : base()
		{
			// The right operand is a new empty entity from GeneralEntityFactory that identifies
			// the entity type. An EntityType without a case there yields a null right operand.
			InitClass(joinType, string.Empty, aliasRightOperand, onClause, leftOperand, GeneralEntityFactory.Create(rightOperand));
		}
		

		/// <summary>Initializes a new instance of the <see cref="DynamicRelation"/> class, for target entities of type left operand and right operand, using an unlimited
		/// number of predicates which are And-ed together, optionally using the alias specified.</summary>
		/// <param name="leftOperand">Left operand which should be used with the left operand alias.</param>
		/// <param name="joinType">Type of the join.</param>
		/// <param name="rightOperand">Right operand which should be used with the right operand alias.</param>
		/// <param name="aliasLeftOperand">The alias of the left operand.</param>
		/// <param name="aliasRightOperand">The alias of the right operand.</param>
		/// <param name="onClause">The clauses which specify how Operand1 is joined to Operand2.</param>
		public DynamicRelation(EntityType leftOperand, JoinHint joinType, EntityType rightOperand, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause) : base()
		{
			// Both operands are created the same way, left then right, so the aliases apply to
			// fresh entity instances of the given types.
			InitClass(joinType, aliasLeftOperand,  aliasRightOperand, onClause, GeneralEntityFactory.Create(leftOperand), GeneralEntityFactory.Create(rightOperand));
		}

		/// <summary>
		/// Gets the inheritance provider.
		/// </summary>
		/// <returns>IInheritanceInfoProvider implementation.</returns>
		protected override IInheritanceInfoProvider GetInheritanceProvider()
		{
			// This is the same singleton that ElementCreator returns, so relations and factories
			// resolve hierarchies against one provider.
			return LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance();
		}
	}
}
