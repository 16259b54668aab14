/*
 * Tests and edits a severity filter mask with bit operations on its byte value. Each overload of
 * IsChecked, TurnOn, TurnOff and Toggle casts its enum arguments to byte and forwards to the
 * byte-and-byte form, which does the work. Nothing is changed in place, so callers must keep the
 * returned mask.
 */
namespace ZenmeDor
{
    public static class SeverityHelper
    {
        public static bool IsChecked(SeverityBitwise severityBitwise, SeverityType severityType)
        {
            return IsChecked((byte)severityBitwise, (byte)severityType);
        }

        public static bool IsChecked(SeverityBitwise severityBitwise, byte severityType)
        {
            return IsChecked((byte)severityBitwise, severityType);
        }

        public static bool IsChecked(byte severityBitwise, SeverityType severityType)
        {
            return IsChecked(severityBitwise, (byte)severityType);
        }

        public static bool IsChecked(byte severityBitwise, byte severityType)
        {
            // True only when every bit of the severity is set in the mask, e.g. mask 12
            // (Error|Critical) with Warning 2 gives 12 & 2 = 0, so false; a severity of 0 is
            // always checked.
            return (severityBitwise & severityType) == severityType;
        }

        public static SeverityBitwise TurnOn(SeverityBitwise severityBitwise, SeverityType severityType)
        {
            return TurnOn((byte)severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise TurnOn(SeverityBitwise severityBitwise, byte severityType)
        {
            return TurnOn((byte)severityBitwise, severityType);
        }

        public static SeverityBitwise TurnOn(byte severityBitwise, SeverityType severityType)
        {
            return TurnOn(severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise TurnOn(byte severityBitwise, byte severityType)
        {
            // OR sets the severity bits and keeps the rest, e.g. 1 | 4 gives 5; the operators
            // yield int, hence the byte cast.
            SeverityBitwise severityBitwise2 = (SeverityBitwise)(byte)(severityBitwise | severityType);

            return severityBitwise2;
        }

        public static SeverityBitwise TurnOff(SeverityBitwise severityBitwise, SeverityType severityType)
        {
            return TurnOff((byte)severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise TurnOff(SeverityBitwise severityBitwise, byte severityType)
        {
            return TurnOff((byte)severityBitwise, severityType);
        }

        public static SeverityBitwise TurnOff(byte severityBitwise, SeverityType severityType)
        {
            return TurnOff(severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise TurnOff(byte severityBitwise, byte severityType)
        {
            // The int complement also sets high bits, which the byte cast drops, e.g. 12 & ~4
            // gives 8.
            SeverityBitwise severityBitwise2 = (SeverityBitwise)(byte)(severityBitwise & ~severityType);

            return severityBitwise2;
        }

        public static SeverityBitwise Toggle(SeverityBitwise severityBitwise, SeverityType severityType)
        {
            return Toggle((byte)severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise Toggle(SeverityBitwise severityBitwise, byte severityType)
        {
            return Toggle((byte)severityBitwise, severityType);
        }

        public static SeverityBitwise Toggle(byte severityBitwise, SeverityType severityType)
        {
            return Toggle(severityBitwise, (byte)severityType);
        }

        public static SeverityBitwise Toggle(byte severityBitwise, byte severityType)
        {
            // XOR flips just the given bits, so toggling twice restores the mask, e.g. 9 ^ 8 gives
            // 1, then 9.
            SeverityBitwise severityBitwise2 = (SeverityBitwise)(byte)(severityBitwise ^ severityType);

            return severityBitwise2;
        }
    }
}
