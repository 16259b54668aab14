/*
 * Serializes a notification message to a byte array with BinaryFormatter, so the message type must
 * be serializable for the remoting collector to send it.
 */
namespace ZenmeDor
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public class NotificationToByteArrayValueAdapter :
     IValueAdapter<byte[], INotificationMessage>
    {

        #region IValueAdapter<byte[],INotificationMessage> Members

        public byte[] Transform(INotificationMessage sourceValue)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, sourceValue);
                // MemoryStream.ToArray still returns the written bytes after Close, so closing
                // before reading loses no data.
                stream.Close();
                return stream.ToArray();
            }
        }

        #endregion

    }
}
