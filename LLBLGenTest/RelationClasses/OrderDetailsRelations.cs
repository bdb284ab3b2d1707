using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using LLBLGenTest.FactoryClasses;
using LLBLGenTest.HelperClasses;
using LLBLGenTest.EntityClasses;
using LLBLGenTest;

namespace LLBLGenTest.RelationClasses
{
	/// <summary>
	/// Implements the relations factory for the entity: OrderDetails. 
	/// </summary>
	public class OrderDetailsRelations
	{
		/// <summary>CTor</summary>
		public OrderDetailsRelations()
		{
		}

		/// <summary>Gets all relations of the OrderDetailsEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public virtual List<IEntityRelation> GetAllRelations() 
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			// This is the entity's only relation, so the returned list always holds exactly one
			// item.
			toReturn.Add(this.OrdersEntityUsingOrderId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailsEntity and OrdersEntity over the m:1 relation they have, using the relation between the fields: OrderDetails.OrderId - Orders.OrderId</summary>
		public virtual IEntityRelation OrdersEntityUsingOrderId
		{
			get
			{
				// A new relation object is built on every get, so a caller can change it without
				// affecting other callers.
				IEntityRelation toReturn = new EntityRelation(RelationType.ManyToOne, "Orders", false);
				// The PK side field, Orders.OrderId, comes first and the FK side field,
				// OrderDetails.OrderId, second.
				toReturn.AddEntityFieldPair<EntityField2>(OrdersFields.OrderId, OrderDetailsFields.OrderId);
				// Orders is the PK side and OrderDetails the FK side, matching the field pair
				// above.
				toReturn.InheritanceInfoPkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("OrdersEntity", false);
				toReturn.InheritanceInfoFkSideEntity = InheritanceInfoProviderSingleton.GetInstance().GetInheritanceInfo("OrderDetailsEntity", true);
				return toReturn;
			}
		}
		/// <summary>Returns always null, as OrderDetailsEntity is not subtyped.</summary>
		public virtual IEntityRelation GetSubTypeRelation(string subTypeEntityName)
		{
			return null;
		}
		/// <summary>Returns always null, as OrderDetailsEntity is not subtyped.</summary>
		public virtual IEntityRelation GetSuperTypeRelation()
		{
			return null;
		}
	}
}
