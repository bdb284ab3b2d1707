using LLBLGenTest.EntityClasses;
using LLBLGenTest.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>
	/// Implementation of the inheritance info provider interface for structures found in the SelfServicing DbProvider
	/// </summary>
	internal class InheritanceInfoProviderCore : InheritanceInfoProviderBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		internal InheritanceInfoProviderCore()
		{
			// The hierarchy store is built once, at construction, so later lookups read an already
			// populated store.
			Init();
		}

		/// <summary>
		/// Intializes the datastructures used by this provider.
		/// </summary>
		private void Init()
		{
			base.BuildHierarchyInfoStore();
		}

		/// <summary>
		/// Gets the entity fields implementation for the entity with the name specified.
		/// </summary>
		/// <param name="entityName">Name of the entity.</param>
		/// <returns>
		/// field definition array
		/// </returns>
		public override IEntityFieldCore[] GetEntityFields(string entityName)
		{
			// Delegates to the factory so that inheritance handling sees the same field
			// definitions as entity creation.
			return EntityFieldsFactory.CreateFields(entityName);
		}
	}
}
