/*
 * Reads and writes the items of one SharePoint list through the Lists.asmx SOAP proxy. Reads turn
 * each returned row's ows_ attributes into property data, splitting multiple values on ;#. Writes
 * build a Batch of Method elements with OnError Continue and send it through UpdateListItems.
 * CheckResults then raises one exception listing every failed method. Each call names its list
 * through the connector information, so one instance can serve several lists of the same site.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;
    using Elmerio.Communicators.ListsService;
    using ZenmeDor;

    /// <summary>
    /// Talks to the lists web service of a MOSS 2007 site.
    /// </summary>
    public class Moss2007ListWebServiceCommunicator : IMoss2007ListCommunicator
    {
        private const string ListsServicePath = "_vti_bin/Lists.asmx";

        /// <summary>
        /// The service puts this prefix on every field attribute of a row; ReadRows keeps only
        /// attributes that have it and strips it from the field name.
        /// </summary>
        private const string FieldPrefix = "ows_";

        /// <summary>
        /// Separates multiple values within one field; reads split on it and writes join with it.
        /// </summary>
        private const string MultiValueSeparator = ";#";

        /// <summary>
        /// Every successful Result must carry exactly this error code; any other text, or no
        /// ErrorCode element at all, counts as a failure.
        /// </summary>
        private const string SuccessCode = "0x00000000";

        private readonly Lists _Service;

        private readonly INotificationMessageService _MessageService;

        /// <summary>
        /// Initializes a new instance of the <see cref="Moss2007ListWebServiceCommunicator"/> class.
        /// </summary>
        /// <param name="siteUri">The site address.</param>
        /// <param name="credentials">The credentials sent, or null.</param>
        /// <param name="useDefaultTimeout">Whether the proxy keeps its own time-out.</param>
        /// <param name="timeout">The time-out otherwise.</param>
        /// <param name="messageService">The message service, kept for the connector's notifications.</param>
        public Moss2007ListWebServiceCommunicator(Uri siteUri, ICredentials credentials, bool useDefaultTimeout, TimeSpan timeout, INotificationMessageService messageService)
        {
            if (siteUri == null) throw new ArgumentNullException("siteUri");

            _MessageService = messageService;
            _Service = new Lists { Url = new Uri(siteUri, ListsServicePath).ToString(), Credentials = credentials };
            if (!useDefaultTimeout)
            {
                // The proxy takes milliseconds, so two minutes becomes 120000; Convert.ToInt32
                // rounds and throws OverflowException past int.MaxValue milliseconds.
                _Service.Timeout = Convert.ToInt32(timeout.TotalMilliseconds);
            }
        }

        /// <inheritdoc />
        public IEnumerable<XElement> GetListFields(IMoss2007ListConnectorInformation connectorInformation)
        {
            if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");
            // Field definitions sit under Fields/Field in the list description, and ToList reads
            // them now rather than on later enumeration.
            return _Service.GetList(connectorInformation.ListName).Elements("Fields").Elements("Field").ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IEnumerable<IListPropertyData>> GetAllListItems(IMoss2007ListConnectorInformation connectorInformation)
        {
            if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");
            // Passing no modification date asks for every item.
            return ReadRows(_Service.GetListItems(connectorInformation.ListName, null));
        }

        /// <inheritdoc />
        public IEnumerable<IEnumerable<IListPropertyData>> GetChangedListItems(string modifiedSince, IMoss2007ListConnectorInformation connectorInformation)
        {
            if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");
            // modifiedSince must match the pattern exactly, with a trailing Z, or ParseExact
            // throws FormatException; the parsed time is UTC.
            var since = DateTime.ParseExact(modifiedSince, "yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            return ReadRows(_Service.GetListItems(connectorInformation.ListName, since));
        }

        /// <inheritdoc />
        public IEnumerable<int> ModifyListItemAndReturnId(IEnumerable<IEnumerable<IListPropertyData>> items, IMoss2007ListConnectorInformation connectorInformation)
        {
            if (items == null) throw new ArgumentNullException("items");
            if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");

            var batch = new XElement("Batch", new XAttribute("OnError", "Continue"));
            // Method IDs run 1, 2, 3 in item order, so a failed Result's ID points back to its
            // item.
            var methodId = 0;
            foreach (var item in items)
            {
                // Only fields marked changed and holding value data are sent; other fields on the
                // list are left as they are.
                var fields = item.Where(field => field.IsValueChanged && field.ValueData != null).ToList();
                var id = fields.FirstOrDefault(field => field.Name == "ID");
                // An item gets Update only when its sent fields include ID with a first value
                // whose text is not empty. An ID not marked changed is filtered out above, so such
                // an item goes as New.
                var command = id != null && id.ValueData.Any() && !string.IsNullOrEmpty(Convert.ToString(id.ValueData[0].Value, CultureInfo.InvariantCulture)) ? "Update" : "New";
                batch.Add(new XElement(
                    "Method",
                    new XAttribute("ID", ++methodId),
                    new XAttribute("Cmd", command),
                    fields.Select(field => new XElement("Field", new XAttribute("Name", field.Name), string.Join(MultiValueSeparator, field.ValueData.Select(value => Convert.ToString(value.Value, CultureInfo.InvariantCulture)))))));
            }

            // Each Result is expected to carry the written row, whose ows_ID gives the item's ID;
            // new and updated items both return their IDs in batch order.
            return CheckResults(_Service.UpdateListItems(connectorInformation.ListName, batch))
                .Select(result => int.Parse((string)result.Element("row").Attribute(FieldPrefix + "ID"), CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <inheritdoc />
        public void DeleteListItems(IEnumerable<int> ids, IMoss2007ListConnectorInformation connectorInformation)
        {
            if (ids == null) throw new ArgumentNullException("ids");
            if (connectorInformation == null) throw new ArgumentNullException("connectorInformation");

            // Methods are numbered from 1 by position, each deleting one item by ID.
            var batch = new XElement(
                "Batch",
                new XAttribute("OnError", "Continue"),
                ids.Select((id, index) => new XElement("Method", new XAttribute("ID", index + 1), new XAttribute("Cmd", "Delete"), new XElement("Field", new XAttribute("Name", "ID"), id.ToString(CultureInfo.InvariantCulture)))));
            // An empty id list still sends a batch, with no methods in it.
            CheckResults(_Service.UpdateListItems(connectorInformation.ListName, batch));
        }

        /// <inheritdoc />
        public void DeleteAllListItems(IMoss2007ListConnectorInformation connectorInformation)
        {
            // Every row must carry an ID field; a row without one makes First throw
            // InvalidOperationException.
            var ids = GetAllListItems(connectorInformation)
                .Select(item => int.Parse(Convert.ToString(item.First(field => field.Name == "ID").ValueData[0].Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture))
                .ToList();
            // Skips the service call when the list is already empty.
            if (ids.Any())
            {
                DeleteListItems(ids, connectorInformation);
            }
        }

        /// <summary>Releases the service proxy.</summary>
        public void Dispose()
        {
            _Service.Dispose();
        }

        private static IEnumerable<IEnumerable<IListPropertyData>> ReadRows(XElement data)
        {
            // ToList at both levels reads the whole response at once, so enumerating the rows
            // again does not go back to the XML.
            return data.Elements("row").Select(row => (IEnumerable<IListPropertyData>)row.Attributes()
                .Where(attribute => attribute.Name.LocalName.StartsWith(FieldPrefix, StringComparison.Ordinal))
                .Select(attribute =>
                {
                    // A value with no separator gives one element, a;#b gives a and b with
                    // MultiValued true, and an empty attribute gives a single empty string.
                    var values = attribute.Value.Split(new[] { MultiValueSeparator }, StringSplitOptions.None);
                    return (IListPropertyData)new ListPropertyData
                    {
                        Name = attribute.Name.LocalName.Substring(FieldPrefix.Length),
                        MultiValued = values.Length > 1,
                        ValueData = values.Select(value => (IListValueData)new ListValueData { Value = value }).ToArray()
                    };
                }).ToList()).ToList();
        }

        private static IEnumerable<XElement> CheckResults(XElement results)
        {
            // A Result fails when its ErrorCode text is not exactly the success code.
            var failures = results.Elements("Result").Where(result => (string)result.Element("ErrorCode") != SuccessCode).ToList();
            if (failures.Any())
            {
                // One exception lists every failed method as ID: ErrorText, one per line. Because
                // the batch used OnError Continue, the other methods may already have been
                // applied.
                throw new InvalidOperationException(string.Join(Environment.NewLine, failures.Select(result => string.Format("{0}: {1}", (string)result.Attribute("ID"), (string)result.Element("ErrorText")))));
            }

            // On success all Results are returned in response order.
            return results.Elements("Result").ToList();
        }
    }
}
