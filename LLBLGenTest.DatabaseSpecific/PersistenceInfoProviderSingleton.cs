using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.DatabaseSpecific
{
	/// <summary>Singleton implementation of the PersistenceInfoProvider. Purpose: to have just one instance of the PersistenceInfoProvider</summary>
	internal sealed class PersistenceInfoProviderSingleton
	{
		#region Class Member Declarations
		/// <summary>
		/// All adapters share this one provider, so the mappings are built only once.
		/// </summary>
		private static readonly IPersistenceInfoProvider _providerInstance;
		#endregion
		
		/// <summary>CCtor</summary>
		static PersistenceInfoProviderSingleton()
		{
			// The CLR runs a static constructor at most once per AppDomain and is thread-safe, so
			// concurrent first calls get the same provider.
			_providerInstance = new PersistenceInfoProviderCore();
		}


		/// <summary>Creates a new instance of the <see cref="PersistenceInfoProviderSingleton"/> class.</summary>
		private PersistenceInfoProviderSingleton() {}

		/// <summary>Gets the singleton instance of the PersistenceInfoProviderCore</summary>
		/// <returns>Instance of the PersistenceInfoProvider.</returns>
		public static IPersistenceInfoProvider GetInstance()
		{
			return _providerInstance;
		}
	}
}
