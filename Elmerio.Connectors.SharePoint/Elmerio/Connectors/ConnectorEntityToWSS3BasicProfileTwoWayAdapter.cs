/*
 * Converts between a connector entity's named values and a basic user profile, in both directions,
 * over the LoginName, Name, Email and Notes keys. Entity-to-profile reads each key with
 * GetValueOrDefault and turns the distinguished-name login into a plain string. Profile-to-entity
 * writes those same four keys into a new entity, turning the login back into a distinguished name.
 */
using System;

using Elmerio.Communicators;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connectors
{
    public class ConnectorEntityToWSS3BasicProfileTwoWayAdapter : IValueAdapter<IWSS3BasicProfile, IConnectorEntity>, IValueAdapter<IConnectorEntity, IWSS3BasicProfile>
    {
        public IWSS3BasicProfile Transform(IConnectorEntity sourceValue)
        {
            if ((sourceValue == null))
            {
                throw new ArgumentNullException("sourceValue");
            }

            // The inner adapter runs first: distinguished name, then user profile value, then
            // string.
            string loginName = new UserProfileNameToStringAdapter().Transform(
                                        new DistinguishedNameToUserProfileValueAdapter().Transform(
                                            (DistinguishedName)sourceValue.GetValueOrDefault<DistinguishedNameValue>((GroupedNameValueCollectionKey)"LoginName")));

            // Argument order matters: Name, converted login, Email, then Notes.
            IWSS3BasicProfile result = new WSS3BasicProfile(
                (string)sourceValue.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)"Name"),
                loginName,
                (string)sourceValue.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)"Email"),
                (string)sourceValue.GetValueOrDefault<StringValue>((GroupedNameValueCollectionKey)"Notes"));

            return result;
        }

        public IConnectorEntity Transform(IWSS3BasicProfile sourceValue)
        {
            if ((sourceValue == null))
            {
                throw new ArgumentNullException("sourceValue");
            }

            // Each call gets a new entity from the shared factory instance.
            var result =
                SingletonBase<ConnectorEntityFactory, ConnectorEntityFactory>.Instance.CreateComponent(true);

            // The login is converted with CaseChange.None and stored under LoginName, the key the
            // other Transform reads back.
            var accountName = new AccountNameToDistinguishedNameAdapter(CaseChange.None).Transform(sourceValue.LoginName);

            result.SetValue((GroupedNameValueCollectionKey)"LoginName", (DistinguishedNameValue)accountName);
            result.SetValue((GroupedNameValueCollectionKey)"Name", (StringValue)sourceValue.UserName);
            result.SetValue((GroupedNameValueCollectionKey)"Email", (StringValue)sourceValue.Email);
            // AboutMe goes under Notes, matching the profile constructor's fourth argument.
            result.SetValue((GroupedNameValueCollectionKey)"Notes", (StringValue)sourceValue.AboutMe);

            return result;
        }
    }
}
