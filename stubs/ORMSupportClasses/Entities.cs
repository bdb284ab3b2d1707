// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): entities, factories, collections, inheritance info, element creator.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IEntity2
	{
		string LLBLGenProEntityName { get; }
		IEntityFields2 Fields { get; }
		bool IsNew { get; set; }
		bool IsDirty { get; }
		IEntityFactory2 GetEntityFactory();
	}

	[Serializable]
	public abstract class EntityBase2 : IEntity2, ISerializable
	{
		protected EntityBase2()
		{
			IsNew = true;
		}

		protected EntityBase2(string name) : this()
		{
			LLBLGenProEntityName = name;
		}

		protected EntityBase2(SerializationInfo info, StreamingContext context)
		{
			LLBLGenProEntityName = info.GetString("name");
			Fields = GetEntityFactory().CreateFields();
			object[] values = (object[])info.GetValue("values", typeof(object[]));
			bool[] changed = (bool[])info.GetValue("changed", typeof(bool[]));
			for(int i = 0; i < Fields.Count; i++)
			{
				Fields[i].CurrentValue = values[i];
				Fields[i].IsChanged = changed[i];
			}
			IsNew = info.GetBoolean("isNew");
		}

		public string LLBLGenProEntityName { get; }
		public IEntityFields2 Fields { get; protected set; }
		public bool IsNew { get; set; }
		public bool IsDirty => Fields.IsDirty;

		public abstract IEntityFactory2 GetEntityFactory();

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", LLBLGenProEntityName);
			info.AddValue("values", Fields.Select(f => f.CurrentValue).ToArray());
			info.AddValue("changed", Fields.Select(f => f.IsChanged).ToArray());
			info.AddValue("isNew", IsNew);
		}
	}

	public interface IEntityFactoryCore
	{
	}

	public interface IEntityFactory2 : IEntityFactoryCore
	{
		IEntity2 Create();
		IEntity2 Create(IEntityFields2 fields);
		IEntityFields2 CreateFields();
		IEntityFactory2 GetEntityFactory(object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity);
	}

	[Serializable]
	public abstract class EntityFactoryCore2 : IEntityFactory2
	{
		public abstract string ForEntityName { get; }
		public virtual IEntity2 Create() => Create(CreateFields());
		/// <summary>
		/// Gives null in this stub unless a subclass overrides it, whereas in LLBLGen Pro the
		/// generated factories implement this overload to build an entity around the given fields.
		/// </summary>
		public virtual IEntity2 Create(IEntityFields2 fields) => null;
		public virtual IEntityCollection2 CreateEntityCollection() => new EntityCollectionNonGeneric(this);
		public abstract IEntityFields2 CreateFields();
		public abstract IEntity2 CreateEntityFromEntityTypeValue(int entityTypeValue);
		public abstract IRelationCollection CreateHierarchyRelations(string objectAlias);
		public abstract IEntityFactory2 GetEntityFactory(object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity);
		public abstract IPredicateExpression GetEntityTypeFilter(bool negate, string objectAlias);
	}

	public interface IEntityCollection2
	{
		IEntityFactory2 EntityFactoryToUse { get; }
		void Add(IEntity2 entity);
	}

	[Serializable]
	public abstract class EntityCollectionBase2<TEntity> : Collection<TEntity>, IEntityCollection2, ISerializable, IDeserializationCallback
		where TEntity : EntityBase2, IEntity2
	{
		private TEntity[] _deserializedEntities;

		protected EntityCollectionBase2(IEntityFactory2 entityFactoryToUse)
		{
			EntityFactoryToUse = entityFactoryToUse;
		}

		protected EntityCollectionBase2(IList<TEntity> initialContents) : base(initialContents.ToList())
		{
		}

		protected EntityCollectionBase2(SerializationInfo info, StreamingContext context)
		{
			EntityFactoryToUse = (IEntityFactory2)info.GetValue("factory", typeof(IEntityFactory2));
			_deserializedEntities = (TEntity[])info.GetValue("entities", typeof(TEntity[]));
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach(TEntity entity in _deserializedEntities)
			{
				Add(entity);
			}
		}

		public IEntityFactory2 EntityFactoryToUse { get; }

		void IEntityCollection2.Add(IEntity2 entity)
		{
			Add((TEntity)entity);
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("factory", EntityFactoryToUse);
			info.AddValue("entities", this.ToArray());
		}
	}

	[Serializable]
	public class EntityCollectionNonGeneric : EntityCollectionBase2<EntityBase2>
	{
		public EntityCollectionNonGeneric() : base((IEntityFactory2)null) { }
		public EntityCollectionNonGeneric(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse) { }
		protected EntityCollectionNonGeneric(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Declares no members in this stub, while LLBLGen Pro's interface describes an entity's place
	/// in an inheritance hierarchy.
	/// </summary>
	public interface IInheritanceInfo
	{
	}

	public interface IInheritanceInfoProvider
	{
		IEntityFieldCore[] GetEntityFields(string entityName);
		IInheritanceInfo GetInheritanceInfo(string entityName, bool pkSide);
		IRelationCollection GetHierarchyRelations(string entityName, string objectAlias);
		IEntityFactoryCore GetEntityFactory(string entityName, object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity);
		IPredicateExpression GetEntityTypeFilter(string entityName, string objectAlias, bool negate);
	}

	public abstract class InheritanceInfoProviderBase : IInheritanceInfoProvider
	{
		/// <summary>
		/// Empty in this stub, so no hierarchy data is gathered, whereas in LLBLGen Pro this builds
		/// the store that the hierarchy lookups read.
		/// </summary>
		protected void BuildHierarchyInfoStore()
		{
		}

		public abstract IEntityFieldCore[] GetEntityFields(string entityName);

		/// <summary>
		/// This and the next three lookups give null for every entity in this stub, whereas LLBLGen
		/// Pro answers them from its hierarchy store for entities that are part of an inheritance
		/// hierarchy.
		/// </summary>
		public IInheritanceInfo GetInheritanceInfo(string entityName, bool pkSide) => null;
		public IRelationCollection GetHierarchyRelations(string entityName, string objectAlias) => null;
		public IEntityFactoryCore GetEntityFactory(string entityName, object[] fieldValues, Dictionary<string, int> entityFieldStartIndexesPerEntity) => null;
		public IPredicateExpression GetEntityTypeFilter(string entityName, string objectAlias, bool negate) => null;
	}

	public interface IElementCreator2
	{
	}

	public abstract class ElementCreatorBase
	{
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand);
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, DerivedTableDefinition rightOperand, IPredicate onClause);
		public abstract IDynamicRelation CreateDynamicRelation(DerivedTableDefinition leftOperand, JoinHint joinType, string rightOperandEntityName, string aliasRightOperand, IPredicate onClause);
		public abstract IDynamicRelation CreateDynamicRelation(string leftOperandEntityName, JoinHint joinType, string rightOperandEntityName, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause);
		public abstract IInheritanceInfoProvider ObtainInheritanceInfoProviderInstance();
		protected abstract IEntityFactoryCore GetFactoryImpl(int entityTypeValue);
		protected abstract IEntityFactoryCore GetFactoryImpl(Type typeOfEntity);
	}
}
