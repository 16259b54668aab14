using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The outcome of saving entities.</summary>
    public class SaveEntityResultsReport : ISaveEntityResultsReport<IAdapterEntity, AdapterEntityValueCollectionKey>
    {
        /// <summary>Creates the report.</summary>
        public SaveEntityResultsReport(IEnumerable<IAdapterEntity> successful, IEnumerable<KeyValuePair<IAdapterEntity, Exception>> failures)
        {
            Successful = successful.ToList();
            Failures = failures.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IAdapterEntity> Successful { get; private set; }
        /// <inheritdoc />
        public IEnumerable<KeyValuePair<IAdapterEntity, Exception>> Failures { get; private set; }
    }
}
