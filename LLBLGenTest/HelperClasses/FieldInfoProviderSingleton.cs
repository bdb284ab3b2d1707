using SD.LLBLGen.Pro.ORMSupportClasses;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Singleton implementation of the FieldInfoProvider. Purpose: to have just one instance of the FieldInfoProvider</summary>
	public sealed class FieldInfoProviderSingleton
	{
		#region Class Member Declarations
		private static readonly IFieldInfoProvider _providerInstance;
		#endregion

		/// <summary>CCtor</summary>
		static FieldInfoProviderSingleton()
		{
			// The CLR runs this once, thread-safely, before the first static access. If the
			// provider constructor throws, every later access fails with
			// TypeInitializationException.
			_providerInstance = new FieldInfoProviderCore();
		}

		/// <summary>Creates a new instance of the <see cref="FieldInfoProviderSingleton"/> class.</summary>
		private FieldInfoProviderSingleton() {}

		/// <summary>Gets the singleton instance of the FieldInfoProviderCore</summary>
		/// <returns>Instance of the FieldInfoProvider.</returns>
		public static IFieldInfoProvider GetInstance()
		{
			// Every caller receives the same instance.
			return _providerInstance;
		}
	}
}
