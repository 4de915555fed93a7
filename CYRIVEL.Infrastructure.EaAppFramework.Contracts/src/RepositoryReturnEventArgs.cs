/*
 * Adds one settable ReturnValue of type T, which starts at T's default and which derived classes
 * expose under their own names.
 */
using EA;


namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class RepositoryReturnEventArgs<T>: RepositoryEventArgs
	{
		public RepositoryReturnEventArgs(Repository repository): base(repository)
		{
		}
		
		public T ReturnValue { get; set; }
	}
}
