using System;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;

using LLBLGenTest.HelperClasses;
namespace LLBLGenTest.EntityClasses
{
	/// <summary>
	/// Base class for common routines and objects of all elements of this project, entity or not.
	/// </summary>
	[Serializable]
	public abstract class CommonEntityBase : EntityBase2
	{
		#region Class Constructors
		/// <summary>
		/// CTor
		/// </summary>
		public CommonEntityBase() : base()
		{
		}

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="name"></param>
		public CommonEntityBase(string name) : base(name)
		{
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected CommonEntityBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
