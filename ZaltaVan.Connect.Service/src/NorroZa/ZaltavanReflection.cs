#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NorroZa {

/// <summary>
/// Static holder for one file-level descriptor, with no instance state. Its members are the backing
/// field, the getter and the static constructor that fills the field. While building the
/// descriptor, the library creates one MessageDescriptor per entry in the type table below. These
/// are reachable through Descriptor.MessageTypes in the same order as the table, and
/// ProtocolVersion's descriptor is reachable through Descriptor.EnumTypes. Nothing here changes
/// after construction, so every caller sees the same shared, read-only descriptor graph.
/// </summary>
public static class ZaltavanReflection {

  #region Descriptor
  /// <summary>
  /// Written once, by the static constructor, and never reassigned. C# runs that constructor before
  /// the first access to Descriptor, so callers never see the null default through the getter. If
  /// construction throws partway, the field stays null, but the class is then marked as failed.
  /// Every later use of the class raises TypeInitializationException, so no caller can receive that
  /// null.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Gives reflection access to the whole described file. The MessageTypes, EnumTypes and Services
  /// lists come from the decoded bytes. The CLR types, parsers and C# property names attached to
  /// them come from the table built in the constructor. The same instance is returned on every
  /// call, so descriptors reached through it can be compared by reference. They can also be cached
  /// by callers without going stale.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    // No lock is needed. The runtime lets the static constructor finish on one thread before any
    // thread's first access continues, and the field is not written afterwards.
    get { return descriptor; }
  }
  #endregion

  #region Static constructor
  /// <summary>
  /// Runs at most once per application domain, on the first access to a static member of this
  /// class. The steps run in a fixed order. First the Base64 text is decoded. Then the three
  /// dependency descriptors are evaluated as arguments, which runs their own static constructors if
  /// they have not run yet. Only then is the file descriptor built and stored. If any step throws,
  /// the store never happens and the class stays unusable rather than half set up.
  /// </summary>
  static ZaltavanReflection() {
    // Binary form of the serialized descriptor. It is local, filled from the decoded text and
    // passed straight into FromGeneratedCode, so this class keeps no reference to it afterwards.
    byte[] descriptorData;
    // The pieces mean nothing alone; only their concatenation, in array order, is valid Base64.
    // Reordering, dropping or editing any piece changes the decoded bytes. If the total length
    // stops being a multiple of four or a stray character appears, decoding throws. If the bytes
    // still decode but no longer match the type table, building the descriptor fails or pairs the
    // wrong classes with messages.
    string[] concatenatedDescriptorData = {
      "Cg53aXJlc29jay5wcm90bxIPV2lyZVNvY2tHcnBjQVBJGhtnb29nbGUvcHJv",
      "dG9idWYvZW1wdHkucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAu",
      "cHJvdG8aHmdvb2dsZS9wcm90b2J1Zi9kdXJhdGlvbi5wcm90byKZAQoVUnBj",
      "Q2xpZW50SGVsbG9SZXF1ZXN0EhUKDWNsaWVudFZlcnNpb24YASABKAkSFQoN",
      "Y2xpZW50QXBwTmFtZRgCIAEoCRI+Cg9wcm90b2NvbFZlcnNpb24YAyABKA4y",
      "IC5XaXJlU29ja0dycGNBUEkuUHJvdG9jb2xWZXJzaW9uSACIAQFCEgoQX3By",
      "b3RvY29sVmVyc2lvbiKJBgoWUnBjU2VydmVySGVsbG9SZXNwb25zZRIVCg1z",
      "ZXJ2ZXJWZXJzaW9uGAEgASgJEjkKD3Byb3RvY29sVmVyc2lvbhgCIAEoDjIg",
      "LldpcmVTb2NrR3JwY0FQSS5Qcm90b2NvbFZlcnNpb24SFwoPY29ubmVjdGlv",
      "blN0YXRlGAMgASgFEiAKE0lzTmV0d29ya0xvY2tBY3RpdmUYBCABKAhIAIgB",
      "ARIjChZQcm9oaWJpdFByb2ZpbGVSZWFkaW5nGAUgASgISAGIAQESIgoVUHJv",
      "aGliaXRQcm9maWxlU2F2aW5nGAYgASgISAKIAQESIwoWUHJvaGliaXRQcm9m",
      "aWxlTGlzdGluZxgHIAEoCEgDiAEBEiIKFVByb2hpYml0UHJvZmlsZUltcG9y",
      "dBgIIAEoCEgEiAEBEiIKFVByb2hpYml0UHJvZmlsZUV4cG9ydBgJIAEoCEgF",
      "iAEBEiYKGVByb2hpYml0Q29ubmVjdERpc2Nvbm5lY3QYCiABKAhIBogBARIk",
      "ChdQcm9oaWJpdFByb2ZpbGVEZWxldGlvbhgLIAEoCEgHiAEBEicKGlByb2hp",
      "Yml0UHJvZmlsZUR1cGxpY2F0aW9uGAwgASgISAiIAQESJAoXUHJvaGliaXRQ",
      "cm9maWxlUmVuYW1pbmcYDSABKAhICYgBAUIWChRfSXNOZXR3b3JrTG9ja0Fj",
      "dGl2ZUIZChdfUHJvaGliaXRQcm9maWxlUmVhZGluZ0IYChZfUHJvaGliaXRQ",
      "cm9maWxlU2F2aW5nQhkKF19Qcm9oaWJpdFByb2ZpbGVMaXN0aW5nQhgKFl9Q",
      "cm9oaWJpdFByb2ZpbGVJbXBvcnRCGAoWX1Byb2hpYml0UHJvZmlsZUV4cG9y",
      "dEIcChpfUHJvaGliaXRDb25uZWN0RGlzY29ubmVjdEIaChhfUHJvaGliaXRQ",
      "cm9maWxlRGVsZXRpb25CHQobX1Byb2hpYml0UHJvZmlsZUR1cGxpY2F0aW9u",
      "QhoKGF9Qcm9oaWJpdFByb2ZpbGVSZW5hbWluZyJgCh5ScGNQcm90b0dldFBy",
      "b2ZpbGVMaXN0UmVzcG9yc2USDgoGc3RhdHVzGAEgASgFEhQKB21lc3NhZ2UY",
      "AiABKAlIAIgBARIMCgRsaXN0GAMgAygJQgoKCF9tZXNzYWdlIoYHChVScGNQ",
      "cm90b1NlcnZpY2VDb25maWcSEgoKSW5zdGFuY2VJRBgBIAEoCRITCgtBdXRv",
      "Q29ubmVjdBgCIAEoCBIUCgxBY3RpdmVDb25maWcYAyABKAkSGgoSVmlydHVh",
      "bEFkYXB0ZXJNb2RlGAQgASgIEhkKEUNvbm5lY3Rpb25UaW1lb3V0GAUgASgN",
      "EhIKCkF1dG9VcGRhdGUYBiABKAgSEAoITG9nTGV2ZWwYByABKAUSEAoITG9n",
      "TGltaXQYCCABKA0SEQoJUmVjb25uZWN0GAkgASgIEhcKD0VuY3J5cHRQcm9m",
      "aWxlcxgKIAEoCBIzCg9MYXN0VXBkYXRlQ2hlY2sYCyABKAsyGi5nb29nbGUu",
      "cHJvdG9idWYuVGltZXN0YW1wEhsKE1VwZGF0ZUNoZWNrU2NoZWR1bGUYDCAB",
      "KA0SGQoRRW5hYmxlSnVua1BhY2tldHMYDSABKAgSIwobT3ZlcnJpZGVKdW5r",
      "UGFja2V0c1NldHRpbmdzGA4gASgIEgoKAkpjGA8gASgNEgoKAkpkGBAgASgN",
      "EgwKBEptaW4YESABKA0SDAoESm1heBgSIAEoDRIKCgJJZBgTIAEoCRIKCgJJ",
      "cBgUIAEoCRIKCgJJYhgVIAEoCRIcChRUQ1BTb2NrZXRUZXJtaW5hdGlvbhgW",
      "IAEoCBIYChBCeXBhc3NMYW5UcmFmZmljGBcgASgIEhgKEEVuYWJsZUtpbGxT",
      "d2l0Y2gYGCABKAgSHgoWS2lsbFN3aXRjaFByZXNlcnZlTG9jaxgZIAEoCBIk",
      "ChxFbmFibGVTcGxpdFR1bm5lbGluZ0dsb2JhbGx5GBogASgIEiYKHk92ZXJy",
      "aWRlU3BsaXRUdW5uZWxpbmdTZXR0aW5ncxgbIAEoCBIXCg9FbmFibGVBbmFs",
      "eXRpY3MYHCABKAgSIAoYRGlzYWJsZUdldHRpbmdFeHRlcm5hbElwGB0gASgI",
      "EhcKCkFsbG93ZWRJUHMYHiABKAlIAIgBARIaCg1EaXNhbGxvd2VkSVBzGB8g",
      "ASgJSAGIAQESGAoLQWxsb3dlZEFwcHMYICABKAlIAogBARIbCg5EaXNhbGxv",
      "d2VkQXBwcxghIAEoCUgDiAEBQg0KC19BbGxvd2VkSVBzQhAKDl9EaXNhbGxv",
      "d2VkSVBzQg4KDF9BbGxvd2VkQXBwc0IRCg9fRGlzYWxsb3dlZEFwcHMiVAog",
      "UnBjUHJvdG9TZXRTZXJ2aWNlQ29uZmlnUmVzcG9uc2USDgoGc3RhdHVzGAEg",
      "ASgFEhQKB21lc3NhZ2UYAiABKAlIAIgBAUIKCghfbWVzc2FnZSK0AQoRUnBj",
      "Q29ubmVjdFJlcXVlc3QSDwoHcHJvZmlsZRgBIAEoCRIfChJWaXJ0dWFsQWRh",
      "cHRlck1vZGUYAiABKAhIAIgBARIVCghMb2dMZXZlbBgDIAEoBUgBiAEBEh0K",
      "EEVuYWJsZUtpbGxTd2l0Y2gYBCABKAhIAogBAUIVChNfVmlydHVhbEFkYXB0",
      "ZXJNb2RlQgsKCV9Mb2dMZXZlbEITChFfRW5hYmxlS2lsbFN3aXRjaCJGChJS",
      "cGNDb25uZWN0UmVzcG9uc2USDgoGc3RhdHVzGAEgASgFEhQKB21lc3NhZ2UY",
      "AiABKAlIAIgBAUIKCghfbWVzc2FnZSJdChRScGNEaXNjb25uZWN0UmVxdWVz",
      "dBIPCgdwcm9maWxlGAEgASgJEh4KEXJlY29ubmVjdF9wcm9maWxlGAIgASgJ",
      "SACIAQFCFAoSX3JlY29ubmVjdF9wcm9maWxlIkkKFVJwY0Rpc2Nvbm5lY3RS",
      "ZXNwb25zZRIOCgZzdGF0dXMYASABKAUSFAoHbWVzc2FnZRgCIAEoCUgAiAEB",
      "QgoKCF9tZXNzYWdlIkEKHVJwY0dldENvbm5lY3Rpb25TdGF0dXNSZXF1ZXN0",
      "EhQKB3Byb2ZpbGUYASABKAlIAIgBAUIKCghfcHJvZmlsZSLRAQocUnBjUHJv",
      "dG9Db25uZWN0aW9uU3RhdGlzdGljcxIQCgh0eF9ieXRlcxgBIAEoBBIQCghy",
      "eF9ieXRlcxgCIAEoBBIUCgx0eF9ieXRlc19zZWMYAyABKAQSFAoMcnhfYnl0",
      "ZXNfc2VjGAQgASgEEhYKDmVzdGltYXRlZF9sb3NzGAUgASgCEhUKDWVzdGlt",
      "YXRlZF9ydHQYBiABKAUSMgoPY29ubmVjdGlvbl90aW1lGAcgASgLMhkuZ29v",
      "Z2xlLnByb3RvYnVmLkR1cmF0aW9uIpIECh5ScGNHZXRDb25uZWN0aW9uU3Rh",
      "dHVzUmVzcG9uc2USFwoPY29ubmVjdGlvblN0YXRlGAEgASgFEhoKEnZpcnR1",
      "YWxBZGFwdGVyTW9kZRgCIAEoCBIPCgdwcm9maWxlGAMgASgJEhEKCWxhc3RF",
      "cnJvchgEIAEoBRIYCgt0dW5uZWxFdmVudBgFIAEoBUgAiAEBEiAKE2lzTmV0",
      "d29ya0xvY2tBY3RpdmUYBiABKAhIAYgBARIcCg9leHRlcm5hbEFkZHJlc3MY",
      "ByABKAlIAogBARIcCg9leHRlcm5hbENvdW50cnkYCCABKAlIA4gBARIgChNl",
      "eHRlcm5hbENvdW50cnlDb2RlGAkgASgJSASIAQESGQoMZXh0ZXJuYWxDaXR5",
      "GAogASgJSAWIAQESUAoUQ29ubmVjdGlvblN0YXRpc3RpY3MYCyABKAsyLS5X",
      "aXJlU29ja0dycGNBUEkuUnBjUHJvdG9Db25uZWN0aW9uU3RhdGlzdGljc0gG",
      "iAEBQg4KDF90dW5uZWxFdmVudEIWChRfaXNOZXR3b3JrTG9ja0FjdGl2ZUIS",
      "ChBfZXh0ZXJuYWxBZGRyZXNzQhIKEF9leHRlcm5hbENvdW50cnlCFgoUX2V4",
      "dGVybmFsQ291bnRyeUNvZGVCDwoNX2V4dGVybmFsQ2l0eUIXChVfQ29ubmVj",
      "dGlvblN0YXRpc3RpY3MiJwoUUnBjR2V0UHJvZmlsZVJlcXVlc3QSDwoHcHJv",
      "ZmlsZRgBIAEoCSJeChVScGNHZXRQcm9maWxlUmVzcG9uc2USDgoGc3RhdHVz",
      "GAEgASgFEhMKC3Byb2ZpbGVCb2R5GAIgASgJEhQKB21lc3NhZ2UYAyABKAlI",
      "AIgBAUIKCghfbWVzc2FnZSI8ChRScGNTZXRQcm9maWxlUmVxdWVzdBIPCgdw",
      "cm9maWxlGAEgASgJEhMKC3Byb2ZpbGVCb2R5GAIgASgJIkkKFVJwY1NldFBy",
      "b2ZpbGVSZXNwb25zZRIOCgZzdGF0dXMYASABKAUSFAoHbWVzc2FnZRgCIAEo",
      "CUgAiAEBQgoKCF9tZXNzYWdlIioKF1JwY1JlbW92ZVByb2ZpbGVSZXF1ZXN0",
      "Eg8KB3Byb2ZpbGUYASABKAkiTAoYUnBjUmVtb3ZlUHJvZmlsZVJlc3BvbnNl",
      "Eg4KBnN0YXR1cxgBIAEoBRIUCgdtZXNzYWdlGAIgASgJSACIAQFCCgoIX21l",
      "c3NhZ2UiLQoaUnBjRHVwbGljYXRlUHJvZmlsZVJlcXVlc3QSDwoHcHJvZmls",
      "ZRgBIAEoCSJPChtScGNEdXBsaWNhdGVQcm9maWxlUmVzcG9uc2USDgoGc3Rh",
      "dHVzGAEgASgFEhQKB21lc3NhZ2UYAiABKAlIAIgBAUIKCghfbWVzc2FnZSI/",
      "ChdScGNJbXBvcnRQcm9maWxlUmVxdWVzdBIPCgdwcm9maWxlGAEgASgJEhMK",
      "C3Byb2ZpbGVCb2R5GAIgASgJIkwKGFJwY0ltcG9ydFByb2ZpbGVSZXNwb25z",
      "ZRIOCgZzdGF0dXMYASABKAUSFAoHbWVzc2FnZRgCIAEoCUgAiAEBQgoKCF9t",
      "ZXNzYWdlIjsKF1JwY1JlbmFtZVByb2ZpbGVSZXF1ZXN0Eg8KB3Byb2ZpbGUY",
      "ASABKAkSDwoHbmV3TmFtZRgCIAEoCSJMChhScGNSZW5hbWVQcm9maWxlUmVz",
      "cG9uc2USDgoGc3RhdHVzGAEgASgFEhQKB21lc3NhZ2UYAiABKAlIAIgBAUIK",
      "CghfbWVzc2FnZSImChJScGNSZWFkTG9nUmVzcG9uc2USEAoIbWVzc2FnZXMY",
      "ASADKAkieAoXUnBjRmVlZGJhY2tCdWlsZFJlcXVlc3QSEwoLaW5jbHVkZUxv",
      "Z3MYASABKAgSFAoMaW5jbHVkZUR1bXBzGAIgASgIEhgKEGFwcERhdGFEaXJl",
      "Y3RvcnkYAyABKAkSGAoQYXBwVGVtcERpcmVjdG9yeRgEIAEoCSJMChhScGNG",
      "ZWVkYmFja0J1aWxkUmVzcG9uc2USDgoGc3RhdHVzGAEgASgFEhQKB21lc3Nh",
      "Z2UYAiABKAlIAIgBAUIKCghfbWVzc2FnZSJhChZScGNGZWVkYmFja1NlbmRS",
      "ZXF1ZXN0EgwKBG5hbWUYASABKAkSDQoFZW1haWwYAiABKAkSDwoHbWVzc2Fn",
      "ZRgDIAEoCRIZChFpbmNsdWRlQXR0YWNobWVudBgEIAEoCCJLChdScGNGZWVk",
      "YmFja1NlbmRSZXNwb25zZRIOCgZzdGF0dXMYASABKAUSFAoHbWVzc2FnZRgC",
      "IAEoCUgAiAEBQgoKCF9tZXNzYWdlIp0BChFScGNGZWVkYmFja1N0YXR1cxIQ",
      "Cghwcm9ncmVzcxgBIAEoARIQCghmaW5pc2hlZBgCIAEoCBIQCghjYW5jZWxl",
      "ZBgDIAEoCBIQCghmaWxlU2l6ZRgEIAEoBRITCgZzdGF0dXMYBSABKAVIAIgB",
      "ARIUCgdtZXNzYWdlGAYgASgJSAGIAQFCCQoHX3N0YXR1c0IKCghfbWVzc2Fn",
      "ZSI2ChhScGNGZWVkYmFja0Rvd25sb2FkQ2h1bmsSDAoEZGF0YRgBIAEoDBIM",
      "CgRzaXplGAIgASgFIjMKClJwY0xpY2Vuc2USEwoLQmFzZUxpY2Vuc2UYASAB",
      "KAkSEAoIT3ZlcmxheXMYAiADKAkijAEKE1JwY0VmZmVjdGl2ZUxpY2Vuc2US",
      "EQoJTGljZW5zZUlEGAEgASgJEjoKFkVmZmVjdGl2ZUNvbnRyYWN0VW50aWwY",
      "AiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhYKDkVmZmVjdGl2",
      "ZVNlYXRzGAMgASgFEg4KBk1ldHJpYxgEIAEoBSJ5ChZScGNMaWNlbnNlTGlz",
      "dFJlc3BvbnNlEhwKD2FjdGl2ZUxpY2Vuc2VJZBgBIAEoCUgAiAEBEi0KCExp",
      "Y2Vuc2VzGAIgAygLMhsuV2lyZVNvY2tHcnBjQVBJLlJwY0xpY2Vuc2VCEgoQ",
      "X2FjdGl2ZUxpY2Vuc2VJZCIuChRScGNBZGRMaWNlbnNlUmVxdWVzdBIWCg5l",
      "bmNvZGVkTGljZW5zZRgBIAEoCSJJChVScGNBZGRMaWNlbnNlUmVzcG9uc2US",
      "DgoGc3RhdHVzGAEgASgFEhQKB21lc3NhZ2UYAiABKAlIAIgBAUIKCghfbWVz",
      "c2FnZSJvChdScGNSZW1vdmVMaWNlbnNlUmVxdWVzdBIbCg5lbmNvZGVkTGlj",
      "ZW5zZRgBIAEoCUgAiAEBEhYKCWxpY2Vuc2VJZBgCIAEoCUgBiAEBQhEKD19l",
      "bmNvZGVkTGljZW5zZUIMCgpfbGljZW5zZUlkIkwKGFJwY1JlbW92ZUxpY2Vu",
      "c2VSZXNwb25zZRIOCgZzdGF0dXMYASABKAUSFAoHbWVzc2FnZRgCIAEoCUgA",
      "iAEBQgoKCF9tZXNzYWdlIi8KGlJwY1NldEFjdGl2ZUxpY2Vuc2VSZXF1ZXN0",
      "EhEKCWxpY2Vuc2VJZBgBIAEoCSJPChtScGNTZXRBY3RpdmVMaWNlbnNlUmVz",
      "cG9uc2USDgoGc3RhdHVzGAEgASgFEhQKB21lc3NhZ2UYAiABKAlIAIgBAUIK",
      "CghfbWVzc2FnZSo8Cg9Qcm90b2NvbFZlcnNpb24SFAoQUFJPVE9DT0xfQ1VS",
      "UkVOVBAAEg8KC1BST1RPQ09MX1YwEAAaAhABMq0ECgxXaXJlU29ja0dycGMS",
      "YQoOUnBjQ2xpZW50SGVsbG8SJi5XaXJlU29ja0dycGNBUEkuUnBjQ2xpZW50",
      "SGVsbG9SZXF1ZXN0GicuV2lyZVNvY2tHcnBjQVBJLlJwY1NlcnZlckhlbGxv",
      "UmVzcG9uc2USVQoKUnBjQ29ubmVjdBIiLldpcmVTb2NrR3JwY0FQSS5ScGND",
      "b25uZWN0UmVxdWVzdBojLldpcmVTb2NrR3JwY0FQSS5ScGNDb25uZWN0UmVz",
      "cG9uc2USXgoNUnBjRGlzY29ubmVjdBIlLldpcmVTb2NrR3JwY0FQSS5ScGNE",
      "aXNjb25uZWN0UmVxdWVzdBomLldpcmVTb2NrR3JwY0FQSS5ScGNEaXNjb25u",
      "ZWN0UmVzcG9uc2USeQoWUnBjR2V0Q29ubmVjdGlvblN0YXR1cxIuLldpcmVT",
      "b2NrR3JwY0FQSS5ScGNHZXRDb25uZWN0aW9uU3RhdHVzUmVxdWVzdBovLldp",
      "cmVTb2NrR3JwY0FQSS5ScGNHZXRDb25uZWN0aW9uU3RhdHVzUmVzcG9uc2US",
      "QQoPUnBjUmVsb2FkQ29uZmlnEhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5GhYu",
      "Z29vZ2xlLnByb3RvYnVmLkVtcHR5EkUKE1JwY1Jlc2V0TmV0d29ya0xvY2sS",
      "Fi5nb29nbGUucHJvdG9idWYuRW1wdHkaFi5nb29nbGUucHJvdG9idWYuRW1w",
      "dHkyXwoSV2lyZVNvY2tHcnBjTG9nZ2VyEkkKClJwY1JlYWRMb2cSFi5nb29n",
      "bGUucHJvdG9idWYuRW1wdHkaIy5XaXJlU29ja0dycGNBUEkuUnBjUmVhZExv",
      "Z1Jlc3BvbnNlMrkQCg9XaXJlU29ja0dycGNBcHASXAoRUnBjR2V0UHJvZmls",
      "ZUxpc3QSFi5nb29nbGUucHJvdG9idWYuRW1wdHkaLy5XaXJlU29ja0dycGNB",
      "UEkuUnBjUHJvdG9HZXRQcm9maWxlTGlzdFJlc3BvcnNlEl4KDVJwY0dldFBy",
      "b2ZpbGUSJS5XaXJlU29ja0dycGNBUEkuUnBjR2V0UHJvZmlsZVJlcXVlc3Qa",
      "Ji5XaXJlU29ja0dycGNBUEkuUnBjR2V0UHJvZmlsZVJlc3BvbnNlEl4KDVJw",
      "Y1NldFByb2ZpbGUSJS5XaXJlU29ja0dycGNBUEkuUnBjU2V0UHJvZmlsZVJl",
      "cXVlc3QaJi5XaXJlU29ja0dycGNBUEkuUnBjU2V0UHJvZmlsZVJlc3BvbnNl",
      "EmcKEFJwY1JlbW92ZVByb2ZpbGUSKC5XaXJlU29ja0dycGNBUEkuUnBjUmVt",
      "b3ZlUHJvZmlsZVJlcXVlc3QaKS5XaXJlU29ja0dycGNBUEkuUnBjUmVtb3Zl",
      "UHJvZmlsZVJlc3BvbnNlEnAKE1JwY0R1cGxpY2F0ZVByb2ZpbGUSKy5XaXJl",
      "U29ja0dycGNBUEkuUnBjRHVwbGljYXRlUHJvZmlsZVJlcXVlc3QaLC5XaXJl",
      "U29ja0dycGNBUEkuUnBjRHVwbGljYXRlUHJvZmlsZVJlc3BvbnNlEmcKEFJw",
      "Y0ltcG9ydFByb2ZpbGUSKC5XaXJlU29ja0dycGNBUEkuUnBjSW1wb3J0UHJv",
      "ZmlsZVJlcXVlc3QaKS5XaXJlU29ja0dycGNBUEkuUnBjSW1wb3J0UHJvZmls",
      "ZVJlc3BvbnNlEmEKEFJwY0V4cG9ydFByb2ZpbGUSJS5XaXJlU29ja0dycGNB",
      "UEkuUnBjR2V0UHJvZmlsZVJlcXVlc3QaJi5XaXJlU29ja0dycGNBUEkuUnBj",
      "R2V0UHJvZmlsZVJlc3BvbnNlEmcKEFJwY1JlbmFtZVByb2ZpbGUSKC5XaXJl",
      "U29ja0dycGNBUEkuUnBjUmVuYW1lUHJvZmlsZVJlcXVlc3QaKS5XaXJlU29j",
      "a0dycGNBUEkuUnBjUmVuYW1lUHJvZmlsZVJlc3BvbnNlElUKE1JwY0dldFNl",
      "cnZpY2VDb25maWcSFi5nb29nbGUucHJvdG9idWYuRW1wdHkaJi5XaXJlU29j",
      "a0dycGNBUEkuUnBjUHJvdG9TZXJ2aWNlQ29uZmlnEnAKE1JwY1NldFNlcnZp",
      "Y2VDb25maWcSJi5XaXJlU29ja0dycGNBUEkuUnBjUHJvdG9TZXJ2aWNlQ29u",
      "ZmlnGjEuV2lyZVNvY2tHcnBjQVBJLlJwY1Byb3RvU2V0U2VydmljZUNvbmZp",
      "Z1Jlc3BvbnNlEkIKEFJwY0ZlZWRiYWNrU3RhcnQSFi5nb29nbGUucHJvdG9i",
      "dWYuRW1wdHkaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSZwoQUnBjRmVlZGJh",
      "Y2tCdWlsZBIoLldpcmVTb2NrR3JwY0FQSS5ScGNGZWVkYmFja0J1aWxkUmVx",
      "dWVzdBopLldpcmVTb2NrR3JwY0FQSS5ScGNGZWVkYmFja0J1aWxkUmVzcG9u",
      "c2USZAoPUnBjRmVlZGJhY2tTZW5kEicuV2lyZVNvY2tHcnBjQVBJLlJwY0Zl",
      "ZWRiYWNrU2VuZFJlcXVlc3QaKC5XaXJlU29ja0dycGNBUEkuUnBjRmVlZGJh",
      "Y2tTZW5kUmVzcG9uc2USUgoUUnBjRmVlZGJhY2tHZXRTdGF0dXMSFi5nb29n",
      "bGUucHJvdG9idWYuRW1wdHkaIi5XaXJlU29ja0dycGNBUEkuUnBjRmVlZGJh",
      "Y2tTdGF0dXMSQwoRUnBjRmVlZGJhY2tGaW5pc2gSFi5nb29nbGUucHJvdG9i",
      "dWYuRW1wdHkaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSQwoRUnBjRmVlZGJh",
      "Y2tDYW5jZWwSFi5nb29nbGUucHJvdG9idWYuRW1wdHkaFi5nb29nbGUucHJv",
      "dG9idWYuRW1wdHkSWgoTUnBjRmVlZGJhY2tEb3dubG9hZBIWLmdvb2dsZS5w",
      "cm90b2J1Zi5FbXB0eRopLldpcmVTb2NrR3JwY0FQSS5ScGNGZWVkYmFja0Rv",
      "d25sb2FkQ2h1bmswARJRCg5ScGNHZXRMaWNlbnNlcxIWLmdvb2dsZS5wcm90",
      "b2J1Zi5FbXB0eRonLldpcmVTb2NrR3JwY0FQSS5ScGNMaWNlbnNlTGlzdFJl",
      "c3BvbnNlElQKEVJwY1JlbG9hZExpY2Vuc2VzEhYuZ29vZ2xlLnByb3RvYnVm",
      "LkVtcHR5GicuV2lyZVNvY2tHcnBjQVBJLlJwY0xpY2Vuc2VMaXN0UmVzcG9u",
      "c2USXgoNUnBjQWRkTGljZW5zZRIlLldpcmVTb2NrR3JwY0FQSS5ScGNBZGRM",
      "aWNlbnNlUmVxdWVzdBomLldpcmVTb2NrR3JwY0FQSS5ScGNBZGRMaWNlbnNl",
      "UmVzcG9uc2USZwoQUnBjUmVtb3ZlTGljZW5zZRIoLldpcmVTb2NrR3JwY0FQ",
      "SS5ScGNSZW1vdmVMaWNlbnNlUmVxdWVzdBopLldpcmVTb2NrR3JwY0FQSS5S",
      "cGNSZW1vdmVMaWNlbnNlUmVzcG9uc2UScAoTUnBjU2V0QWN0aXZlTGljZW5z",
      "ZRIrLldpcmVTb2NrR3JwY0FQSS5ScGNTZXRBY3RpdmVMaWNlbnNlUmVxdWVz",
      "dBosLldpcmVTb2NrR3JwY0FQSS5ScGNTZXRBY3RpdmVMaWNlbnNlUmVzcG9u",
      "c2ViBnByb3RvMw=="};
    // Joins every piece in order with string.Concat, then decodes, with each four Base64
    // characters yielding three bytes. For example, a 60-character piece, whose length is a
    // multiple of four, accounts for exactly 45 bytes of descriptorData. Malformed text makes
    // Convert.FromBase64String throw FormatException, which leaves the static constructor as a
    // TypeInitializationException and leaves descriptor unset.
    descriptorData = global::System.Convert.FromBase64String(string.Concat(concatenatedDescriptorData));
    // FromGeneratedCode parses the bytes and links them to the three dependency descriptors. It
    // pairs each described part with the CLR table by index. The outer entry lists ProtocolVersion
    // as the file's enum, null for extensions, then one entry per message in declaration order.
    // Each entry gives the class, its Parser, property names in field order and oneof names; null
    // means none, and the three trailing nulls mean no nested enums, extensions or messages.
    // Example: in RpcConnectRequest, field 0 becomes Profile and field 3 EnableKillSwitch.
    // Reordering entries without matching bytes mispairs every later one.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::NorroZa.ProtocolVersion), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcClientHelloRequest), global::NorroZa.RpcClientHelloRequest.Parser, new[]{ "ClientVersion", "ClientAppName", "ProtocolVersion" }, new[]{ "ProtocolVersion" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcServerHelloResponse), global::NorroZa.RpcServerHelloResponse.Parser, new[]{ "ServerVersion", "ProtocolVersion", "ConnectionState", "IsNetworkLockActive", "ProhibitProfileReading", "ProhibitProfileSaving", "ProhibitProfileListing", "ProhibitProfileImport", "ProhibitProfileExport", "ProhibitConnectDisconnect", "ProhibitProfileDeletion", "ProhibitProfileDuplication", "ProhibitProfileRenaming" }, new[]{ "IsNetworkLockActive", "ProhibitProfileReading", "ProhibitProfileSaving", "ProhibitProfileListing", "ProhibitProfileImport", "ProhibitProfileExport", "ProhibitConnectDisconnect", "ProhibitProfileDeletion", "ProhibitProfileDuplication", "ProhibitProfileRenaming" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcProtoGetProfileListResporse), global::NorroZa.RpcProtoGetProfileListResporse.Parser, new[]{ "Status", "Message", "List" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcProtoServiceConfig), global::NorroZa.RpcProtoServiceConfig.Parser, new[]{ "InstanceID", "AutoConnect", "ActiveConfig", "VirtualAdapterMode", "ConnectionTimeout", "AutoUpdate", "LogLevel", "LogLimit", "Reconnect", "EncryptProfiles", "LastUpdateCheck", "UpdateCheckSchedule", "EnableJunkPackets", "OverrideJunkPacketsSettings", "Jc", "Jd", "Jmin", "Jmax", "Id", "Ip", "Ib", "TCPSocketTermination", "BypassLanTraffic", "EnableKillSwitch", "KillSwitchPreserveLock", "EnableSplitTunnelingGlobally", "OverrideSplitTunnelingSettings", "EnableAnalytics", "DisableGettingExternalIp", "AllowedIPs", "DisallowedIPs", "AllowedApps", "DisallowedApps" }, new[]{ "AllowedIPs", "DisallowedIPs", "AllowedApps", "DisallowedApps" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcProtoSetServiceConfigResponse), global::NorroZa.RpcProtoSetServiceConfigResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcConnectRequest), global::NorroZa.RpcConnectRequest.Parser, new[]{ "Profile", "VirtualAdapterMode", "LogLevel", "EnableKillSwitch" }, new[]{ "VirtualAdapterMode", "LogLevel", "EnableKillSwitch" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcConnectResponse), global::NorroZa.RpcConnectResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcDisconnectRequest), global::NorroZa.RpcDisconnectRequest.Parser, new[]{ "Profile", "ReconnectProfile" }, new[]{ "ReconnectProfile" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcDisconnectResponse), global::NorroZa.RpcDisconnectResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcGetConnectionStatusRequest), global::NorroZa.RpcGetConnectionStatusRequest.Parser, new[]{ "Profile" }, new[]{ "Profile" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcProtoConnectionStatistics), global::NorroZa.RpcProtoConnectionStatistics.Parser, new[]{ "TxBytes", "RxBytes", "TxBytesSec", "RxBytesSec", "EstimatedLoss", "EstimatedRtt", "ConnectionTime" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcGetConnectionStatusResponse), global::NorroZa.RpcGetConnectionStatusResponse.Parser, new[]{ "ConnectionState", "VirtualAdapterMode", "Profile", "LastError", "TunnelEvent", "IsNetworkLockActive", "ExternalAddress", "ExternalCountry", "ExternalCountryCode", "ExternalCity", "ConnectionStatistics" }, new[]{ "TunnelEvent", "IsNetworkLockActive", "ExternalAddress", "ExternalCountry", "ExternalCountryCode", "ExternalCity", "ConnectionStatistics" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcGetProfileRequest), global::NorroZa.RpcGetProfileRequest.Parser, new[]{ "Profile" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcGetProfileResponse), global::NorroZa.RpcGetProfileResponse.Parser, new[]{ "Status", "ProfileBody", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcSetProfileRequest), global::NorroZa.RpcSetProfileRequest.Parser, new[]{ "Profile", "ProfileBody" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcSetProfileResponse), global::NorroZa.RpcSetProfileResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRemoveProfileRequest), global::NorroZa.RpcRemoveProfileRequest.Parser, new[]{ "Profile" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRemoveProfileResponse), global::NorroZa.RpcRemoveProfileResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcDuplicateProfileRequest), global::NorroZa.RpcDuplicateProfileRequest.Parser, new[]{ "Profile" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcDuplicateProfileResponse), global::NorroZa.RpcDuplicateProfileResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcImportProfileRequest), global::NorroZa.RpcImportProfileRequest.Parser, new[]{ "Profile", "ProfileBody" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcImportProfileResponse), global::NorroZa.RpcImportProfileResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRenameProfileRequest), global::NorroZa.RpcRenameProfileRequest.Parser, new[]{ "Profile", "NewName" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRenameProfileResponse), global::NorroZa.RpcRenameProfileResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcReadLogResponse), global::NorroZa.RpcReadLogResponse.Parser, new[]{ "Messages" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackBuildRequest), global::NorroZa.RpcFeedbackBuildRequest.Parser, new[]{ "IncludeLogs", "IncludeDumps", "AppDataDirectory", "AppTempDirectory" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackBuildResponse), global::NorroZa.RpcFeedbackBuildResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackSendRequest), global::NorroZa.RpcFeedbackSendRequest.Parser, new[]{ "Name", "Email", "Message", "IncludeAttachment" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackSendResponse), global::NorroZa.RpcFeedbackSendResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackStatus), global::NorroZa.RpcFeedbackStatus.Parser, new[]{ "Progress", "Finished", "Canceled", "FileSize", "Status", "Message" }, new[]{ "Status", "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcFeedbackDownloadChunk), global::NorroZa.RpcFeedbackDownloadChunk.Parser, new[]{ "Data", "Size" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcLicense), global::NorroZa.RpcLicense.Parser, new[]{ "BaseLicense", "Overlays" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcEffectiveLicense), global::NorroZa.RpcEffectiveLicense.Parser, new[]{ "LicenseID", "EffectiveContractUntil", "EffectiveSeats", "Metric" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcLicenseListResponse), global::NorroZa.RpcLicenseListResponse.Parser, new[]{ "ActiveLicenseId", "Licenses" }, new[]{ "ActiveLicenseId" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcAddLicenseRequest), global::NorroZa.RpcAddLicenseRequest.Parser, new[]{ "EncodedLicense" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcAddLicenseResponse), global::NorroZa.RpcAddLicenseResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRemoveLicenseRequest), global::NorroZa.RpcRemoveLicenseRequest.Parser, new[]{ "EncodedLicense", "LicenseId" }, new[]{ "EncodedLicense", "LicenseId" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcRemoveLicenseResponse), global::NorroZa.RpcRemoveLicenseResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcSetActiveLicenseRequest), global::NorroZa.RpcSetActiveLicenseRequest.Parser, new[]{ "LicenseId" }, null, null, null, null)
        , new pbr::GeneratedClrTypeInfo(typeof(global::NorroZa.RpcSetActiveLicenseResponse), global::NorroZa.RpcSetActiveLicenseResponse.Parser, new[]{ "Status", "Message" }, new[]{ "Message" }, null, null, null)
        }));
  }
  #endregion
}
}
#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
