/*
 * Runs database work for adapter-based entities over OleDb, using one shared persistence-info
 * provider from PersistenceInfoProviderSingleton. Every constructor hands that provider, and a
 * COM+ host if one is given, to the base class, then ends with InitClass to set the connection
 * string, the keep-open flag and the command timeout. Before fetches and saves,
 * InsertPersistenceInfoObjects walks a predicate tree and recurses into nested expressions and
 * subquery parts. Along the way it fills every missing field mapping through
 * GetFieldPersistenceInfo. The remaining overrides are factories the base class calls for the
 * OleDb connection, transaction and data adapter and for the Access query engine.
 */
using System;
using System.Data;

using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.DQE.Access;

namespace LLBLGenTest.DatabaseSpecific
{
	/// <summary>General DataAccessAdapter object which controls all database communication for adapter based classes</summary>
	public class DataAccessAdapter : DataAccessAdapterBase
	{
		/// <summary>Constructor</summary>
		public DataAccessAdapter()
			: base(PersistenceInfoProviderSingleton.GetInstance())
		{
			// With no arguments, the connection string is read from config under
			// ConnectionStringKeyName and the connection is closed after calls where possible.
			this.InitClass(this.ReadConnectionStringFromConfig(), false);
		}

		/// <summary>Constructor</summary>
		public DataAccessAdapter(IComPlusAdapterContext comPlusContextHost)
			: base(comPlusContextHost, PersistenceInfoProviderSingleton.GetInstance())
		{
			// The COM+ host goes to the base class, but the connection string still comes from
			// config.
			this.InitClass(this.ReadConnectionStringFromConfig(), false);
		}

		/// <summary>Constructor</summary>
		public DataAccessAdapter(IComPlusAdapterContext comPlusContextHost, string connectionString)
			: base(comPlusContextHost, PersistenceInfoProviderSingleton.GetInstance())
		{
			this.InitClass(connectionString, false);
		}

		/// <summary>Constructor</summary>
		public DataAccessAdapter(bool keepConnectionOpen)
			: base(PersistenceInfoProviderSingleton.GetInstance())
		{
			// This differs from the parameterless constructor only in the keepConnectionOpen value
			// passed on.
			this.InitClass(this.ReadConnectionStringFromConfig(), keepConnectionOpen);
		}

		/// <summary>Constructor</summary>
		public DataAccessAdapter(string connectionString)
			: base(PersistenceInfoProviderSingleton.GetInstance())
		{
			this.InitClass(connectionString, false);
		}

		/// <summary>Constructor</summary>
		public DataAccessAdapter(string connectionString, bool keepConnectionOpen)
			: base(PersistenceInfoProviderSingleton.GetInstance())
		{
			this.InitClass(connectionString, keepConnectionOpen);
		}

