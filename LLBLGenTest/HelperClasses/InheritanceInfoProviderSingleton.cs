using SD.LLBLGen.Pro.ORMSupportClasses;
using LLBLGenTest.FactoryClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>
	/// Singleton implementation of the InheritanceInfoProviderCore. This class is implemented using the singleton pattern.
	/// </summary>
	public sealed class InheritanceInfoProviderSingleton
	{
		#region Class Member Declarations
		private static readonly IInheritanceInfoProvider _providerInstance;
		#endregion
		
		/// <summary>
		/// CTor
		/// </summary>
		private InheritanceInfoProviderSingleton()
		{
			// empty CTor
		}
		
		/// <summary>Static CTor for setting up the singleton.</summary>
		static InheritanceInfoProviderSingleton()
		{
			// The static constructor runs once, before first use, so every caller of GetInstance
			// gets this same provider, and its hierarchy store is built only once.
			_providerInstance = new InheritanceInfoProviderCore();
		}

		/// <summary>Gets the instance of the singleton.</summary>
		/// <returns></returns>
		#region Class Property Declarations
		public static IInheritanceInfoProvider GetInstance()
		{
			return _providerInstance;
		}
		#endregion
	}
}
