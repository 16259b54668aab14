/*
 * Rebuilds a UserSendAs from the XML string written by UserSendAsAdapter, reading its name,
 * address, replyTo and default attributes; text that is not well-formed XML makes XElement.Parse
 * throw.
 */
using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
	public class UserSendAsFactory : IPlugInFactory<UserSendAs, string>
	{
		public UserSendAs CreateComponent(string factoryInformation)
		{
			if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

			XElement element = XElement.Parse(factoryInformation);

			return new UserSendAs(element.AttributeValue("name"),
				element.AttributeValue("address"), element.AttributeValue("replyTo"),
				element.AttributeBooleanValue("default"));
		}
	}
}
