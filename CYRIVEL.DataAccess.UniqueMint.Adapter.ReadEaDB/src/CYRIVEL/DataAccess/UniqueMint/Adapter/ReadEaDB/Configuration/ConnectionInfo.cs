/*
 * Holds a connection's provider, connection string, file path and kind flags, plus a
 * ValidationResult. That result's setters are internal, so only this assembly can record validity,
 * error and the sanitized string.
 */
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration
{
  public class ConnectionInfo
  {
    public string ProviderName { get; set; }

    public string ConnectionString { get; set; }

    public string FilePath { get; set; }

    public bool IsFile { get; set; }

    public bool IsShortcut { get; set; }

    public bool IsDatabase { get; set; }

    public bool IsCloud { get; set; }

    public ConnectionMode Mode { get; set; }

    public EaFileType EaFileType { get; set; }

    public ValidationResult Result { get; } = new ValidationResult();

    /// <summary>
    /// The connection starts in read-write mode with no EA file type, and every bool flag starts
    /// false.
    /// </summary>
    public ConnectionInfo()
    {
      Mode = ConnectionMode.ReadWrite;
      EaFileType = EaFileType.None;
    }
  }

  public class ValidationResult
  {
    public bool IsValid { get; internal set; }

    public InvalidConnectionException Error { get; internal set; }

    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public string ConnectionStringSanitized { get; internal set; } = string.Empty;
  }
}
