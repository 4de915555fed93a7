/*
 * Root of the event-data hierarchy. It wraps the repository that the callback came from, set once
 * in the constructor.
 */
using System;
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class RepositoryEventArgs : EventArgs
	{
		public Repository Repository { get; private set; }

		public RepositoryEventArgs(Repository repository)
		{
			Repository = repository;	
		}
	}
}
