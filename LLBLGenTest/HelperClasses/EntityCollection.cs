using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Runtime.Serialization;

namespace LLBLGenTest.HelperClasses
{
	/// <summary>Typed collection class.</summary>
	[Serializable]
	public class EntityCollection : EntityCollectionNonGeneric
	{
		/// <summary>CTor</summary>
		public EntityCollection() : base() { }
		/// <summary>CTor</summary>
		/// <param name="entityFactoryToUse">The entity factory to use.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse) { }
		/// <summary>CTor</summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected EntityCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>Typed collection class.</summary>
	[Serializable]
	public class EntityCollection<TEntity> : EntityCollectionBase2<TEntity> where TEntity : EntityBase2, IEntity2
	{
		/// <summary>CTor</summary>
		public EntityCollection() : base((IEntityFactory2)null) { }
		/// <summary>CTor</summary>
		/// <param name="entityFactoryToUse">The entity factory to use.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse) { }
		/// <summary>CTor</summary>
		/// <param name="initialContents">The initial contents.</param>
		public EntityCollection(IList<TEntity> initialContents) : base(initialContents) { }
		/// <summary>CTor</summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected EntityCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
