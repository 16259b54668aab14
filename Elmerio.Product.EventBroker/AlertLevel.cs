/*
 * Serializable alert severities, numbered upward starting with Tip at 0.
 */
using System.Runtime.Serialization;

[DataContract]
public enum AlertLevel : int
{
    [EnumMember]
    Tip = 0,
    [EnumMember]
    Warning,
    [EnumMember]
    Error,
    [EnumMember]
    Information
}
