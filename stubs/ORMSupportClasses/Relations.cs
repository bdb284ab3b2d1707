// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): entity relations, dynamic relations, derived tables, buckets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum RelationType { OneToMany, ManyToOne }

	public enum JoinHint { None, Inner, Left, Right }

	public interface IRelation
	{
		string ToQueryText(DynamicQueryEngineBase engine, string fromClause);
	}

	public interface IEntityRelation : IRelation
	{
		IInheritanceInfo InheritanceInfoPkSideEntity { get; set; }
		IInheritanceInfo InheritanceInfoFkSideEntity { get; set; }
		void AddEntityFieldPair<TField>(TField primaryKeyField, TField foreignKeyField) where TField : IEntityField2;
	}

	public class EntityRelation : IEntityRelation
	{
		/// <summary>
		/// The relation type and mapped field name are ignored in this stub, whereas LLBLGen Pro's
		/// relation stores both.
		/// </summary>
		public EntityRelation(RelationType typeOfRelation, string mappedFieldName, bool startEntityIsPkSide)
		{
			StartEntityIsPkSide = startEntityIsPkSide;
		}

		public bool StartEntityIsPkSide { get; }
		public IInheritanceInfo InheritanceInfoPkSideEntity { get; set; }
		public IInheritanceInfo InheritanceInfoFkSideEntity { get; set; }
		internal List<IEntityField2> PrimaryKeyFields { get; } = new List<IEntityField2>();
		internal List<IEntityField2> ForeignKeyFields { get; } = new List<IEntityField2>();
		internal IFieldPersistenceInfo[] PrimaryKeyPersistenceInfos { get; set; }
		internal IFieldPersistenceInfo[] ForeignKeyPersistenceInfos { get; set; }

		public void AddEntityFieldPair<TField>(TField primaryKeyField, TField foreignKeyField) where TField : IEntityField2
		{
			PrimaryKeyFields.Add(primaryKeyField);
			ForeignKeyFields.Add(foreignKeyField);
		}

		public string ToQueryText(DynamicQueryEngineBase engine, string fromClause)
		{
			IFieldPersistenceInfo startInfo = StartEntityIsPkSide ? PrimaryKeyPersistenceInfos[0] : ForeignKeyPersistenceInfos[0];
			IFieldPersistenceInfo endInfo = StartEntityIsPkSide ? ForeignKeyPersistenceInfos[0] : PrimaryKeyPersistenceInfos[0];
			IEnumerable<string> onClause = PrimaryKeyFields.Select((f, i) => engine.CreateFieldName(f, PrimaryKeyPersistenceInfos[i]) + " = " + engine.CreateFieldName(ForeignKeyFields[i], ForeignKeyPersistenceInfos[i]));
			return (fromClause ?? engine.CreateObjectName(startInfo)) + " INNER JOIN " + engine.CreateObjectName(endInfo) + " ON " + string.Join(" AND ", onClause);
		}
	}

	public interface IRelationCollection : IList<IRelation>
	{
		bool ObeyWeakRelations { get; set; }
	}

	public class RelationCollection : List<IRelation>, IRelationCollection
	{
		public bool ObeyWeakRelations { get; set; }
	}

	public interface IRelationPredicateBucket
	{
		IPredicateExpression PredicateExpression { get; }
		IRelationCollection Relations { get; }
	}

	public class RelationPredicateBucket : IRelationPredicateBucket
	{
		public IPredicateExpression PredicateExpression { get; } = new PredicateExpression();
		public IRelationCollection Relations { get; } = new RelationCollection();
	}

	public class DerivedTableDefinition
	{
		public DerivedTableDefinition(IEntityFields2 fields, string alias, IPredicateExpression filter, IRelationCollection relations)
		{
			Fields = fields;
			Alias = alias;
			Filter = filter;
			Relations = relations;
		}

		public IEntityFields2 Fields { get; }
		public string Alias { get; }
		public IPredicateExpression Filter { get; }
		public IRelationCollection Relations { get; }
		internal IFieldPersistenceInfo[] FieldPersistenceInfos { get; set; }
	}

	public interface IDynamicRelation : IRelation
	{
	}

	[Serializable]
	public abstract class DynamicRelationBase : IDynamicRelation
	{
		internal JoinHint JoinType { get; private set; }
		internal string AliasLeftOperand { get; private set; }
		internal string AliasRightOperand { get; private set; }
		internal IPredicate OnClause { get; private set; }
		internal object LeftOperand { get; private set; }
		internal object RightOperand { get; private set; }
		internal IFieldPersistenceInfo LeftOperandPersistenceInfo { get; set; }
		internal IFieldPersistenceInfo RightOperandPersistenceInfo { get; set; }

		protected void InitClass(JoinHint joinType, string aliasLeftOperand, string aliasRightOperand, IPredicate onClause, object leftOperand, object rightOperand)
		{
			JoinType = joinType;
			AliasLeftOperand = aliasLeftOperand;
			AliasRightOperand = aliasRightOperand;
			OnClause = onClause;
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
		}

		protected abstract IInheritanceInfoProvider GetInheritanceProvider();

		public string ToQueryText(DynamicQueryEngineBase engine, string fromClause)
		{
			string toReturn = fromClause ?? engine.CreateSource(LeftOperand, AliasLeftOperand, LeftOperandPersistenceInfo);
			if(RightOperand == null)
			{
				return toReturn;
			}
			string join = JoinType == JoinHint.None ? "INNER" : JoinType.ToString().ToUpperInvariant();
			return toReturn + " " + join + " JOIN " + engine.CreateSource(RightOperand, AliasRightOperand, RightOperandPersistenceInfo) + " ON " + OnClause.ToQueryText(engine);
		}
	}
}
