/*
 * Creates a fresh repository on each call, returned only as its interface.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint
{
	public static class IntermediateRepositoryFactory
	{
		/// <summary>
		/// Callers who omit the scheme get "MyUml" passed to the constructor.
		/// </summary>
		public static IIntermediateRepository CreateIntermediateRepository(string scheme = "MyUml") =>
			new IntermediateRepository(scheme);
	}
}
