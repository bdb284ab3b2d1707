// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): typed list base and serialization settings.
using System;
using System.Data;
using System.Runtime.Serialization;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum SerializationOptimization { None, Fast }

	public static class SerializationHelper
	{
		public static SerializationOptimization Optimization { get; set; }
	}

	public interface ITypedListCore
	{
	}

	public interface ITypedListLgp2
	{
	}

	[Serializable]
	public abstract class TypedListBase2<TRow> : DataTable where TRow : DataRow
	{
		protected TypedListBase2(string tableName) : base(tableName)
		{
		}

		protected TypedListBase2(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public bool ObeyWeakRelations { get; set; }
		public abstract int Count { get; }

		protected abstract void InitClass(bool obeyWeakRelations);
		protected virtual void OnInitialized() { }
		protected virtual void OnRelationSetBuilt(IRelationCollection relations) { }
		protected virtual void OnResultsetBuilt(IEntityFields2 fields) { }
	}
}
