using System.Runtime.CompilerServices;

// 007's product half (ExtensionMethods) uses the internal ExtensiblityExceptionResources built here.
[assembly: InternalsVisibleTo("Elmerio.Product.EventBroker")]
