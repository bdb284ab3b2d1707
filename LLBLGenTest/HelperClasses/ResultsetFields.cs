using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Class to define dynamic resultsets, like the fields of a typed list or a dynamic list.</summary>
	public class ResultsetFields : EntityFields2
	{
		/// <summary>CTor</summary>
		/// <param name="amountFields">The amount of fields the resultset has.</param>
		public ResultsetFields(int amountFields) : base(amountFields)
		{
		}
	}
}
