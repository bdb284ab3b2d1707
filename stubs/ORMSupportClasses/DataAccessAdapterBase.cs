// Stand-in for the LLBLGen Pro runtime (SD.LLBLGen.Pro.ORMSupportClasses): the adapter base, COM+ context base and config reader.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public abstract class DataAccessAdapterBase : IDisposable
	{
		private readonly IComPlusAdapterContext _comPlusContextHost;
		private readonly IPersistenceInfoProvider _persistenceInfoProvider;
		private IDbConnection _activeConnection;
		private IDbTransaction _physicalTransaction;

		protected DataAccessAdapterBase(IPersistenceInfoProvider persistenceInfoProvider) : this(null, persistenceInfoProvider)
		{
		}

		protected DataAccessAdapterBase(IComPlusAdapterContext comPlusContextHost, IPersistenceInfoProvider persistenceInfoProvider)
		{
			_comPlusContextHost = comPlusContextHost;
			_persistenceInfoProvider = persistenceInfoProvider;
		}

		public string ConnectionString { get; set; }
		public bool KeepConnectionOpen { get; set; }
		public int CommandTimeOut { get; set; }
		public IsolationLevel TransactionIsolationLevel { get; private set; }

		protected abstract void InsertPersistenceInfoObjects(IPredicateExpression expression);
		protected abstract DynamicQueryEngineBase CreateDynamicQueryEngine();
		protected abstract IDbConnection CreateNewPhysicalConnection(string connectionString);
		protected abstract IDbTransaction CreateNewPhysicalTransaction();
		protected abstract DbDataAdapter CreateNewPhysicalDataAdapter();

		protected virtual void OnInsertPersistenceObjects(IPredicate predicate)
		{
		}

		protected IFieldPersistenceInfo GetFieldPersistenceInfo(IEntityField2 field)
		{
			return _persistenceInfoProvider.GetFieldPersistenceInfo(field.ContainingObjectName, field.Name);
		}

		private IFieldPersistenceInfo[] GetFieldPersistenceInfos(IEnumerable<IEntityField2> fields)
		{
			return fields.Select(GetFieldPersistenceInfo).ToArray();
		}

		protected void InsertPersistenceInfoObjects(IRelationCollection relations)
		{
			foreach(IRelation relation in relations ?? Enumerable.Empty<IRelation>())
			{
				EntityRelation entityRelation = relation as EntityRelation;
				if(entityRelation != null)
				{
					entityRelation.PrimaryKeyPersistenceInfos = GetFieldPersistenceInfos(entityRelation.PrimaryKeyFields);
					entityRelation.ForeignKeyPersistenceInfos = GetFieldPersistenceInfos(entityRelation.ForeignKeyFields);
					continue;
				}
				DynamicRelationBase dynamicRelation = (DynamicRelationBase)relation;
				dynamicRelation.LeftOperandPersistenceInfo = InsertOperandPersistenceInfo(dynamicRelation.LeftOperand);
				dynamicRelation.RightOperandPersistenceInfo = InsertOperandPersistenceInfo(dynamicRelation.RightOperand);
				if(dynamicRelation.OnClause != null)
				{
					InsertPersistenceInfoObjects(new PredicateExpression(dynamicRelation.OnClause));
				}
			}
		}

		private IFieldPersistenceInfo InsertOperandPersistenceInfo(object operand)
		{
			DerivedTableDefinition derivedTable = operand as DerivedTableDefinition;
			if(derivedTable == null)
			{
				return operand == null ? null : GetFieldPersistenceInfo(((IEntity2)operand).Fields[0]);
			}
			derivedTable.FieldPersistenceInfos = GetFieldPersistenceInfos(derivedTable.Fields);
			InsertPersistenceInfoObjects(derivedTable.Filter);
			InsertPersistenceInfoObjects(derivedTable.Relations);
			return null;
		}

		protected void InsertPersistenceInfoObjects(ISortExpression sorter)
		{
			foreach(ISortClause sortClause in sorter ?? Enumerable.Empty<ISortClause>())
			{
				sortClause.PersistenceInfo = GetFieldPersistenceInfo(sortClause.FieldToSortCore);
			}
		}

		protected void InsertPersistenceInfoObjects(IGroupByCollection groupByClause)
		{
			if(groupByClause != null)
			{
				groupByClause.PersistenceInfos = GetFieldPersistenceInfos(groupByClause);
			}
		}

		protected void InsertPersistenceInfoObjects(IExpression expression)
		{
			expression.PersistenceInfo = GetFieldPersistenceInfo(expression.Field);
		}

		public IDbConnection GetActiveConnection()
		{
			if(_activeConnection == null)
			{
				_activeConnection = _comPlusContextHost == null ? CreateNewPhysicalConnection(ConnectionString) : _comPlusContextHost.CreateConnection(ConnectionString);
			}
			return _activeConnection;
		}

		public void CloseConnection()
		{
			_activeConnection?.Close();
		}

		public void Dispose()
		{
			_activeConnection?.Dispose();
			_activeConnection = null;
		}

		public void StartTransaction(IsolationLevel isolationLevelToUse, string name)
		{
			TransactionIsolationLevel = isolationLevelToUse;
			OpenConnection();
			_physicalTransaction = CreateNewPhysicalTransaction();
		}

		public void Commit()
		{
			_physicalTransaction.Commit();
			EndTransaction();
		}

		public void Rollback()
		{
			_physicalTransaction.Rollback();
			EndTransaction();
		}

		private void EndTransaction()
		{
			_physicalTransaction.Dispose();
			_physicalTransaction = null;
			CloseConnectionIfPossible();
		}

		public bool FetchEntity(IEntity2 entityToFetch)
		{
			List<object[]> rows = FetchRows(entityToFetch.Fields, CreatePrimaryKeyFilter(entityToFetch.Fields), null, null, 1, false);
			if(rows.Count == 0)
			{
				return false;
			}
			SetFetchedValues(entityToFetch.Fields, rows[0]);
			entityToFetch.IsNew = false;
			return true;
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses)
		{
			IEntityFactory2 factory = collectionToFill.EntityFactoryToUse;
			IRelationCollection relations = filterBucket?.Relations;
			foreach(object[] row in FetchRows(factory.CreateFields(), filterBucket?.PredicateExpression, relations, sortClauses, maxNumberOfItemsToReturn, relations != null && relations.Count > 0))
			{
				IEntityFactory2 factoryToUse = factory.GetEntityFactory(row, new Dictionary<string, int>());
				IEntityFields2 fields = factoryToUse.CreateFields();
				SetFetchedValues(fields, row);
				IEntity2 entity = factoryToUse.Create(fields);
				entity.IsNew = false;
				collectionToFill.Add(entity);
			}
		}

		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, bool allowDuplicates)
		{
			ExecuteCommand(CreateSelectCommand(fieldCollectionToFetch, filterBucket?.PredicateExpression, filterBucket?.Relations, sortClauses, !allowDuplicates), command =>
			{
				DbDataAdapter dataAdapter = CreateNewPhysicalDataAdapter();
				dataAdapter.SelectCommand = (DbCommand)command;
				return dataAdapter.Fill(0, maxNumberOfItemsToReturn, dataTableToFill);
			});
		}

		public bool SaveEntity(IEntity2 entityToSave)
		{
			IEntityField2[] changedFields = entityToSave.Fields.Where(f => f.IsChanged).ToArray();
			IFieldPersistenceInfo[] changedInfos = GetFieldPersistenceInfos(changedFields);
			if(entityToSave.IsNew)
			{
				ExecuteCommand(CreateDynamicQueryEngine().CreateInsertDQ(GetActiveConnection(), changedFields, changedInfos), command => command.ExecuteNonQuery());
				foreach(IEntityField2 field in entityToSave.Fields.Where(f => GetFieldPersistenceInfo(f).IsIdentity))
				{
					object identity = ExecuteCommand(CreateDynamicQueryEngine().CreateIdentityQuery(GetActiveConnection(), GetFieldPersistenceInfo(field)), command => command.ExecuteScalar());
					field.CurrentValue = Convert.ChangeType(identity, field.DataType, CultureInfo.InvariantCulture);
				}
			}
			else if(changedFields.Length > 0)
			{
				IPredicateExpression filter = CreatePrimaryKeyFilter(entityToSave.Fields);
				ExecuteCommand(CreateDynamicQueryEngine().CreateUpdateDQ(GetActiveConnection(), changedFields, changedInfos, filter), command => command.ExecuteNonQuery());
			}
			foreach(IEntityField2 field in entityToSave.Fields)
			{
				field.IsChanged = false;
			}
			entityToSave.IsNew = false;
			return true;
		}

		public bool DeleteEntity(IEntity2 entityToDelete)
		{
			IPredicateExpression filter = CreatePrimaryKeyFilter(entityToDelete.Fields);
			IDbCommand command = CreateDynamicQueryEngine().CreateDeleteDQ(GetActiveConnection(), GetFieldPersistenceInfo(entityToDelete.Fields[0]), filter);
			return ExecuteCommand(command, c => c.ExecuteNonQuery()) > 0;
		}

		private IPredicateExpression CreatePrimaryKeyFilter(IEntityFields2 fields)
		{
			IPredicateExpression toReturn = new PredicateExpression();
			foreach(IEntityField2 field in fields.Where(f => f.IsPrimaryKey))
			{
				toReturn.Add(new FieldCompareValuePredicate(field, ComparisonOperator.Equal, field.CurrentValue));
			}
			InsertPersistenceInfoObjects(toReturn);
			return toReturn;
		}

		private IDbCommand CreateSelectCommand(IEntityFields2 fields, IPredicateExpression filter, IRelationCollection relations, ISortExpression sorter, bool distinct)
		{
			InsertPersistenceInfoObjects(filter);
			InsertPersistenceInfoObjects(relations);
			InsertPersistenceInfoObjects(sorter);
			return CreateDynamicQueryEngine().CreateSelectDQ(GetActiveConnection(), fields, GetFieldPersistenceInfos(fields), filter, relations, sorter, distinct);
		}

		private List<object[]> FetchRows(IEntityFields2 fields, IPredicateExpression filter, IRelationCollection relations, ISortExpression sorter, int maxNumberOfItemsToReturn, bool distinct)
		{
			return ExecuteCommand(CreateSelectCommand(fields, filter, relations, sorter, distinct), command =>
			{
				List<object[]> toReturn = new List<object[]>();
				using(IDataReader reader = command.ExecuteReader())
				{
					while((maxNumberOfItemsToReturn <= 0 || toReturn.Count < maxNumberOfItemsToReturn) && reader.Read())
					{
						object[] values = new object[fields.Count];
						reader.GetValues(values);
						toReturn.Add(values);
					}
				}
				return toReturn;
			});
		}

		private static void SetFetchedValues(IEntityFields2 fields, object[] values)
		{
			for(int i = 0; i < fields.Count; i++)
			{
				fields[i].CurrentValue = values[i] == DBNull.Value ? null : Convert.ChangeType(values[i], fields[i].DataType, CultureInfo.InvariantCulture);
				fields[i].IsChanged = false;
			}
		}

		private T ExecuteCommand<T>(IDbCommand command, Func<IDbCommand, T> execute)
		{
			command.Transaction = _physicalTransaction;
			if(CommandTimeOut > 0)
			{
				command.CommandTimeout = CommandTimeOut;
			}
			OpenConnection();
			try
			{
				return execute(command);
			}
			finally
			{
				command.Dispose();
				CloseConnectionIfPossible();
			}
		}

		private void OpenConnection()
		{
			if(GetActiveConnection().State != ConnectionState.Open)
			{
				_activeConnection.Open();
			}
		}

		private void CloseConnectionIfPossible()
		{
			if(!KeepConnectionOpen && _physicalTransaction == null)
			{
				CloseConnection();
			}
		}
	}

	public interface IComPlusAdapterContext
	{
		IDbConnection CreateConnection(string connectionString);
	}

	public abstract class ComPlusAdapterContextBase : IComPlusAdapterContext
	{
		public DataAccessAdapterBase Adapter { get; private set; }

		protected void SetAdapter(DataAccessAdapterBase adapter)
		{
			Adapter = adapter;
		}

		protected abstract IDbConnection CreateDatabaseConnection(string connectionString);

		IDbConnection IComPlusAdapterContext.CreateConnection(string connectionString) => CreateDatabaseConnection(connectionString);
	}

	public static class ConfigFileHelper
	{
		public static string ReadConnectionStringFromConfig(string keyName)
		{
			return ConfigurationManager.AppSettings[keyName];
		}
	}
}
