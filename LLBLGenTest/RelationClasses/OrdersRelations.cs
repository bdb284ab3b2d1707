namespace LLBLGenTest.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: Orders. </summary>
	public class OrdersRelations
	{
		/// <summary>CTor</summary>
		public OrdersRelations()
		{
		}

		/// <summary>Gets all relations of the OrdersEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> relations = new System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation>();
			// Each call builds a new list and, through the property getter, a new relation object.
			relations.Add(this.OrderDetailsEntityUsingOrderId);
			return relations;
		}

		/// <summary>Returns the relation object required to navigate to related entities of the subtype with the name specified through the relation target subtype specified. Used for prefetch path generation which uses a hierarchy instead of the entities directly (for when
		/// the relation is a m:1, 1:1 or 1:n where the target is the subtype foreign source entity side of a hierarchy). </summary>
		/// <param name="subTypeEntityName">Name of the sub type entity name.</param>
		/// <returns>a valid relation object which can be used in a prefetch path.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			// No sub type relations.
			return null;
		}


		/// <summary>Returns the relation object which models the relation sub type -> super type of the entity this factory produces. If no relation object is available
		/// for this relation, null is returned. Utility for prefetch path generation.</summary>
		/// <returns>a valid IEntityRelation if this factory produces entities for an entity type which resides in an hierarchy and isn't the root entity type, otherwise null</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation GetSuperTypeRelation()
		{
			// No super type relations.
			return null;
		}


		/// <summary>Gets a relation object modeling the relationship Orders 1:n -&gt; OrderDetails.OrderId </summary>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation OrderDetailsEntityUsingOrderId
		{
			get 
			{ 
				// A new EntityRelation is built on every get, so callers can alter the returned
				// instance without affecting others.
				SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.EntityRelation(SD.LLBLGen.Pro.ORMSupportClasses.RelationType.OneToMany, "OrderDetails", true);
				// The pair order puts the PK side first, Orders.OrderId then OrderDetails.OrderId,
				// matching the 1:n direction from Orders to OrderDetails.
				toReturn.AddEntityFieldPair(LLBLGenTest.HelperClasses.OrdersFields.OrderId, LLBLGenTest.HelperClasses.OrderDetailsFields.OrderId );
				toReturn.InheritanceInfoPkSideEntity = LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("OrdersEntity", true);
				// These entity names must match the ones passed to the factory base constructors.
				// The PK side passes true and the FK side false.
				toReturn.InheritanceInfoFkSideEntity = LLBLGenTest.HelperClasses.InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("OrderDetailsEntity", false);
				return toReturn;
			}
		}
	}
}
