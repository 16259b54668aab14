// The adapter configuration the API takes is ZenmeDor's (in Elmerio.Product.IdentityBroker.Core);
// the client files name it without importing ZenmeDor.
global using AdapterRemotingConfiguration = ZenmeDor.AdapterRemotingConfiguration;

// The site map keys (SiteMapIdentityBrokerKey) are named bare in the controllers' ElmerioSiteNode attributes.
global using static Elmerio.Connect.Web.SiteMapIdentityBrokerKey;

// The schema field key is ZenmeDor's; the view models import ZenmeDor.Collections for it.
global using GroupedNameValueCollectionKey = ZenmeDor.GroupedNameValueCollectionKey;

// The search term factories raise the studio's communication error without importing ZenmeDor.Web.
global using ElmerioCommunicationException = ZenmeDor.Web.ElmerioCommunicationException;
