using System.Data;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.DatabaseSpecific
{
	/// <summary>Extension of ComPlusAdapterContextBase</summary>
	public class ComPlusAdapterContext : ComPlusAdapterContextBase
	{
		/// <summary>CTor</summary>
		public ComPlusAdapterContext()
		{
			// set the adapter to be processed under COM+ control flow.
			this.SetAdapter(new DataAccessAdapter(this));
		}

		/// <summary>Created the type of the specific db connection object used by adapters running in the context of COM+</summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>specific instance of an IDbConnection instance</returns>
		protected override IDbConnection CreateDatabaseConnection(string connectionString)
		{
			// This uses OleDb, the same provider DataAccessAdapter uses for its own connections.
			return new System.Data.OleDb.OleDbConnection(connectionString);
		}
	}
}
