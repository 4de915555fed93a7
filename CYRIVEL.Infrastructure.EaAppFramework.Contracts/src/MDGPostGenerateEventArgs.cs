/*
 * Event data after MDG code generation. It carries the generated file's path and contents
 * read-only, and a Success flag stored as a long 1 or 0.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGPostGenerateEventArgs : MDGReturnEventArgs<long>
	{
		public string FilePath { get; private set; }
		public string FileContents { get; private set; }
		public bool Success {
			get { 
				return ReturnValue != 0; 
			}
			set {
				ReturnValue = value ? 1 : 0;
			}
		}

		public MDGPostGenerateEventArgs(Repository repository, string packageGuid, string filePath, string fileContents) : base (repository, packageGuid) { 
			// Defaults to success, so ReturnValue is 1.
			this.Success = true;
			this.FilePath = filePath;
			this.FileContents = fileContents;
		}
	}
}
