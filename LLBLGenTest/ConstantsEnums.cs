using System;

namespace LLBLGenTest
{
	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderDetails.</summary>
	public enum OrderDetailsFieldIndex
	{
		///<summary>OrderId. </summary>
		OrderId,
		///<summary>ProductId. </summary>
		ProductId,
		///<summary>UnitPrice. </summary>
		UnitPrice,
		///<summary>Quantity. </summary>
		Quantity,
		///<summary>Discount. </summary>
		Discount,
		/// <summary></summary>
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Orders.</summary>
	public enum OrdersFieldIndex
	{
		///<summary>OrderId. </summary>
		OrderId,
		///<summary>CustomerId. </summary>
		CustomerId,
		///<summary>EmployeeId. </summary>
		EmployeeId,
		///<summary>OrderDate. </summary>
		OrderDate,
		///<summary>RequiredDate. </summary>
		RequiredDate,
		///<summary>ShippedDate. </summary>
		ShippedDate,
		///<summary>ShipVia. </summary>
		ShipVia,
		///<summary>Freight. </summary>
		Freight,
		///<summary>ShipName. </summary>
		ShipName,
		///<summary>ShipAddress. </summary>
		ShipAddress,
		///<summary>ShipCity. </summary>
		ShipCity,
		///<summary>ShipRegion. </summary>
		ShipRegion,
		///<summary>ShipPostalCode. </summary>
		ShipPostalCode,
		///<summary>ShipCountry. </summary>
		ShipCountry,
		/// <summary></summary>
		AmountOfFields
	}

	/// <summary>Enum definition for all the entity types defined in this namespace. Used by the entityfields factory.</summary>
	public enum EntityType
	{
		///<summary>OrderDetails</summary>
		OrderDetailsEntity,
		///<summary>Orders</summary>
		OrdersEntity
	}
}
