// Stand-in (not SharePoint): the client proxy of the SharePoint lists web service (_vti_bin/Lists.asmx),
// working on the lists of the in-memory SharePointSite at Url. Items come back as <row ows_Field="..."/>
// elements and batches go in as <Batch><Method Cmd="New|Update|Delete"><Field Name="...">value</Field>.
namespace Elmerio.Communicators.ListsService
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;

    /// <summary>
    /// The lists web service proxy.
    /// </summary>
    public class Lists : IDisposable
    {
        /// <summary>Gets or sets the service address.</summary>
        public string Url { get; set; }

        /// <summary>Gets or sets the credentials sent with each call.</summary>
        public ICredentials Credentials { get; set; }

        /// <summary>Gets or sets the time-out in milliseconds.</summary>
        public int Timeout { get; set; }

        private SharePointSite Site
        {
            get
            {
                if (string.IsNullOrEmpty(Url)) throw new InvalidOperationException("The Url property has not been set.");
                return SharePointSite.For(Url);
            }
        }

        /// <summary>The list with its field definitions: &lt;List Title=".."&gt;&lt;Fields&gt;&lt;Field/&gt;...</summary>
        public XElement GetList(string listName)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                var list = site.GetList(listName);
                return new XElement("List", new XAttribute("Title", list.Title), new XElement("Fields", list.Fields.Select(field => new XElement(field))));
            }
        }

        /// <summary>The items of the list, those modified at or after <paramref name="modifiedSince"/> when given.</summary>
        public XElement GetListItems(string listName, DateTime? modifiedSince)
        {
            var site = Site;
            lock (site.SyncRoot)
            {
                var list = site.GetList(listName);
                var rows = list.Items.Values
                    .Where(item => !modifiedSince.HasValue || DateTime.Parse(item["Modified"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) >= modifiedSince.Value)
                    .Select(item => new XElement("row", item.Select(value => new XAttribute("ows_" + value.Key, value.Value))));
                return new XElement("data", new XAttribute("ItemCount", rows.Count()), rows);
            }
        }

        /// <summary>Runs a batch of New, Update and Delete methods; each result carries the item's row.</summary>
        public XElement UpdateListItems(string listName, XElement updates)
        {
            if (updates == null) throw new ArgumentNullException("updates");
            var site = Site;
            lock (site.SyncRoot)
            {
                var list = site.GetList(listName);
                var results = new XElement("Results");
                foreach (var method in updates.Elements("Method"))
                {
                    var command = (string)method.Attribute("Cmd");
                    var fields = method.Elements("Field").ToDictionary(field => (string)field.Attribute("Name"), field => field.Value);
                    var result = new XElement("Result", new XAttribute("ID", (string)method.Attribute("ID") + "," + command));
                    try
                    {
                        string idText;
                        int? id = fields.TryGetValue("ID", out idText) && !string.IsNullOrEmpty(idText) ? int.Parse(idText, CultureInfo.InvariantCulture) : (int?)null;
                        switch (command)
                        {
                            case "New":
                                id = list.Save(null, fields.Where(field => field.Key != "ID").ToDictionary(field => field.Key, field => field.Value));
                                break;
                            case "Update":
                                list.Save(id, fields);
                                break;
                            case "Delete":
                                if (!id.HasValue || !list.Items.Remove(id.Value)) throw new InvalidOperationException(string.Format("Item does not exist: {0}", idText));
                                break;
                            default:
                                throw new InvalidOperationException(string.Format("Unknown command: {0}", command));
                        }

                        result.Add(new XElement("ErrorCode", "0x00000000"));
                        if (id.HasValue && list.Items.ContainsKey(id.Value))
                        {
                            result.Add(new XElement("row", list.Items[id.Value].Select(value => new XAttribute("ows_" + value.Key, value.Value))));
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(new XElement("ErrorCode", "0x81020016"), new XElement("ErrorText", ex.Message));
                    }

                    results.Add(result);
                }

                return results;
            }
        }

        /// <summary>Releases the proxy.</summary>
        public void Dispose()
        {
        }
    }
}
