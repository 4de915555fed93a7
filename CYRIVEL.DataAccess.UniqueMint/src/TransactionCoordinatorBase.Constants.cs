using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint
{
	public abstract partial class TransactionCoordinatorBase
	{
		/// <summary>
		/// Meta info tags that tell how an object is read and written, and their values.
		/// </summary>
		protected static class _MetaInfoIds
		{
			public const string AccessMode = "AccessMode";
			public const string SaveMode = "SaveMode";
			public const string WriteMode = "WriteMode";
			public const string Read = "Read";
			public const string ReadWrite = "ReadWrite";
			public const string Ignore = "Ignore";
		}

		protected static class _GroupName
		{
			/// <summary>
			/// Group of the reference from an element to its owner.
			/// </summary>
			public const string CONTAINS = ReferenceConstant.OWNER;
		}

		protected static class _Constraints
		{
			/// <summary>
			/// A removed reference of this kind is kept while its group still holds a reference.
			/// </summary>
			public const ReferenceConstraints UnmergeParentCascades = ReferenceConstraints.SingleReference;
			/// <summary>
			/// A current reference of this kind is always written with the element.
			/// </summary>
			public const ReferenceConstraints UnmergeChildCascades = ReferenceConstraints.RequiredForUpdate;
		}
	}
}
