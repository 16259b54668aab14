/*
 * Rebuilds a notification message from bytes with BinaryFormatter, the reverse of
 * NotificationToByteArrayValueAdapter.
 */
namespace ZenmeDor
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public class ByteArrayToNotificationMessageValueAdapter :
     IValueAdapter<INotificationMessage, byte[]>
    {

        #region IValueAdapter<INotificationMessage,byte[]> Members

        public INotificationMessage Transform(byte[] sourceValue)
        {
            using (MemoryStream stream = new MemoryStream(sourceValue))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Bytes that do not deserialize raise SerializationException, and a result of the
                // wrong type raises InvalidCastException; the collector decorator catches only the
                // former.
                return (INotificationMessage)formatter.Deserialize(stream);
            }
        }

        #endregion

    }
}
