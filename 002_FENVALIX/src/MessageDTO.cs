using pb = global::Google.ProtocolBuffers;
using System;
using System.Globalization;

/// <summary>
/// The socket message of any.proto (its descriptor is in Any.cs): authorization = 1, data = 2,
/// time = 11, buddyUserId = 12, cmdType = 101. CmdType is a long because callers both assign it a
/// uint and compare it with negative command numbers; on the wire it is the schema's int32. Time
/// is the "yyyy-MM-dd HH:mm:ss" text callers give (HouseManager.SystemTime); on the wire it is the
/// schema's int64, as Unix milliseconds of that local time.
/// </summary>
public sealed class MessageDTO : pb::GeneratedMessage<MessageDTO, MessageDTO.Builder> {
  public string Authorization { get; private set; }
  public long CmdType { get; private set; }
  public string Data { get; private set; }
  private bool hasData;
  public string Time { get; private set; }
  public string BuddyUserId { get; private set; }

  private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

  private MessageDTO() {
    Authorization = "";
    Data = "";
    Time = "";
    BuddyUserId = "";
  }

  public static Builder CreateBuilder() {
    return new Builder();
  }

  /// <summary>
  /// Writes the fields in field-number order; data only when it was set.
  /// </summary>
  public override void WriteTo(pb::CodedOutputStream output) {
    output.WriteString(1, Authorization);
    if (hasData) {
      output.WriteString(2, Data);
    }
    DateTime time;
    long millis = DateTime.TryParseExact(Time, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out time)
        ? new DateTimeOffset(time).ToUnixTimeMilliseconds() : 0;
    output.WriteInt64(11, millis);
    output.WriteString(12, BuddyUserId);
    output.WriteInt32(101, (int)CmdType);
  }

  public sealed class Builder : pb::GeneratedBuilder<MessageDTO, Builder> {
    private MessageDTO result = new MessageDTO();

    public string Authorization {
      get { return result.Authorization; }
      set { result.Authorization = value ?? ""; }
    }

    public long CmdType {
      get { return result.CmdType; }
      set { result.CmdType = value; }
    }

    public string Data {
      get { return result.Data; }
      set { result.Data = value ?? ""; result.hasData = value != null; }
    }

    public string Time {
      get { return result.Time; }
      set { result.Time = value ?? ""; }
    }

    public string BuddyUserId {
      get { return result.BuddyUserId; }
      set { result.BuddyUserId = value ?? ""; }
    }

    /// <summary>
    /// Reads the fields it knows and skips any other.
    /// </summary>
    public override Builder MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag >> 3) {
          case 1: Authorization = input.ReadString(); break;
          case 2: Data = input.ReadString(); break;
          case 11: Time = DateTimeOffset.FromUnixTimeMilliseconds(input.ReadInt64()).LocalDateTime.ToString(TimeFormat, CultureInfo.InvariantCulture); break;
          case 12: BuddyUserId = input.ReadString(); break;
          case 101: CmdType = input.ReadInt32(); break;
          default: input.SkipField(tag); break;
        }
      }
      return this;
    }

    /// <summary>
    /// Hands out the message; the builder starts a new one for later use.
    /// </summary>
    public override MessageDTO Build() {
      MessageDTO built = result;
      result = new MessageDTO();
      return built;
    }
  }
}
