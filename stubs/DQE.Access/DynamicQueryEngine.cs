// Stand-in for the LLBLGen Pro Access query engine (SD.LLBLGen.Pro.DQE.Access): Access SQL naming, parameters and identity.
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.DQE.Access
{
	public class DynamicQueryEngine : DynamicQueryEngineBase
	{
		protected override string QuoteName(string name) => "[" + name + "]";
		protected override string CreateParameterName(int number) => "@p" + number;
		protected override string CreateIdentitySelect(IFieldPersistenceInfo persistenceInfo) => "SELECT " + persistenceInfo.IdentityValueSequenceName;
		public override string CreateObjectName(IFieldPersistenceInfo persistenceInfo) => QuoteName(persistenceInfo.SourceObjectName);
		public override string CreateFullTextSearch(string fieldName, string parameterName) => throw new NotSupportedException("Access has no full-text search.");
	}
}
