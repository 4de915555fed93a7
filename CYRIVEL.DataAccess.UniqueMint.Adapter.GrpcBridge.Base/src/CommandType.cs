/*
 * Lists command kinds as a protobuf enum whose numbers are sparse (0, 1, 4, 512); Zero holds the 0
 * slot, which is what an unset field of this type reads as.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services {

  public enum CommandType {
    [pbr::OriginalName("ZERO")] Zero = 0,
    [pbr::OriginalName("Text")] Text = 1,
    [pbr::OriginalName("StoredProcedure")] StoredProcedure = 4,
    [pbr::OriginalName("TableDirect")] TableDirect = 512,
  }
}

#endregion Designer generated code
