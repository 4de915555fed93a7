/*
 * Event data asking for a named MDG property. The handler answers with any object through
 * ReturnValue, which starts null.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGPropertyEventArgs : MDGReturnEventArgs<object>
	{
		public string PropertyName { get; private set; }

		public MDGPropertyEventArgs(Repository repository, string packageGuid, string propertyName) : base (repository, packageGuid) {
			this.PropertyName = propertyName;
		}
	}
}
