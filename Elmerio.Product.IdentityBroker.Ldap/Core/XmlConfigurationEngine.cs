using System;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Configuration.Extensions
{
    /// <summary>
    /// The configuration engine over one XML file: each plug-in's document is the element named after its key,
    /// and a changed document sent by a plug-in replaces that element in the file.
    /// </summary>
    public class XmlConfigurationEngine : IConfigurationEngine, IElmerioEnginePlugIn, INotificationSink<IConfigurationChangedEvent>
    {
        private readonly object _Lock = new object();
        private readonly string _Path;
        private readonly XDocument _Document;

        /// <summary>Loads the file and listens for changed configurations.</summary>
        public XmlConfigurationEngine(string path, INotificationMessageService messageService)
        {
            if (path == null) throw new ArgumentNullException("path");
            if (messageService == null) throw new ArgumentNullException("messageService");
            _Path = path;
            _Document = XDocument.Load(path);
            messageService.Subscribe<IConfigurationChangedEvent>(this);
        }

        /// <summary>The whole document.</summary>
        public XElement Root
        {
            get { return _Document.Root; }
        }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey)
        {
            lock (_Lock)
            {
                var element = _Document.Root.Element(plugInKey.Name);
                return element == null ? new XDocument() : new XDocument(new XElement(element));
            }
        }

        /// <inheritdoc />
        public void Notify(IConfigurationChangedEvent message)
        {
            if (message.Configuration == null || message.Configuration.Root == null) return;
            lock (_Lock)
            {
                var existing = _Document.Root.Element(message.PlugInKey.Name);
                if (existing != null) existing.ReplaceWith(new XElement(message.Configuration.Root));
                else _Document.Root.Add(new XElement(message.Configuration.Root));
                _Document.Save(_Path);
            }
        }

        /// <inheritdoc />
        public void Initialize()
        {
        }

        /// <inheritdoc />
        public void Start()
        {
        }

        /// <inheritdoc />
        public void Stop()
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
