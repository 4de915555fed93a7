/*
 * Event data for the MDG new-class callback, carrying a code id and language. The handler's answer
 * is a file path, kept directly in the string ReturnValue.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGNewClassEventArgs : MDGReturnEventArgs<string>
	{
		public string CodeId { get; private set; }
		/// <summary>
		/// Starts null, because the constructor never sets it.
		/// </summary>
		public string FilePath {
			get {
				return this.ReturnValue;
			}
			set {
				this.ReturnValue = value;
			}
		}
		
		public string Language { get; set; }

		public MDGNewClassEventArgs(Repository repository, string packageGuid, string codeId, string language) : base (repository, packageGuid) {
			this.CodeId = codeId;
			this.Language = language;
		}
	}
}
