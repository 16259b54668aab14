// Stand-in for Google.GData.Client and Google.GData.Extensions (the retired GData .NET
// libraries, not served here): the Atom entry, feed, request-factory and exception types, and the
// contact extension elements, with the members the Google agent uses.
namespace Google.GData.Client
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>An Atom URI value.</summary>
    public class AtomUri
    {
        public AtomUri(string content)
        {
            Content = content;
        }

        public string Content { get; set; }

        public override string ToString()
        {
            return Content;
        }
    }

    /// <summary>The id of an Atom entry.</summary>
    public class AtomId
    {
        public AtomId(string uri)
        {
            Uri = new AtomUri(uri);
        }

        public AtomUri Uri { get; set; }
    }

    /// <summary>An Atom entry.</summary>
    public class AtomEntry
    {
        public AtomId Id { get; set; }

        public string ETag { get; set; }

        public DateTime Updated { get; set; }
    }

    /// <summary>The entries of a feed.</summary>
    public class AtomEntryCollection : IEnumerable<AtomEntry>
    {
        private readonly List<AtomEntry> _Entries = new List<AtomEntry>();

        public void Add(AtomEntry entry)
        {
            _Entries.Add(entry);
        }

        public int Count => _Entries.Count;

        public IEnumerator<AtomEntry> GetEnumerator()
        {
            return _Entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>An Atom feed: one chunk of entries and the link to the next chunk.</summary>
    public class AtomFeed
    {
        public AtomFeed()
        {
            Entries = new AtomEntryCollection();
        }

        public AtomEntryCollection Entries { get; }

        /// <summary>The URI of the next chunk, or null after the last.</summary>
        public string NextChunk { get; set; }
    }

    /// <summary>Makes the requests of a GData service.</summary>
    public interface IGDataRequestFactory
    {
        /// <summary>Header lines ("Name: value") sent with every request.</summary>
        List<string> CustomHeaders { get; }
    }

    /// <summary>An element that can stand in an extension collection of an entry.</summary>
    public interface IExtensionElementFactory
    {
    }

    /// <summary>The request factory with custom headers, used for the OAuth bearer token.</summary>
    public class GDataRequestFactory : IGDataRequestFactory
    {
        public GDataRequestFactory(string userAgent)
        {
            UserAgent = userAgent;
            CustomHeaders = new List<string>();
        }

        public string UserAgent { get; }

        public List<string> CustomHeaders { get; }
    }

    /// <summary>A failed GData request, with the body the server sent back.</summary>
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message, string responseString)
            : base(message)
        {
            ResponseString = responseString;
        }

        public string ResponseString { get; }
    }

    /// <summary>
    /// The base of the GData services: holds the request factory and checks, as the server
    /// would, that a request carries an Authorization header.
    /// </summary>
    public abstract class Service
    {
        protected Service(string applicationName)
        {
            ApplicationName = applicationName;
        }

        public string ApplicationName { get; }

        public IGDataRequestFactory RequestFactory { get; set; }

        /// <summary>The OAuth scope a token must be granted to use the feed.</summary>
        protected abstract string RequiredScope { get; }

        /// <summary>
        /// Refuses the request, as the server does, unless it carries a bearer token that the
        /// token server issued for the feed's scope.
        /// </summary>
        protected void Authorize()
        {
            const string BearerHeader = "Authorization: Bearer ";
            string header = RequestFactory?.CustomHeaders.FirstOrDefault(h => h.StartsWith(BearerHeader, StringComparison.Ordinal));
            if (header == null || !Google.Stubs.GoogleTokenServer.IsGranted(header.Substring(BearerHeader.Length), RequiredScope))
            {
                throw new GDataRequestException("Execution of request failed", "Token invalid - AuthSub token has wrong scope (401)");
            }
        }
    }
}

namespace Google.GData.Extensions
{
    using System.Collections.Generic;

    /// <summary>A list of extension elements of one kind on an entry.</summary>
    public class ExtensionCollection<T> : List<T>
        where T : class, Google.GData.Client.IExtensionElementFactory, new()
    {
    }

    /// <summary>An email address of a contact.</summary>
    public class EMail : Google.GData.Client.IExtensionElementFactory
    {
        public string Address { get; set; }
        public bool Home { get; set; }
        public string Label { get; set; }
        public bool Other { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public bool Work { get; set; }
    }

    /// <summary>An instant-messaging address of a contact.</summary>
    public class IMAddress : EMail
    {
        public string Protocol { get; set; }
    }

    /// <summary>A phone number of a contact.</summary>
    public class PhoneNumber : Google.GData.Client.IExtensionElementFactory
    {
        public bool Home { get; set; }
        public bool Other { get; set; }
        public bool Work { get; set; }
        public string Label { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Uri { get; set; }
        public string Value { get; set; }
    }

    /// <summary>An organization of a contact.</summary>
    public class Organization : Google.GData.Client.IExtensionElementFactory
    {
        public bool Home { get; set; }
        public bool Other { get; set; }
        public string Department { get; set; }
        public string JobDescription { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Symbol { get; set; }
        public string Title { get; set; }
    }

    /// <summary>A structured postal address of a contact.</summary>
    public class StructuredPostalAddress : Google.GData.Client.IExtensionElementFactory
    {
        public string Agent { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string FormattedAddress { get; set; }
        public string Housename { get; set; }
        public string Label { get; set; }
        public string MailClass { get; set; }
        public string Neighborhood { get; set; }
        public string Pobox { get; set; }
        public string Postcode { get; set; }
        public bool Primary { get; set; }
        public string Region { get; set; }
        public string Rel { get; set; }
        public string Street { get; set; }
        public string Subregion { get; set; }
        public string Usage { get; set; }
    }

    /// <summary>The name of a contact.</summary>
    public class Name
    {
        public string AdditionalName { get; set; }
        public string AdditionalNamePhonetics { get; set; }
        public string FamilyName { get; set; }
        public string FamilyNamePhonetics { get; set; }
        public string FullName { get; set; }
        public string GivenName { get; set; }
        public string GivenNamePhonetics { get; set; }
        public string NamePrefix { get; set; }
        public string NameSuffix { get; set; }
    }
}
