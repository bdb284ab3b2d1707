// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): the database-generic part of the dynamic query engine.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public abstract class DynamicQueryEngineBase
	{
		private readonly List<string> _derivedTableAliases = new List<string>();
		private IDbCommand _command;

		protected abstract string QuoteName(string name);
		protected abstract string CreateParameterName(int number);
		protected abstract string CreateIdentitySelect(IFieldPersistenceInfo persistenceInfo);
		public abstract string CreateObjectName(IFieldPersistenceInfo persistenceInfo);
		public abstract string CreateFullTextSearch(string fieldName, string parameterName);

		public IDbCommand CreateSelectDQ(IDbConnection connection, IEntityFields2 fields, IFieldPersistenceInfo[] persistenceInfos, IPredicateExpression filter, IRelationCollection relations, ISortExpression sorter, bool distinct)
		{
			return CreateCommand(connection, () => CreateSelectText(fields, persistenceInfos, filter, relations, sorter, null, distinct));
		}

		public IDbCommand CreateInsertDQ(IDbConnection connection, IEnumerable<IEntityField2> fields, IFieldPersistenceInfo[] persistenceInfos)
		{
			return CreateCommand(connection, () => "INSERT INTO " + CreateObjectName(persistenceInfos[0]) + " (" + string.Join(", ", persistenceInfos.Select(p => QuoteName(p.SourceColumnName))) + ") VALUES (" + string.Join(", ", fields.Select(f => CreateParameter(f.CurrentValue))) + ")");
		}

		public IDbCommand CreateUpdateDQ(IDbConnection connection, IEnumerable<IEntityField2> fields, IFieldPersistenceInfo[] persistenceInfos, IPredicateExpression filter)
		{
			return CreateCommand(connection, () => "UPDATE " + CreateObjectName(persistenceInfos[0]) + " SET " + string.Join(", ", fields.Select((f, i) => QuoteName(persistenceInfos[i].SourceColumnName) + " = " + CreateParameter(f.CurrentValue))) + " WHERE " + filter.ToQueryText(this));
		}

		public IDbCommand CreateDeleteDQ(IDbConnection connection, IFieldPersistenceInfo persistenceInfo, IPredicateExpression filter)
		{
			return CreateCommand(connection, () => "DELETE FROM " + CreateObjectName(persistenceInfo) + " WHERE " + filter.ToQueryText(this));
		}

		public IDbCommand CreateIdentityQuery(IDbConnection connection, IFieldPersistenceInfo persistenceInfo)
		{
			return CreateCommand(connection, () => CreateIdentitySelect(persistenceInfo));
		}

		public string CreateSelectText(IEntityFields2 fields, IFieldPersistenceInfo[] persistenceInfos, IPredicateExpression filter, IRelationCollection relations, ISortExpression sorter, IGroupByCollection groupBy, bool distinct)
		{
			string fromClause = null;
			foreach(IRelation relation in relations ?? Enumerable.Empty<IRelation>())
			{
				fromClause = relation.ToQueryText(this, fromClause);
			}
			fromClause = fromClause ?? CreateObjectName(persistenceInfos[0]);
			string toReturn = "SELECT " + (distinct ? "DISTINCT " : string.Empty) + string.Join(", ", fields.Select((f, i) => CreateFieldName(f, persistenceInfos[i]) + " AS " + QuoteName(f.Alias))) + " FROM " + fromClause;
			string whereClause = filter == null ? string.Empty : filter.ToQueryText(this);
			if(whereClause.Length > 0)
			{
				toReturn += " WHERE " + whereClause;
			}
			if(groupBy != null && groupBy.Count > 0)
			{
				toReturn += " GROUP BY " + string.Join(", ", groupBy.Select((f, i) => CreateFieldName(f, groupBy.PersistenceInfos[i])));
			}
			if(sorter != null && sorter.Count > 0)
			{
				toReturn += " ORDER BY " + string.Join(", ", sorter.Select(s => CreateFieldName(s.FieldToSortCore, s.PersistenceInfo) + (s.SortOperatorToUse == SortOperator.Ascending ? " ASC" : " DESC")));
			}
			return toReturn;
		}

		public string CreateSource(object operand, string alias, IFieldPersistenceInfo persistenceInfo)
		{
			DerivedTableDefinition derivedTable = operand as DerivedTableDefinition;
			if(derivedTable == null)
			{
				return CreateObjectName(persistenceInfo) + (string.IsNullOrEmpty(alias) ? string.Empty : " AS " + QuoteName(alias));
			}
			string toReturn = "(" + CreateSelectText(derivedTable.Fields, derivedTable.FieldPersistenceInfos, derivedTable.Filter, derivedTable.Relations, null, null, false) + ") AS " + QuoteName(derivedTable.Alias);
			_derivedTableAliases.Add(derivedTable.Alias);
			return toReturn;
		}

		public string CreateFieldName(IEntityFieldCore field, IFieldPersistenceInfo persistenceInfo)
		{
			if(_derivedTableAliases.Contains(field.ObjectAlias))
			{
				return QuoteName(field.ObjectAlias) + "." + QuoteName(field.Name);
			}
			return (string.IsNullOrEmpty(field.ObjectAlias) ? CreateObjectName(persistenceInfo) : QuoteName(field.ObjectAlias)) + "." + QuoteName(persistenceInfo.SourceColumnName);
		}

		public string CreateParameter(object value)
		{
			IDbDataParameter parameter = _command.CreateParameter();
			parameter.ParameterName = CreateParameterName(_command.Parameters.Count + 1);
			parameter.Value = value ?? DBNull.Value;
			_command.Parameters.Add(parameter);
			return parameter.ParameterName;
		}

		private IDbCommand CreateCommand(IDbConnection connection, Func<string> createQueryText)
		{
			_command = connection.CreateCommand();
			_command.CommandText = createQueryText();
			return _command;
		}
	}
}
