/*
 * Builds the protobuf descriptor for the single message type MessageDTO from base64-encoded
 * descriptor bytes that depend on no other files. The static constructor decodes the bytes and
 * hands them to the library, which calls the assigner. The assigner stores the file descriptor and
 * fills the two static fields with the message descriptor and the MessageDTO accessor table.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;

#region Messages

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class Any {
  #region Static variables
  internal static pbd::MessageDescriptor internal__static_MessageDTO__Descriptor;
  internal static pb::FieldAccess.FieldAccessorTable<global::MessageDTO, global::MessageDTO.Builder> internal__static_MessageDTO__FieldAccessorTable;
  #endregion
  #region Descriptor
  public static pbd::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbd::FileDescriptor descriptor;

  static Any() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CglhbnkucHJvdG8iZQoKTWVzc2FnZURUTxIVCg1hdXRob3JpemF0aW9uGAEg",
          "AigJEg8KB2NtZFR5cGUYZSACKAUSDAoEZGF0YRgCIAEoCRIMCgR0aW1lGAsg",
          "AigDEhMKC2J1ZGR5VXNlcklkGAwgAigJQiYKF2NvbS5ob21lLmxpdmluZy5h",
          "cGkuZHRvQgtNZXNzYWdlQm9keQ=="));
    pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
      descriptor = root;
      internal__static_MessageDTO__Descriptor = Descriptor.MessageTypes[0];
      // Property names are matched to the message's fields by position, so this array must follow
      // the descriptor's field order.
      internal__static_MessageDTO__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::MessageDTO, global::MessageDTO.Builder>(internal__static_MessageDTO__Descriptor,
              new string[] { "Authorization", "CmdType", "Data", "Time", "BuddyUserId", });
      // The assigner returns no ExtensionRegistry for this file.
      return null;
    };
    pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
        new pbd::FileDescriptor[] {
        }, assigner);
  }
  #endregion
  public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
  }
}
#endregion

#endregion Designer generated code
