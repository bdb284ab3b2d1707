using System;
using LLBLGenTest.EntityClasses;
using LLBLGenTest.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.FactoryClasses
{
	/// <summary>
	/// Factory class for EntityField2 objects.
	/// </summary>
	public class EntityFieldFactory
	{
		/// <summary>Prevents a default instance of the EntityFieldFactory class from being created</summary>
		private EntityFieldFactory()
		{
		}

		/// <summary>Creates a new EntityField2 object for the field requested</summary>
		/// <param name="fieldIndex">Index of the field for which an EntityField2 object has to be created.</param>
		/// <returns>A new IEntityField2 object of the type the field requires.</returns>
		/// <remarks>The actual type is a subtype of IEntityField2, typed for the system type of the requested action.</remarks>
		public static IEntityField2 Create(OrderDetailsFieldIndex fieldIndex)
		{
			// The enum's int value is the position of the field within "OrderDetailsEntity", so
			// the order of OrderDetailsFieldIndex has to match that entity's registered field
			// order.
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo("OrderDetailsEntity", (int)fieldIndex));
		}

		/// <summary>Creates a new EntityField2 object for the field requested</summary>
		/// <param name="fieldIndex">Index of the field for which an EntityField2 object has to be created.</param>
		/// <returns>A new IEntityField2 object of the type the field requires.</returns>
		/// <remarks>The actual type is a subtype of IEntityField2, typed for the system type of the requested action.</remarks>
		public static IEntityField2 Create(OrdersFieldIndex fieldIndex)
		{
			// Each overload pairs its index enum with exactly one entity name, and here
			// OrdersFieldIndex is only valid against "OrdersEntity".
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo("OrdersEntity", (int)fieldIndex));
		}

		/// <summary>
		/// Creates a new EntityField2 with the meta data object specified for the field.
		/// </summary>
		/// <param name="objectName">Name of the object to which this field belongs. Object names are for example 'CustomerEntity' or 'OrderEntity'.</param>
		/// <param name="fieldName">name of the field for which the EntityField2 object is due.</param>
		/// <returns>An EntityField2 object with field definition information preset, meaning that the EntityField2 object contains all information about the field it is applied to.</returns>
		/// <remarks>The actual type is a subtype of IEntityField2, typed for the system type of the requested action.</remarks>
		public static IEntityField2 Create(string objectName, string fieldName)
		{
			// Looks the field up by name rather than by index. Each call wraps the field info in a
			// new EntityField2, so two callers never share a field instance.
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo(objectName, fieldName));
		}
	}
}