		/// <summary>Inserts (populates) the QueryPersistenceInfo instances and UpdateAction instances in the expression parameter with
		/// proper IPersistenceInfo implementations, for usage by the different Fetch and SaveEntity methods.</summary>
		/// <param name="expression">Expression to process</param>
		protected override void InsertPersistenceInfoObjects(IPredicateExpression expression)
		{
			// Null returns at once, so callers such as the set-predicate case can pass a subquery
			// filter that may be absent without checking it first.
			if(expression == null)
			{
				// nothing to process.
				return;
			}
			// walk all elements in the expression. If another expression is found, walk that as well. 
			for(int i = 0; i < expression.Count; i++)
			{
				// Only elements of type Predicate carry fields, so every other element type is
				// skipped.
				if(expression[i].Type != PredicateExpressionElementType.Predicate)
				{
					continue;
				}

				IPredicate  pred = (IPredicate)expression[i].Contents;

				// Each field-based case fills only mappings that are still null, so a predicate
				// that already holds persistence info keeps it. Running the method twice on the
				// same expression changes nothing the second time.
				switch((PredicateType)pred.InstanceType)
				{
					case PredicateType.Undefined:
						break;
					case PredicateType.PredicateExpression:
						// Recursion goes as deep as the expressions are nested, for example a and
						// (b or c) visits the inner expression from here.
						InsertPersistenceInfoObjects((IPredicateExpression)expression[i].Contents);
						break;
					case PredicateType.FieldBetweenPredicate:
						FieldBetweenPredicate filtB = (FieldBetweenPredicate)pred;
						if(filtB.PersistenceInfo == null)
						{
							filtB.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtB.FieldCore);
						}
						// Begin and end bounds get a mapping only when they are fields; a between
						// with plain values such as 1 and 10 resolves the compared field alone.
						if(filtB.BeginIsField && filtB.PersistenceInfoBegin == null)
						{
							filtB.PersistenceInfoBegin = this.GetFieldPersistenceInfo((IEntityField2)filtB.FieldBeginCore);
						}
						if(filtB.EndIsField && filtB.PersistenceInfoEnd == null)
						{
							filtB.PersistenceInfoEnd = this.GetFieldPersistenceInfo((IEntityField2)filtB.FieldEndCore);
						}
						break;
					case PredicateType.FieldCompareNullPredicate:
						FieldCompareNullPredicate filtCn = (FieldCompareNullPredicate)pred;
						if(filtCn.PersistenceInfo == null)
						{
							filtCn.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtCn.FieldCore);
						}
						break;
					case PredicateType.FieldCompareValuePredicate:
						FieldCompareValuePredicate filtCv = (FieldCompareValuePredicate)pred;
						if(filtCv.PersistenceInfo == null)
						{
							filtCv.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtCv.FieldCore);
						}
						break;
					case PredicateType.FieldLikePredicate:
						FieldLikePredicate filtL = (FieldLikePredicate)pred;
						if(filtL.PersistenceInfo == null)
						{
							filtL.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtL.FieldCore);
						}
						break;
					case PredicateType.FieldCompareRangePredicate:
						FieldCompareRangePredicate filtR = (FieldCompareRangePredicate)pred;
						if(filtR.PersistenceInfo == null)
						{
							filtR.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtR.FieldCore);
						}
						break;
					case PredicateType.FieldCompareExpressionPredicate:
						FieldCompareExpressionPredicate filtFcv = (FieldCompareExpressionPredicate)pred;
						if(filtFcv.PersistenceInfo == null)
						{
							filtFcv.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtFcv.FieldCore);
						}
						// The expression this field is compared with may itself contain fields, so
						// it is walked as well.
						if(filtFcv.ExpressionToCompareWith != null)
						{
							this.InsertPersistenceInfoObjects(filtFcv.ExpressionToCompareWith);
						}
						break;
					case PredicateType.FieldFullTextSearchPredicate:
						FieldFullTextSearchPredicate filtText = (FieldFullTextSearchPredicate)pred;
						if(filtText.PersistenceInfo == null)
						{
							filtText.PersistenceInfo = this.GetFieldPersistenceInfo((IEntityField2)filtText.FieldCore);
						}
						break;
					case PredicateType.FieldCompareSetPredicate:
						FieldCompareSetPredicate filtSet = (FieldCompareSetPredicate)pred;
						// FieldCore is checked for null here, unlike SetFieldCore below, so a set
						// predicate without an outer field still gets its set field resolved.
						if((filtSet.PersistenceInfoField == null) &&  (filtSet.FieldCore != null))
						{
							filtSet.PersistenceInfoField = this.GetFieldPersistenceInfo((IEntityField2)filtSet.FieldCore);
						}
						if(filtSet.PersistenceInfoSetField == null)
						{
							filtSet.PersistenceInfoSetField = this.GetFieldPersistenceInfo((IEntityField2)filtSet.SetFieldCore);
						}
						// The subquery's filter, relations, sorter and group-by are processed too,
						// so fields inside the inner query also get their mappings.
						this.InsertPersistenceInfoObjects(filtSet.SetFilterAsPredicateExpression);
						this.InsertPersistenceInfoObjects(filtSet.SetRelations);
						this.InsertPersistenceInfoObjects(filtSet.SetSorter);
						this.InsertPersistenceInfoObjects(filtSet.GroupByClause);
						break;
					default:
						// custom predicate.
						this.OnInsertPersistenceObjects(pred);
						break;
				}
			}
		}
		
		/// <summary>Creates the dynamic query engine.</summary>
		/// <returns>type specific instance the dynamic query engine</returns>
		protected override DynamicQueryEngineBase CreateDynamicQueryEngine()
		{
			// The query engine comes from the SD.LLBLGen.Pro.DQE.Access namespace imported above.
			DynamicQueryEngine toReturn = new DynamicQueryEngine();
			return toReturn;
		}

		/// <summary>Creates the new physical connection.</summary>
		/// <param name="connectionString">The connection string.</param>
		protected override IDbConnection CreateNewPhysicalConnection(string connectionString)
		{
			// The connection type created here must match the cast in
			// CreateNewPhysicalTransaction.
			return new System.Data.OleDb.OleDbConnection(connectionString);
		}
		
		/// <summary>Creates the new physical transaction.</summary>
		protected override IDbTransaction CreateNewPhysicalTransaction()
		{
			// This casts the active connection to OleDbConnection and begins a transaction at
			// TransactionIsolationLevel, so it needs the connection CreateNewPhysicalConnection
			// produced.
			return ((System.Data.OleDb.OleDbConnection)this.GetActiveConnection()).BeginTransaction(this.TransactionIsolationLevel);
		}

		/// <summary>Creates the new physical data adapter.</summary>
		protected override System.Data.Common.DbDataAdapter CreateNewPhysicalDataAdapter()
		{
			return new System.Data.OleDb.OleDbDataAdapter();
		}

		/// <summary>Method which inits the dataaccessadapter</summary>
		/// <param name="connectionString">ConnectionString to use</param>
		/// <param name="keepConnectionOpen">Keep connection open or close it after calls when possible</param>
		private void InitClass(string connectionString, bool keepConnectionOpen)
		{
			// Each constructor calls this as its last step, so these three settings are in place
			// once construction returns.
			this.ConnectionString = connectionString;
			this.KeepConnectionOpen = keepConnectionOpen;
			this.CommandTimeOut = -1;
		}

		/// <summary>Reads the connection string from the config file</summary>
		private string ReadConnectionStringFromConfig()
		{
			// ConnectionStringKeyName is a public, non-readonly static, so changing it affects
			// every adapter built afterwards that reads from config.
			return ConfigFileHelper.ReadConnectionStringFromConfig(DataAccessAdapter.ConnectionStringKeyName);
		}

		/// <summary>Name of the key in the .config file used to read the connection string</summary>
		public static string ConnectionStringKeyName = "Main.ConnectionString";
	}
}
