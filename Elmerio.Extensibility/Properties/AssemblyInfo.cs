using System.Runtime.CompilerServices;

// The product's ExtensionMethods uses the internal ExtensiblityExceptionResources built here.
[assembly: InternalsVisibleTo("Elmerio.Product.EventBroker")]
