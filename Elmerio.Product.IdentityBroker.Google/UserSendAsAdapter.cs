/*
 * Serializes a UserSendAs into a single SendAs XML element with name, address, replyTo and default
 * attributes, returned as a string that UserSendAsFactory reads back by the same attribute names.
 */
using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
	public class UserSendAsAdapter : IValueAdapter<string, UserSendAs>
	{
		public string Transform(UserSendAs sourceValue)
		{
			if (sourceValue == null) throw new ArgumentNullException("sourceValue");

			XElement sendAs = new XElement("SendAs");

			sendAs.AddCheckAttribute("name", sourceValue.Name);
			sendAs.AddCheckAttribute("address", sourceValue.Address);
			sendAs.AddCheckAttribute("replyTo", sourceValue.ReplyTo);
			sendAs.AddCheckAttribute("default", sourceValue.Default);

			return sendAs.ToString();
		}
	}
}
