// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): fields, field info and persistence info.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	/// <summary>
	/// Only None is defined in this stub, while LLBLGen Pro's enum also has aggregates such as
	/// Count, Sum, Avg, Max and Min.
	/// </summary>
	public enum AggregateFunction { None }

	public interface IFieldInfo
	{
		string ContainingObjectName { get; }
		string Name { get; }
		Type DataType { get; }
		bool IsPrimaryKey { get; }
		int FieldIndex { get; }
	}

	public class FieldInfo : IFieldInfo
	{
		public FieldInfo(string containingObjectName, string name, Type dataType, bool isPrimaryKey, int fieldIndex)
		{
			ContainingObjectName = containingObjectName;
			Name = name;
			DataType = dataType;
			IsPrimaryKey = isPrimaryKey;
			FieldIndex = fieldIndex;
		}

		public string ContainingObjectName { get; }
		public string Name { get; }
		public Type DataType { get; }
		public bool IsPrimaryKey { get; }
		public int FieldIndex { get; }
	}

	public interface IEntityFieldCore : IFieldInfo
	{
		object CurrentValue { get; set; }
		bool IsChanged { get; set; }
		string Alias { get; set; }
		string ObjectAlias { get; set; }
	}

	public interface IEntityField2 : IEntityFieldCore
	{
	}

	public class EntityField2 : IEntityField2
	{
		private readonly IFieldInfo _info;
		private object _currentValue;

		public EntityField2(IFieldInfo info)
		{
			_info = info;
			Alias = info.Name;
			ObjectAlias = string.Empty;
		}

		public string ContainingObjectName => _info.ContainingObjectName;
		public string Name => _info.Name;
		public Type DataType => _info.DataType;
		public bool IsPrimaryKey => _info.IsPrimaryKey;
		public int FieldIndex => _info.FieldIndex;
		public bool IsChanged { get; set; }
		public string Alias { get; set; }
		public string ObjectAlias { get; set; }

		public object CurrentValue
		{
			get { return _currentValue; }
			set
			{
				_currentValue = value;
				IsChanged = true;
			}
		}
	}

	public interface IEntityFields2 : IEnumerable<IEntityField2>
	{
		int Count { get; }
		IEntityField2 this[int index] { get; }
		IEntityField2 this[string name] { get; }
		bool IsDirty { get; }
		void DefineField(IEntityField2 fieldToDefine, int index, string alias, string objectAlias, AggregateFunction aggregateFunctionToApply);
	}

	public class EntityFields2 : IEntityFields2
	{
		private readonly IEntityField2[] _fields;

		public EntityFields2(int amountFields)
		{
			_fields = new IEntityField2[amountFields];
		}

		public EntityFields2(IEntityFieldCore[] fields)
		{
			_fields = fields.Cast<IEntityField2>().ToArray();
		}

		public int Count => _fields.Length;
		public IEntityField2 this[int index] => _fields[index];
		public IEntityField2 this[string name] => _fields.FirstOrDefault(f => f.Name == name);
		public bool IsDirty => _fields.Any(f => f.IsChanged);

		/// <summary>
		/// The aggregate argument is ignored in this stub, whereas LLBLGen Pro applies it to the
		/// field being defined.
		/// </summary>
		public void DefineField(IEntityField2 fieldToDefine, int index, string alias, string objectAlias, AggregateFunction aggregateFunctionToApply)
		{
			fieldToDefine.Alias = alias;
			fieldToDefine.ObjectAlias = objectAlias;
			_fields[index] = fieldToDefine;
		}

		public IEnumerator<IEntityField2> GetEnumerator() => ((IEnumerable<IEntityField2>)_fields).GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public interface IFieldInfoProvider
	{
		IFieldInfo GetFieldInfo(string elementName, int fieldIndex);
		IFieldInfo GetFieldInfo(string elementName, string elementFieldName);
		IEntityFields2 GetEntityFields(IInheritanceInfoProvider inheritanceInfoProvider, string elementName);
		IEntityFieldCore[] GetEntityFieldsArray(string elementName);
	}

	public abstract class FieldInfoProviderBase : IFieldInfoProvider
	{
		private readonly Dictionary<string, List<IFieldInfo>> _fieldInfos = new Dictionary<string, List<IFieldInfo>>();

		protected void AddElementFieldInfo(string elementName, string elementFieldName, Type dataType, bool isPrimaryKey, int fieldIndex)
		{
			if(!_fieldInfos.ContainsKey(elementName))
			{
				_fieldInfos.Add(elementName, new List<IFieldInfo>());
			}
			_fieldInfos[elementName].Add(new FieldInfo(elementName, elementFieldName, dataType, isPrimaryKey, fieldIndex));
		}

		public IFieldInfo GetFieldInfo(string elementName, int fieldIndex) => _fieldInfos[elementName][fieldIndex];
		public IFieldInfo GetFieldInfo(string elementName, string elementFieldName) => _fieldInfos[elementName].First(f => f.Name == elementFieldName);
		public IEntityFields2 GetEntityFields(IInheritanceInfoProvider inheritanceInfoProvider, string elementName) => new EntityFields2(inheritanceInfoProvider.GetEntityFields(elementName));
		public IEntityFieldCore[] GetEntityFieldsArray(string elementName) => _fieldInfos[elementName].Select(f => (IEntityFieldCore)new EntityField2(f)).ToArray();
	}

	public interface IFieldPersistenceInfo
	{
		string SourceObjectName { get; }
		string SourceColumnName { get; }
		bool IsIdentity { get; }
		string IdentityValueSequenceName { get; }
	}

	public class FieldPersistenceInfo : IFieldPersistenceInfo
	{
		public FieldPersistenceInfo(string sourceObjectName, string sourceColumnName, bool isIdentity, string identityValueSequenceName)
		{
			SourceObjectName = sourceObjectName;
			SourceColumnName = sourceColumnName;
			IsIdentity = isIdentity;
			IdentityValueSequenceName = identityValueSequenceName;
		}

		public string SourceObjectName { get; }
		public string SourceColumnName { get; }
		public bool IsIdentity { get; }
		public string IdentityValueSequenceName { get; }
	}

	public interface IPersistenceInfoProvider
	{
		IFieldPersistenceInfo GetFieldPersistenceInfo(string elementName, string fieldName);
	}

	public abstract class PersistenceInfoProviderBase : IPersistenceInfoProvider
	{
		private Dictionary<string, string> _tableNames;
		private Dictionary<string, Dictionary<string, IFieldPersistenceInfo>> _fieldInfos;

		protected void InitClass(int amountOfElements)
		{
			_tableNames = new Dictionary<string, string>(amountOfElements);
			_fieldInfos = new Dictionary<string, Dictionary<string, IFieldPersistenceInfo>>(amountOfElements);
		}

		/// <summary>
		/// Catalog and schema names are dropped in this stub, so persistence info carries only the
		/// target object name, whereas LLBLGen Pro keeps them.
		/// </summary>
		protected void AddElementMapping(string elementName, string catalogName, string schemaName, string elementTargetName, int amountOfFields)
		{
			_tableNames.Add(elementName, elementTargetName);
			_fieldInfos.Add(elementName, new Dictionary<string, IFieldPersistenceInfo>(amountOfFields));
		}

		/// <summary>
		/// Only the table name, column name, identity flag and sequence name are kept in this stub,
		/// whereas LLBLGen Pro also records nullability, database type, length, scale, precision,
		/// type converter and .NET type.
		/// </summary>
		protected void AddElementFieldMapping(string elementName, string elementFieldName, string sourceColumnName, bool isSourceColumnNullable, int sourceColumnDbType, int sourceColumnMaxLength, int sourceColumnScale, int sourceColumnPrecision, bool isIdentity, string identityValueSequenceName, object typeConverterToUse, Type actualDotNetType, int fieldIndex)
		{
			_fieldInfos[elementName].Add(elementFieldName, new FieldPersistenceInfo(_tableNames[elementName], sourceColumnName, isIdentity, identityValueSequenceName));
		}

		public IFieldPersistenceInfo GetFieldPersistenceInfo(string elementName, string fieldName) => _fieldInfos[elementName][fieldName];
	}
}
