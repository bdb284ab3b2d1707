// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): predicates, expressions, sort clauses and group-by.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum PredicateType
	{
		Undefined,
		PredicateExpression,
		FieldBetweenPredicate,
		FieldCompareNullPredicate,
		FieldCompareValuePredicate,
		FieldLikePredicate,
		FieldCompareRangePredicate,
		FieldCompareExpressionPredicate,
		FieldFullTextSearchPredicate,
		FieldCompareSetPredicate
	}

	public enum ComparisonOperator { Equal, NotEqual, GreaterThan, GreaterEqual, LesserThan, LesserEqual }

	public enum PredicateExpressionElementType { Predicate, Operator }

	public interface IPredicate
	{
		int InstanceType { get; }
		string ToQueryText(DynamicQueryEngineBase engine);
	}

	public class PredicateExpressionElement
	{
		public PredicateExpressionElement(PredicateExpressionElementType type, object contents)
		{
			Type = type;
			Contents = contents;
		}

		public PredicateExpressionElementType Type { get; }
		public object Contents { get; }
	}

	public interface IPredicateExpression : IPredicate
	{
		int Count { get; }
		PredicateExpressionElement this[int index] { get; }
		IPredicateExpression Add(IPredicate predicate);
		IPredicateExpression AddWithOr(IPredicate predicate);
	}

	public class PredicateExpression : IPredicateExpression
	{
		private readonly List<PredicateExpressionElement> _elements = new List<PredicateExpressionElement>();

		public PredicateExpression()
		{
		}

		public PredicateExpression(IPredicate predicate)
		{
			Add(predicate);
		}

		public int InstanceType => (int)PredicateType.PredicateExpression;
		public int Count => _elements.Count;
		public PredicateExpressionElement this[int index] => _elements[index];

		public IPredicateExpression Add(IPredicate predicate) => AddElement("AND", predicate);
		public IPredicateExpression AddWithOr(IPredicate predicate) => AddElement("OR", predicate);

		private IPredicateExpression AddElement(string op, IPredicate predicate)
		{
			if(_elements.Count > 0)
			{
				_elements.Add(new PredicateExpressionElement(PredicateExpressionElementType.Operator, op));
			}
			_elements.Add(new PredicateExpressionElement(PredicateExpressionElementType.Predicate, predicate));
			return this;
		}

		public string ToQueryText(DynamicQueryEngineBase engine)
		{
			if(_elements.Count == 0)
			{
				return string.Empty;
			}
			return "(" + string.Join(" ", _elements.Select(e => e.Type == PredicateExpressionElementType.Operator ? (string)e.Contents : ((IPredicate)e.Contents).ToQueryText(engine))) + ")";
		}
	}

	public abstract class FieldPredicate : IPredicate
	{
		protected FieldPredicate(IEntityFieldCore field)
		{
			FieldCore = field;
		}

		public IEntityFieldCore FieldCore { get; }
		public IFieldPersistenceInfo PersistenceInfo { get; set; }
		public abstract int InstanceType { get; }
		public abstract string ToQueryText(DynamicQueryEngineBase engine);

		protected string FieldText(DynamicQueryEngineBase engine) => engine.CreateFieldName(FieldCore, PersistenceInfo);
	}

	public class FieldCompareValuePredicate : FieldPredicate
	{
		private static readonly string[] _operators = { " = ", " <> ", " > ", " >= ", " < ", " <= " };

		public FieldCompareValuePredicate(IEntityField2 field, ComparisonOperator comparisonOperator, object value) : base(field)
		{
			Operator = comparisonOperator;
			Value = value;
		}

		public ComparisonOperator Operator { get; }
		public object Value { get; }
		public override int InstanceType => (int)PredicateType.FieldCompareValuePredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => FieldText(engine) + _operators[(int)Operator] + engine.CreateParameter(Value);

		internal static string OperatorText(ComparisonOperator comparisonOperator) => _operators[(int)comparisonOperator];
	}

	public class FieldCompareNullPredicate : FieldPredicate
	{
		public FieldCompareNullPredicate(IEntityField2 field) : base(field) { }

		public override int InstanceType => (int)PredicateType.FieldCompareNullPredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => FieldText(engine) + " IS NULL";
	}

	public class FieldBetweenPredicate : FieldPredicate
	{
		public FieldBetweenPredicate(IEntityField2 field, object valueBegin, object valueEnd) : base(field)
		{
			ValueBegin = valueBegin;
			ValueEnd = valueEnd;
		}

		public object ValueBegin { get; }
		public object ValueEnd { get; }
		public bool BeginIsField => ValueBegin is IEntityFieldCore;
		public bool EndIsField => ValueEnd is IEntityFieldCore;
		public IEntityFieldCore FieldBeginCore => ValueBegin as IEntityFieldCore;
		public IEntityFieldCore FieldEndCore => ValueEnd as IEntityFieldCore;
		public IFieldPersistenceInfo PersistenceInfoBegin { get; set; }
		public IFieldPersistenceInfo PersistenceInfoEnd { get; set; }
		public override int InstanceType => (int)PredicateType.FieldBetweenPredicate;

		public override string ToQueryText(DynamicQueryEngineBase engine)
		{
			string begin = BeginIsField ? engine.CreateFieldName(FieldBeginCore, PersistenceInfoBegin) : engine.CreateParameter(ValueBegin);
			string end = EndIsField ? engine.CreateFieldName(FieldEndCore, PersistenceInfoEnd) : engine.CreateParameter(ValueEnd);
			return FieldText(engine) + " BETWEEN " + begin + " AND " + end;
		}
	}

	public class FieldLikePredicate : FieldPredicate
	{
		public FieldLikePredicate(IEntityField2 field, string pattern) : base(field)
		{
			Pattern = pattern;
		}

		public string Pattern { get; }
		public override int InstanceType => (int)PredicateType.FieldLikePredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => FieldText(engine) + " LIKE " + engine.CreateParameter(Pattern);
	}

	public class FieldCompareRangePredicate : FieldPredicate
	{
		public FieldCompareRangePredicate(IEntityField2 field, params object[] values) : base(field)
		{
			Values = values;
		}

		public object[] Values { get; }
		public override int InstanceType => (int)PredicateType.FieldCompareRangePredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => FieldText(engine) + " IN (" + string.Join(", ", Values.Select(engine.CreateParameter)) + ")";
	}

	public class FieldCompareExpressionPredicate : FieldPredicate
	{
		public FieldCompareExpressionPredicate(IEntityField2 field, ComparisonOperator comparisonOperator, IExpression expressionToCompareWith) : base(field)
		{
			Operator = comparisonOperator;
			ExpressionToCompareWith = expressionToCompareWith;
		}

		public ComparisonOperator Operator { get; }
		public IExpression ExpressionToCompareWith { get; }
		public override int InstanceType => (int)PredicateType.FieldCompareExpressionPredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => FieldText(engine) + FieldCompareValuePredicate.OperatorText(Operator) + ExpressionToCompareWith.ToQueryText(engine);
	}

	public class FieldFullTextSearchPredicate : FieldPredicate
	{
		public FieldFullTextSearchPredicate(IEntityField2 field, string pattern) : base(field)
		{
			Pattern = pattern;
		}

		public string Pattern { get; }
		public override int InstanceType => (int)PredicateType.FieldFullTextSearchPredicate;
		public override string ToQueryText(DynamicQueryEngineBase engine) => engine.CreateFullTextSearch(FieldText(engine), engine.CreateParameter(Pattern));
	}

	public class FieldCompareSetPredicate : IPredicate
	{
		/// <summary>
		/// This stub takes no set operator: a non-null field gives IN and a null field gives
		/// EXISTS, whereas LLBLGen Pro's constructors take the set operator, such as In or Exist,
		/// as an argument.
		/// </summary>
		public FieldCompareSetPredicate(IEntityField2 field, IEntityField2 setField, IPredicate setFilter, IRelationCollection setRelations, ISortExpression setSorter, IGroupByCollection groupByClause)
		{
			FieldCore = field;
			SetFieldCore = setField;
			SetFilterAsPredicateExpression = setFilter == null ? null : setFilter as IPredicateExpression ?? new PredicateExpression(setFilter);
			SetRelations = setRelations;
			SetSorter = setSorter;
			GroupByClause = groupByClause;
		}

		public IEntityFieldCore FieldCore { get; }
		public IEntityFieldCore SetFieldCore { get; }
		public IPredicateExpression SetFilterAsPredicateExpression { get; }
		public IRelationCollection SetRelations { get; }
		public ISortExpression SetSorter { get; }
		public IGroupByCollection GroupByClause { get; }
		public IFieldPersistenceInfo PersistenceInfoField { get; set; }
		public IFieldPersistenceInfo PersistenceInfoSetField { get; set; }
		public int InstanceType => (int)PredicateType.FieldCompareSetPredicate;

		public string ToQueryText(DynamicQueryEngineBase engine)
		{
			string subQuery = "(" + engine.CreateSelectText(new EntityFields2(new[] { SetFieldCore }), new[] { PersistenceInfoSetField }, SetFilterAsPredicateExpression, SetRelations, SetSorter, GroupByClause, false) + ")";
			return FieldCore == null ? "EXISTS " + subQuery : engine.CreateFieldName(FieldCore, PersistenceInfoField) + " IN " + subQuery;
		}
	}

	public interface IExpression
	{
		IEntityField2 Field { get; }
		IFieldPersistenceInfo PersistenceInfo { get; set; }
		string ToQueryText(DynamicQueryEngineBase engine);
	}

	public class Expression : IExpression
	{
		public Expression(IEntityField2 field)
		{
			Field = field;
		}

		public IEntityField2 Field { get; }
		public IFieldPersistenceInfo PersistenceInfo { get; set; }
		public string ToQueryText(DynamicQueryEngineBase engine) => engine.CreateFieldName(Field, PersistenceInfo);
	}

	public enum SortOperator { Ascending, Descending }

	public interface ISortClause
	{
		IEntityField2 FieldToSortCore { get; }
		SortOperator SortOperatorToUse { get; }
		IFieldPersistenceInfo PersistenceInfo { get; set; }
	}

	public class SortClause : ISortClause
	{
		public SortClause(IEntityField2 fieldToSort, SortOperator operatorToUse)
		{
			FieldToSortCore = fieldToSort;
			SortOperatorToUse = operatorToUse;
		}

		public IEntityField2 FieldToSortCore { get; }
		public SortOperator SortOperatorToUse { get; }
		public IFieldPersistenceInfo PersistenceInfo { get; set; }
	}

	public interface ISortExpression : IList<ISortClause>
	{
	}

	public class SortExpression : List<ISortClause>, ISortExpression
	{
		public SortExpression(params ISortClause[] clauses) : base(clauses)
		{
		}
	}

	public interface IGroupByCollection : IList<IEntityField2>
	{
		IFieldPersistenceInfo[] PersistenceInfos { get; set; }
	}

	public class GroupByCollection : List<IEntityField2>, IGroupByCollection
	{
		public GroupByCollection(params IEntityField2[] fields) : base(fields)
		{
		}

		public IFieldPersistenceInfo[] PersistenceInfos { get; set; }
	}
}
