// Namespaces the Connect web files import; declared here, a namespace that holds no type still lets its using compile.

namespace Elmerio.Connect.Configuration
{
}

namespace Elmerio.Connect.Entity
{
}

namespace Elmerio.Connect.Web.Admin.Configuration
{
}

namespace Elmerio.Connect.Web.Areas.Extensibility.Controllers
{
}

namespace Elmerio.Connect.Web.Areas.Plus.Controllers
{
}

namespace Elmerio.Connect.Web.Connector
{
}

namespace Elmerio.Connect.Web.Controllers
{
}

namespace Elmerio.Connect.Web.Controls
{
}

namespace Elmerio.Connect.Web.Entity.RelationshipHandlers
{
}

namespace Elmerio.Connect.Web.Extensibility
{
}

namespace Elmerio.Connect.Web.Extensions.Adapter
{
}

namespace Elmerio.Connect.Web.Extensions.Connector
{
}

namespace Elmerio.Connect.Web.Extensions.Scheduling
{
}

namespace Elmerio.Connect.Web.Gateway
{
}

namespace Elmerio.Connect.Web.Models.Entity
{
}

namespace Elmerio.Connect.Web.Shared.Client
{
}

namespace Elmerio.Connect.Web.Shared.Entities
{
}

namespace Elmerio.Connect.Web.Transformations
{
}

namespace Elmerio.Connect.Web.Transformations.Extensions
{
}

namespace Elmerio.Connect.Web.Transformations.ViewModels
{
}

namespace Elmerio.Connect.Web.ViewModels
{
}

namespace Elmerio.IdentityBroker.Adapter
{
}

namespace Elmerio.IdentityBroker.Agent.Api.Shared
{
}

namespace Elmerio.IdentityBroker.ChangeTracking
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.DeltaPacketHarness
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.Engine
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.Engine.Interfaces
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.Engine.Interfaces.Extensibility
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.Interfaces
{
}

namespace Elmerio.IdentityBroker.ChangeTracking.Interfaces.Extensibility
{
}

namespace Elmerio.IdentityBroker.Configuration.Extensibility
{
}

namespace Elmerio.IdentityBroker.Connect.Shared
{
}

namespace Elmerio.IdentityBroker.DataServices.Client
{
}

namespace Elmerio.IdentityBroker.Entity
{
}

namespace Elmerio.IdentityBroker.Entity.Api.Shared
{
}

namespace Elmerio.IdentityBroker.Entity.Hints
{
}

namespace Elmerio.IdentityBroker.Entity.Schema
{
}

namespace Elmerio.IdentityBroker.Entity.Schema.Interfaces
{
}

namespace Elmerio.IdentityBroker.Entity.Schema.Shared
{
}

namespace Elmerio.IdentityBroker.Gateway.Api
{
}

namespace Elmerio.IdentityBroker.Schema.Authorization
{
}

namespace Elmerio.IdentityBroker.Shared
{
}

namespace Elmerio.IdentityBroker.Transformation
{
}

namespace Elmerio.Plus.Branding
{
}

namespace Elmerio.Plus.Branding.Configuration
{
}

namespace Elmerio.Plus.Link.Api.Shared
{
}

namespace Elmerio.Plus.Link.Configuration.Interfaces
{
}

namespace Elmerio.Plus.Link.Engine
{
}

namespace Elmerio.Plus.Link.Engine.Interfaces
{
}

namespace Elmerio.Plus.Link.Interfaces
{
}

namespace Elmerio.Plus.Link.Shared
{
}

namespace Elmerio.Plus.Locker.Api.Shared
{
}

namespace Elmerio.Plus.Locker.Entity.Api.Shared
{
}

namespace Elmerio.Plus.Locker.Interfaces
{
}

namespace Elmerio.Plus.Provisioning.Api.Shared
{
}

namespace Elmerio.Plus.Provisioning.Configuration.Interfaces
{
}

namespace Elmerio.Plus.Web
{
}

namespace Elmerio.Plus.Web.Extensibility
{
}

namespace Elmerio.Product.IdentityBroker.Configuration
{
}

namespace Elmerio.Product.IdentityBroker.Connectors
{
}

namespace Elmerio.Product.IdentityBroker.Entities.Filters
{
}

namespace Elmerio.Product.IdentityBroker.Entity.Api.Shared
{
}

namespace Elmerio.Product.IdentityBroker.Hierarchy
{
}

namespace Elmerio.Product.IdentityBroker.Resolution
{
}

namespace Elmerio.Product.IdentityBroker.Statistics.Api.Shared
{
}

namespace Elmerio.Product.IdentityBroker.Transformations
{
}

namespace Elmerio.Product.Link
{
}

namespace Elmerio.Product.Locker
{
}

namespace Elmerio.Product.Plus.Configuration
{
}

namespace Elmerio.Product.Plus.Resources
{
}

namespace Elmerio.Product.Plus.Security
{
}

namespace Elmerio.Product.Plus.Web
{
}

namespace Elmerio.Product.Web
{
}

namespace ZenmeDor.Branding.ConfigurationManagers
{
}

namespace ZenmeDor.Collections
{
}

namespace ZenmeDor.Communicator
{
}

namespace ZenmeDor.Configuration
{
}

namespace ZenmeDor.DesignPatterns
{
}

namespace ZenmeDor.Diagnostics
{
}

namespace ZenmeDor.Exception
{
}

namespace ZenmeDor.Exceptions
{
}

namespace ZenmeDor.IO
{
}

namespace ZenmeDor.IO.LDIF
{
}

namespace ZenmeDor.Logging
{
}

namespace ZenmeDor.Mvc
{
}

namespace ZenmeDor.Naming
{
}

namespace ZenmeDor.PlugIn
{
}

namespace ZenmeDor.PlugIn.Interfaces
{
}

namespace ZenmeDor.Plus.Branding
{
}

namespace ZenmeDor.Scheduling
{
}

namespace ZenmeDor.Scheduling.Schedule.Interfaces
{
}

namespace ZenmeDor.Scheduling.Timing
{
}

namespace ZenmeDor.Schema
{
}

namespace ZenmeDor.Schema.Shared
{
}

namespace ZenmeDor.Serialization
{
}

namespace ZenmeDor.Validation
{
}

namespace ZenmeDor.Value
{
}

namespace ZenmeDor.Value.Interfaces.Extensions
{
}

namespace ZenmeDor.ValueAdaptation
{
}

namespace ZenmeDor.ValueAdapter
{
}

namespace ZenmeDor.ValueAdapter.Interfaces
{
}

namespace ZenmeDor.Web.Adaptation
{
}

namespace ZenmeDor.Web.Authorization
{
}

namespace ZenmeDor.Web.Client
{
}

namespace ZenmeDor.Web.Extensions
{
}

namespace ZenmeDor.Web.FieldConfiguration
{
}

namespace ZenmeDor.Web.Logging
{
}

namespace ZenmeDor.Web.Naming
{
}

namespace ZenmeDor.Web.Options
{
}

namespace ZenmeDor.Web.Schedules
{
}

namespace ZenmeDor.Web.Schemas
{
}

namespace ZenmeDor.Web.Shared
{
}

namespace ZenmeDor.Web.SiteMap
{
}

namespace ZenmeDor.Web.SiteMap.Extensibility
{
}

namespace ZenmeDor.Web.SiteMap.Security
{
}

namespace ZenmeDor.Web.Validation
{
}
namespace BoC.Web.Mvc.PagedList
{
}
