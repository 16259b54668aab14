using StackExchange.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor.Api;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
  /// <summary>
  /// Defines a web client for profiling adapters.
  /// </summary>
  public class ProfiledAdapterClient : IAdapterClient
  {
    /// <summary>
    /// Get the profiler.
    /// </summary>
    private MiniProfiler Profiler
    {
      get
      {
        // MiniProfiler.Current is null when no profiler was started for the current request. Every
        // wrapper below still works then, because the Step extension returns null for a null
        // profiler and a using block accepts a null resource.
        return MiniProfiler.Current; // It's ok if this is null.
      }
    }

    /// <summary>
    /// Defines the client to be decorated.
    /// </summary>
    private readonly IAdapterClient _DecoratedClient;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="decoratedClient">The client to be decorated.</param>
    public ProfiledAdapterClient(IAdapterClient decoratedClient)
    {
      // This fails at construction time so that a missing inner client is reported at once, not as
      // a NullReferenceException on the first forwarded call.
      if (decoratedClient == null)
      {
        throw new ArgumentNullException("decoratedClient");
      }

      // Every member forwards to this one instance. Arguments and results pass through unchanged,
      // so the wrapper adds timing only and never changes what the inner client sees or returns.
      _DecoratedClient = decoratedClient;
    }

    /// <summary>
    /// Add a new business day offset transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddBusinessDayOffsetTransformationAsync(Guid adapterId, Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation)
    {
      // The step opens before the inner call starts and is disposed only after the await finishes.
      // Its time therefore covers the whole remote call. Both overloads use the same step name, so
      // timings with and without a cancellation token appear under one label.
      using (Profiler.Step("AddBusinessDayOffsetTransformationAsync"))
      {
        // The await sits inside the using block so the step closes after the call completes. If
        // the inner task were returned directly, the step would close as soon as the task was
        // handed back. If the call throws or is cancelled, the using block still disposes the
        // step, so failed calls are timed too.
        var result = await _DecoratedClient
          .AddBusinessDayOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        // The result is held in a local so it can be returned from inside the using block, after
        // the timed await.
        return result;
      }     
    }

    /// <summary>
    /// Add a new business day offset transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddBusinessDayOffsetTransformationAsync(Guid adapterId, Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      // The cancellation token is passed through untouched. Cancelling it ends the inner call, and
      // the using block still closes the step.
      using (Profiler.Step("AddBusinessDayOffsetTransformationAsync"))
      {
        // ConfigureAwait(false) means the code after the await does not resume on the captured
        // request context. Disposing the step needs nothing from that context, because the step
        // object was obtained before the await.
        var result = await _DecoratedClient
          .AddBusinessDayOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }        
    }

    /// <summary>
    /// Add a new constant transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddConstantTransformationAsync(Guid adapterId, Guid previousTransformation, ConstantTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddConstantTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddConstantTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new constant transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddConstantTransformationAsync(Guid adapterId, Guid previousTransformation, ConstantTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddConstantTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddConstantTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new copy transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddCopyTransformationAsync(Guid adapterId, Guid previousTransformation, CopyTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddCopyTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddCopyTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Add a new copy transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddCopyTransformationAsync(Guid adapterId, Guid previousTransformation, CopyTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddCopyTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddCopyTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new distinguished name to canonical name transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddDistinguishedNameConverterTransformationAsync(Guid adapterId, Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddDistinguishedNameConverterTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddDistinguishedNameConverterTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Add a new distinguished name to canonical name transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddDistinguishedNameConverterTransformationAsync(Guid adapterId, Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddDistinguishedNameConverterTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddDistinguishedNameConverterTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new foreign multivalue group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddForeignMultivalueGroupTransformationAsync(Guid adapterId, Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddForeignMultivalueGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddForeignMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }    
    }

    /// <summary>
    /// Add a new foreign multivalue group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddForeignMultivalueGroupTransformationAsync(Guid adapterId, Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddForeignMultivalueGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddForeignMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddGroupTransformationAsync(Guid adapterId, Guid previousTransformation, GroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddGroupTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddGroupTransformationAsync(Guid adapterId, Guid previousTransformation, GroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }        
    }

    /// <summary>
    /// Add a new is operative transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddIsOperativeTransformationAsync(Guid adapterId, Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddIsOperativeTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddIsOperativeTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new is operative transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddIsOperativeTransformationAsync(Guid adapterId, Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddIsOperativeTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddIsOperativeTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new join transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddJoinTransformationAsync(Guid adapterId, Guid previousTransformation, JoinTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddJoinTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddJoinTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new join transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddJoinTransformationAsync(Guid adapterId, Guid previousTransformation, JoinTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddJoinTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddJoinTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new merge collections transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddMergeCollectionsTransformationAsync(Guid adapterId, Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddMergeCollectionsTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddMergeCollectionsTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new merge collections transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddMergeCollectionsTransformationAsync(Guid adapterId, Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddMergeCollectionsTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddMergeCollectionsTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new multivalue group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddMultivalueGroupTransformationAsync(Guid adapterId, Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddMultivalueGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new multivalue group transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddMultivalueGroupTransformationAsync(Guid adapterId, Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddMultivalueGroupTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddMultivalueGroupTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new PowerShell transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddPowerShellTransformationAsync(Guid adapterId, Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddPowerShellTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddPowerShellTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }    
    }

    /// <summary>
    /// Add a new PowerShell transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddPowerShellTransformationAsync(Guid adapterId, Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddPowerShellTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddPowerShellTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new rename transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddRenameTransformationAsync(Guid adapterId, Guid previousTransformation, RenameTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddRenameTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddRenameTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }    
    }

    /// <summary>
    /// Add a new rename transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddRenameTransformationAsync(Guid adapterId, Guid previousTransformation, RenameTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddRenameTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddRenameTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Add a new time offset transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddTimeOffsetTransformationAsync(Guid adapterId, Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddTimeOffsetTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddTimeOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new time offset transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddTimeOffsetTransformationAsync(Guid adapterId, Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddTimeOffsetTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddTimeOffsetTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new time offset flag transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddTimeOffsetFlagTransformationAsync(Guid adapterId, Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("AddTimeOffsetFlagTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddTimeOffsetFlagTransformationAsync(adapterId, previousTransformation, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Add a new time offset flag transformation to the identity and return its ID.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="previousTransformation">The ID of the previous transformation in the chain of transformations.</param>
    /// <param name="transformationInformation">A representation of the transformation into a web service API.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The ID of the new transformation.</returns>
    public async Task<Guid> AddTimeOffsetFlagTransformationAsync(Guid adapterId, Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddTimeOffsetFlagTransformationAsync"))
      {
        var result = await _DecoratedClient
          .AddTimeOffsetFlagTransformationAsync(adapterId, previousTransformation, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }       
    }

    /// <summary>
    /// Update the business day offset transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateBusinessDayOffsetTransformationAsync(Guid adapterId, Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation)
    {
      // Update calls return no value, so there is nothing to hold. The awaited call alone keeps
      // the step open until the update finishes.
      using (Profiler.Step("UpdateBusinessDayOffsetTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateBusinessDayOffsetTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the business day offset transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateBusinessDayOffsetTransformationAsync(Guid adapterId, Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateBusinessDayOffsetTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateBusinessDayOffsetTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the constant transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateConstantTransformationAsync(Guid adapterId, Guid transformationId, ConstantTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateConstantTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateConstantTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the constant transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateConstantTransformationAsync(Guid adapterId, Guid transformationId, ConstantTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConstantTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateConstantTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the copy transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateCopyTransformationAsync(Guid adapterId, Guid transformationId, CopyTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateCopyTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateCopyTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the copy transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateCopyTransformationAsync(Guid adapterId, Guid transformationId, CopyTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateCopyTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateCopyTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }     
    }

    /// <summary>
    /// Update the distinguished name to canonical name format converter transformation in the identity.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateDistinguishedNameConverterTransformationAsync(Guid adapterId, Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateDistinguishedNameConverterTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateDistinguishedNameConverterTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the distinguished name to canonical name format converter transformation in the identity.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateDistinguishedNameConverterTransformationAsync(Guid adapterId, Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateDistinguishedNameConverterTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateDistinguishedNameConverterTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the foreign multivalue group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateForeignMultivalueGroupTransformationAsync(Guid adapterId, Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateForeignMultivalueGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateForeignMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);        
      }      
    }

    /// <summary>
    /// Update the foreign multivalue group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateForeignMultivalueGroupTransformationAsync(Guid adapterId, Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateForeignMultivalueGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateForeignMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }    
    }

    /// <summary>
    /// Update the group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>        
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateGroupTransformationAsync(Guid adapterId, Guid transformationId, GroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateGroupTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>        
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateGroupTransformationAsync(Guid adapterId, Guid transformationId, GroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateGroupTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the is operative transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateIsOperativeTransformationAsync(Guid adapterId, Guid transformationId, IsOperativeTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateIsOperativeTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateIsOperativeTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the is operative transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateIsOperativeTransformationAsync(Guid adapterId, Guid transformationId, IsOperativeTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateIsOperativeTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateIsOperativeTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the join transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the join transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateJoinTransformationAsync(Guid adapterId, Guid transformationId, JoinTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateJoinTransformationAsync"))
      {
        await _DecoratedClient
            .UpdateJoinTransformationAsync(adapterId, transformationId, transformationInformation)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the join transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the join transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateJoinTransformationAsync(Guid adapterId, Guid transformationId, JoinTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateJoinTransformationAsync"))
      {
        await _DecoratedClient
            .UpdateJoinTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the merge collections transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateMergeCollectionsTransformationAsync(Guid adapterId, Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateMergeCollectionsTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateMergeCollectionsTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the merge collections transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateMergeCollectionsTransformationAsync(Guid adapterId, Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateMergeCollectionsTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateMergeCollectionsTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the multivalue group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateMultivalueGroupTransformationAsync(Guid adapterId, Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateMultivalueGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the multivalue group transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateMultivalueGroupTransformationAsync(Guid adapterId, Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateMultivalueGroupTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateMultivalueGroupTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }         
    }

    /// <summary>
    /// Update the PowerShell transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdatePowerShellTransformationAsync(Guid adapterId, Guid transformationId, PowerShellTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdatePowerShellTransformationAsync"))
      {
        await _DecoratedClient
            .UpdatePowerShellTransformationAsync(adapterId, transformationId, transformationInformation)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the PowerShell transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdatePowerShellTransformationAsync(Guid adapterId, Guid transformationId, PowerShellTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdatePowerShellTransformationAsync"))
      {
        await _DecoratedClient
            .UpdatePowerShellTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the rename transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateRenameTransformationAsync(Guid adapterId, Guid transformationId, RenameTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateRenameTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateRenameTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the rename transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateRenameTransformationAsync(Guid adapterId, Guid transformationId, RenameTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateRenameTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateRenameTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the time offset transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateTimeOffsetTransformationAsync(Guid adapterId, Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateTimeOffsetTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateTimeOffsetTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Update the time offset transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateTimeOffsetTransformationAsync(Guid adapterId, Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateTimeOffsetTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateTimeOffsetTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Update the time offset flag transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateTimeOffsetFlagTransformationAsync(Guid adapterId, Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation)
    {
      using (Profiler.Step("UpdateTimeOffsetFlagTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateTimeOffsetFlagTransformationAsync(adapterId, transformationId, transformationInformation)
          .ConfigureAwait(continueOnCapturedContext: false);
      }     
    }

    /// <summary>
    /// Update the time offset flag transformation in the identity.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to update.</param>
    /// <param name="transformationInformation">A representation of the group transformation as an API message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <remarks>Does not move the transformation.</remarks>
    public async Task UpdateTimeOffsetFlagTransformationAsync(Guid adapterId, Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateTimeOffsetFlagTransformationAsync"))
      {
        await _DecoratedClient
          .UpdateTimeOffsetFlagTransformationAsync(adapterId, transformationId, transformationInformation, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Returns the transformation business day offset information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      // Each step name matches the wrapping method's name, so a profiler trace maps directly back
      // to the inner client member that was called.
      using (Profiler.Step("GetBusinessDayOffsetTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetBusinessDayOffsetTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation business day offset information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetBusinessDayOffsetTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetBusinessDayOffsetTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      } 
    }

    /// <summary>
    /// Returns the transformation constant information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetConstantTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetConstantTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation constant information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConstantTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetConstantTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation copy information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetCopyTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetCopyTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation copy information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetCopyTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetCopyTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation distinguished name to canonical name transformation information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetDistinguishedNameConverterTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetDistinguishedNameConverterTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation distinguished name to canonical name transformation information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetDistinguishedNameConverterTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetDistinguishedNameConverterTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation foreign multivalue group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetForeignMultivalueGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetForeignMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation foreign multivalue group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetForeignMultivalueGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetForeignMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetGroupTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetGroupTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation is operative information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetIsOperativeTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetIsOperativeTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation is operative information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetIsOperativeTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetIsOperativeTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation join information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetJoinTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetJoinTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation join information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetJoinTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetJoinTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation merge collections information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetMergeCollectionsTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetMergeCollectionsTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Returns the transformation merge collections information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetMergeCollectionsTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetMergeCollectionsTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation multivalue group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetMultivalueGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation multivalue group information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetMultivalueGroupTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation PowerShell information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetPowerShellTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetPowerShellTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation PowerShell information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetPowerShellTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetPowerShellTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation rename information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetRenameTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetRenameTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation rename information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetRenameTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetRenameTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation time offset information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetTimeOffsetTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
         .GetTimeOffsetTransformationConfigurationAsync(adapterId, transformationId)
         .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation time offset information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTimeOffsetTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetTimeOffsetTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Returns the transformation time offset flag information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    public async Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetTimeOffsetFlagTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetTimeOffsetFlagTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Returns the transformation time offset flag information.       
    /// </summary>
    /// <param name="adapterId">The ID of the adapter.</param>
    /// <param name="transformationId">The ID of the transformation to configure.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTimeOffsetFlagTransformationConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetTimeOffsetFlagTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Determines whether the adapter has changes available.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to test with.</param>
    /// <returns>Returns whether changes are available for the adapter.</returns>
    public async Task<bool> ChangesAvailableForAdapterAsync(Guid adapterId)
    {
      using (Profiler.Step("ChangesAvailableForAdapterAsync"))
      {
        var result = await _DecoratedClient
          .ChangesAvailableForAdapterAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Determines whether the adapter has changes available.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to test with.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns whether changes are available for the adapter.</returns>
    public async Task<bool> ChangesAvailableForAdapterAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ChangesAvailableForAdapterAsync"))
      {
        var result = await _DecoratedClient
          .ChangesAvailableForAdapterAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }     
    }

    /// <summary>
    /// Clears whether the adapter has changes available.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to test with.</param>
    public async Task ClearChangesAsync(Guid adapterId)
    {
      using (Profiler.Step("ClearChangesAsync"))
      {
        await _DecoratedClient
          .ClearChangesAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Clears whether the adapter has changes available.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to test with.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task ClearChangesAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearChangesAsync"))
      {
        await _DecoratedClient
          .ClearChangesAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);


      }      
    }

    /// <summary>
    /// Clears adapter context schema information for a discovery operation to take place.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to clear the context for.</param>
    public async Task ClearContextAsync(Guid adapterId)
    {
      using (Profiler.Step("ClearContextAsync"))
      {
        await _DecoratedClient
            .ClearContextAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);

      }      
    }

    /// <summary>
    /// Clears adapter context schema information for a discovery operation to take place.
    /// </summary>
    /// <param name="adapterId">The unique indentifier of the adapter to clear the context for.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task ClearContextAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearContextAsync"))
      {
        await _DecoratedClient
            .ClearContextAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Performs an adapter discovery and simulates change detection operation along with basic transformation for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter on which the simulation is to take place.</param>
    public async Task SimulateChangesAsync(Guid adapterId)
    {
      using (Profiler.Step("SimulateChangesAsync"))
      {
        await _DecoratedClient
            .SimulateChangesAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Performs an adapter discovery and simulates change detection operation along with basic transformation for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter on which the simulation is to take place.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task SimulateChangesAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SimulateChangesAsync"))
      {
        await _DecoratedClient
            .SimulateChangesAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Determines whether a container name combination already exists in the adapter.
    /// </summary>
    /// <param name="containerName">The distinguished name of the container to query.</param>
    /// <param name="adapterId">The unique identifier of the adapter owning the container.</param>
    /// <returns>Returns whether the container name is unique in the context of the adapter.</returns>
    public async Task<bool> IsContainerNameUniqueAsync(IEnumerable<string> containerName, Guid adapterId)
    {
      using (Profiler.Step("IsContainerNameUniqueAsync"))
      {
        var result = await _DecoratedClient
            .IsContainerNameUniqueAsync(containerName, adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Determines whether a container name combination already exists in the adapter.
    /// </summary>
    /// <param name="containerName">The distinguished name of the container to query.</param>
    /// <param name="adapterId">The unique identifier of the adapter owning the container.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns whether the container name is unique in the context of the adapter.</returns>
    public async Task<bool> IsContainerNameUniqueAsync(IEnumerable<string> containerName, Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("IsContainerNameUniqueAsync"))
      {
        var result = await _DecoratedClient
            .IsContainerNameUniqueAsync(containerName, adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Determines whether an object class already exists in the adapter.
    /// </summary>
    /// <param name="objectClass">The object class to query.</param>
    /// <param name="adapterId">The unique identifier of the adapter.</param>
    /// <returns>Returns whether the object class is unique in the context of the adapter.</returns>
    public async Task<bool> IsObjectClassUniqueAsync(IEnumerable<string> objectClass, Guid adapterId)
    {
      using (Profiler.Step("IsObjectClassUniqueAsync"))
      {
        // This is the same pattern on one line. The step still stays open until the awaited call
        // completes.
        var result = await _DecoratedClient.IsObjectClassUniqueAsync(objectClass, adapterId).ConfigureAwait(continueOnCapturedContext: false);
        return result;
      }
    }

    /// <summary>
    /// Determines whether an object class already exists in the adapter.
    /// </summary>
    /// <param name="objectClass">The object class to query.</param>
    /// <param name="adapterId">The unique identifier of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns whether the object class is unique in the context of the adapter.</returns>
    public async Task<bool> IsObjectClassUniqueAsync(IEnumerable<string> objectClass, Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("IsObjectClassUniqueAsync"))
      {
        var result = await _DecoratedClient.IsObjectClassUniqueAsync(objectClass, adapterId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        return result;
      }
    }

    /// <summary>
    /// Gets the lDAP settings.
    /// </summary>
    /// <returns>Returns an AdapterEngineLdapSettings object representing the ldap configuration.</returns>
    public async Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync()
    {
      using (Profiler.Step("GetAdapterEngineLdapSettingsAsync"))
      {
        // The call has no arguments, but it is still timed as its own step under the method's
        // name.
        var result = await _DecoratedClient.GetAdapterEngineLdapSettingsAsync().ConfigureAwait(continueOnCapturedContext: false);
        return result;
      }
    }

    /// <summary>
    /// Gets the lDAP settings.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an AdapterEngineLdapSettings object representing the ldap configuration.</returns>
    public async Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterEngineLdapSettingsAsync"))
      {
        var result = await _DecoratedClient.GetAdapterEngineLdapSettingsAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        return result;
      }
    }

    /// <summary>
    /// Sets the lDAP settings.
    /// </summary>
    /// <param name="settings">The lDAP settings.</param>
    public async Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings)
    {
      using (Profiler.Step("SetAdapterEngineLdapSettingsAsync"))
      {
        await _DecoratedClient
          .SetAdapterEngineLdapSettingsAsync(settings)
          .ConfigureAwait(continueOnCapturedContext: false);
      }          
    }

    /// <summary>
    /// Sets the lDAP settings.
    /// </summary>
    /// <param name="settings">The lDAP settings.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SetAdapterEngineLdapSettingsAsync"))
      {
        await _DecoratedClient
          .SetAdapterEngineLdapSettingsAsync(settings, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Gets the unique identifiers of all the registered adapters in the identity.
    /// </summary>
    /// <returns>Returns an ObservableCollection of unique identifiers of all adapters.</returns>
    public async Task<ObservableCollection<Guid>> GetAllAdapterIdsAsync()
    {
      using (Profiler.Step("GetAllAdapterIdsAsync"))
      {
        var result = await _DecoratedClient
            .GetAllAdapterIdsAsync()
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the unique identifiers of all the registered adapters in the identity.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an ObservableCollection of unique identifiers of all adapters.</returns>
    public async Task<ObservableCollection<Guid>> GetAllAdapterIdsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAllAdapterIdsAsync"))
      {
        var result = await _DecoratedClient
          .GetAllAdapterIdsAsync(cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the identifiers of all available add-on preparation components.
    /// </summary>
    /// <returns>Returns an ObservableCollection of unique identifiers of all available add-on preparation components.</returns>
    public async Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync()
    {
      using (Profiler.Step("AvailableAdapterPreparationComponentsAsync"))
      {
        var result = await _DecoratedClient
            .AvailableAdapterPreparationComponentsAsync()
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the identifiers of all available add-on preparation components.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an ObservableCollection of unique identifiers of all available add-on preparation components.</returns>
    public async Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("AvailableAdapterPreparationComponentsAsync"))
      {
        var result = await _DecoratedClient
          .AvailableAdapterPreparationComponentsAsync(cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Removes adapter.
    /// </summary>
    /// <param name="id">The identity of adapter to remove.</param>
    public async Task RemoveAdapterAsync(Guid id)
    {
      using (Profiler.Step("RemoveAdapterAsync"))
      {
        await _DecoratedClient
            .RemoveAdapterAsync(id)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Removes adapter.
    /// </summary>
    /// <param name="id">The identity of adapter to remove.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task RemoveAdapterAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RemoveAdapterAsync"))
      {
        await _DecoratedClient
          .RemoveAdapterAsync(id, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Queries the identity for details about the adapter.
    /// </summary>
    /// <param name="id">The unique identifier of the adapter to obtain configuration about.</param>
    /// <returns>Returns an object composed of the configuration details pertaining to the specified adapter.</returns>      
    public async Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(Guid id)
    {
      using (Profiler.Step("GetAdapterAsync"))
      {
        var result = await _DecoratedClient
            .GetAdapterAsync(id)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Queries the identity for details about the adapter.
    /// </summary>
    /// <param name="id">The unique identifier of the adapter to obtain configuration about.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an object composed of the configuration details pertaining to the specified adapter.</returns>
    public async Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterAsync(id, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets all registered adapters.
    /// </summary>
    /// <returns>Returns an ObservableCollection of adapters.</returns>
    public async Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync()
    {
      using (Profiler.Step("GetAllAdaptersAsync"))
      {
        var result = await _DecoratedClient
          .GetAllAdaptersAsync()
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets all registered adapters.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an ObservableCollection of adapters.</returns>
    public async Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAllAdaptersAsync"))
      {
        var result = await _DecoratedClient
          .GetAllAdaptersAsync(cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Adds an adapter to the identity.
    /// </summary>
    /// <param name="adapterConfiguration">The configuration details of the adapter to add.</param>
    public async Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration)
    {
      using (Profiler.Step("AddAdapterAsync"))
      {
        await _DecoratedClient
            .AddAdapterAsync(adapterConfiguration)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Adds an adapter to the identity.
    /// </summary>
    /// <param name="adapterConfiguration">The configuration details of the adapter to add.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddAdapterAsync"))
      {
        await _DecoratedClient
            .AddAdapterAsync(adapterConfiguration, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }
        
    /// <summary>
    /// Updates an adapter to the identity.
    /// </summary>
    /// <param name="adapterConfiguration">The configuration details of the adapter to update.</param>
    public async Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration)
    {
      using (Profiler.Step("UpdateAdapterAsync")) 
      {
        await _DecoratedClient
            .UpdateAdapterAsync(adapterConfiguration)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Updates an adapter to the identity.
    /// </summary>
    /// <param name="adapterConfiguration">The configuration details of the adapter to update.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateAdapterAsync"))
      {
        await _DecoratedClient
          .UpdateAdapterAsync(adapterConfiguration, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Gets the distinguished name template for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter to retrieve the template from.</param>
    /// <returns>Returns an enumerable set of strings representing the template.</returns>
    public async Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterDNTemplateAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterDNTemplateAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the distinguished name template for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter to retrieve the template from.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an enumerable set of strings representing the template.</returns>
    public async Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterDNTemplateAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterDNTemplateAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Sets the distinguished name template for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter to set the template for.</param>
    /// <param name="distinguishedNameTemplate">The template to set for the adapter.</param>
    public async Task SetAdapterDNTemplateAsync(Guid adapterId, IEnumerable<string> distinguishedNameTemplate)
    { 
      using (Profiler.Step("SetAdapterDNTemplateAsync"))
      {
        await _DecoratedClient
          .SetAdapterDNTemplateAsync(adapterId, distinguishedNameTemplate)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Sets the distinguished name template for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identifier of the adapter to set the template for.</param>
    /// <param name="distinguishedNameTemplate">The template to set for the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task SetAdapterDNTemplateAsync(Guid adapterId, IEnumerable<string> distinguishedNameTemplate, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SetAdapterDNTemplateAsync")) 
      {
        await _DecoratedClient
            .SetAdapterDNTemplateAsync(adapterId, distinguishedNameTemplate, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Toggles a value indicating whether the adapter is enabled.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter whise enabled state should be set.</param>
    /// <param name="enabled">The value of whether the adapter is enabled. True if yes, false if not.</param>
    public async Task ToggleAdapterEnabledAsync(Guid adapterId, bool enabled)
    {
      using (Profiler.Step("ToggleAdapterEnabledAsync")) 
      {
        await _DecoratedClient
          .ToggleAdapterEnabledAsync(adapterId, enabled)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Toggles a value indicating whether the adapter is enabled.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter whise enabled state should be set.</param>
    /// <param name="enabled">The value of whether the adapter is enabled. True if yes, false if not.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task ToggleAdapterEnabledAsync(Guid adapterId, bool enabled, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ToggleAdapterEnabledAsync"))
      {
        await _DecoratedClient
          .ToggleAdapterEnabledAsync(adapterId, enabled, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Gets the adapter image as a file response.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter from which to get the image.</param>
    /// <returns>Returns a file response containing the image.</returns>
    public async Task<FileResponse> GetAdapterImageAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterImageAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterImageAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter image as a file response.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter from which to get the image.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns a file response containing the image.</returns>
    public async Task<FileResponse> GetAdapterImageAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterImageAsync"))
      {
        var result = await _DecoratedClient
         .GetAdapterImageAsync(adapterId, cancellationToken)
         .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter comment as a string enumerable.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter from which to get the comment.</param>
    /// <returns>Returns a string enumerable.</returns>
    public async Task<ObservableCollection<string>> GetAdapterCommentAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterCommentAsync")) 
      {
        var result = await _DecoratedClient
          .GetAdapterCommentAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter comment as a string enumerable.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter from which to get the comment.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns a string enumerable.</returns>
    public async Task<ObservableCollection<string>> GetAdapterCommentAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterCommentAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterCommentAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the adapter is enabled.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter whise enabled state should be retrieved.</param>
    /// <returns>Returns the value of whether the adapter is enabled. True if yes, false if not.</returns>
    public async Task<bool> GetAdapterEnabledAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterEnabledAsync"))
      {
        var result = await _DecoratedClient
            .GetAdapterEnabledAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the adapter is enabled.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter whise enabled state should be retrieved.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the value of whether the adapter is enabled. True if yes, false if not.</returns>
    public async Task<bool> GetAdapterEnabledAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterEnabledAsync"))
      {
        var result = await _DecoratedClient
            .GetAdapterEnabledAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the adapter is inhibited.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <returns>True if the adapter is inhibited.</returns>
    public Task<bool> GetAdapterInhibitedAsync(Guid adapterId)
    {
      return GetAdapterInhibitedAsync(adapterId, CancellationToken.None);
    }

    /// <summary>
    /// Gets a value indicating whether the adapter is inhibited.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>True if the adapter is inhibited.</returns>
    public async Task<bool> GetAdapterInhibitedAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterInhibitedAsync"))
      {
        return await _DecoratedClient
            .GetAdapterInhibitedAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Sets the adapter comment from a string enumerable.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter to which the comment is to be set.</param>
    /// <param name="comment">The string enumerable containing the comment.</param>
    public async Task SetAdapterCommentAsync(Guid adapterId, IEnumerable<string> comment)
    {
      using (Profiler.Step("SetAdapterCommentAsync"))
      { 
        await _DecoratedClient
          .SetAdapterCommentAsync(adapterId, comment)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Sets the adapter comment from a string enumerable.
    /// </summary>
    /// <param name="adapterId">The ID of the adapter to which the comment is to be set.</param>
    /// <param name="comment">The string enumerable containing the comment.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task SetAdapterCommentAsync(Guid adapterId, IEnumerable<string> comment, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SetAdapterCommentAsync")) 
      {
        await _DecoratedClient
          .SetAdapterCommentAsync(adapterId, comment, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Adds the specified adapter to the group.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter to be added.</param>
    /// <param name="groupId">The identity of the group to which the adapter is to be added.</param>
    public async Task AddAdapterToGroupAsync(Guid adapterId, Guid groupId)
    {
      using (Profiler.Step("AddAdapterToGroupAsync")) 
      {
        await _DecoratedClient
          .AddAdapterToGroupAsync(adapterId, groupId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Adds the specified adapter to the group.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter to be added.</param>
    /// <param name="groupId">The identity of the group to which the adapter is to be added.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task AddAdapterToGroupAsync(Guid adapterId, Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddAdapterToGroupAsync")) 
      {
        await _DecoratedClient
          .AddAdapterToGroupAsync(adapterId, groupId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Gets the transformation configuration.
    /// </summary>
    /// <param name="adapterId">The unique indentity of the adapter.</param>
    /// <param name="transformationId">The unique indentity of the transformation.</param>
    /// <returns>Returns an adapter transformation schema shared object.</returns>
    public async Task<BasicTransformationInformation> GetTransformationConfigurationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetTransformationConfigurationAsync")) 
      {
        var result = await _DecoratedClient
          .GetTransformationConfigurationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the transformation configuration.
    /// </summary>
    /// <param name="adapterId">The unique indentity of the adapter.</param>
    /// <param name="transformationId">The unique indentity of the transformation.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an adapter transformation schema shared object.</returns>
    public async Task<BasicTransformationInformation> GetTransformationConfigurationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTransformationConfigurationAsync"))
      {  
        var result = await _DecoratedClient
          .GetTransformationConfigurationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }  
    }

    /// <summary>
    /// Gets the transformation configurations.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <returns>Returns an observable collection of adapter transformation schema shared objects.</returns>
    public async Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(Guid adapterId)
    {
      using (Profiler.Step("GetTransformationConfigurationsAsync")) 
      {
        var result = await _DecoratedClient
          .GetTransformationConfigurationsAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the transformation configurations.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an observable collection of adapter transformation schema shared objects.</returns>
    public async Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTransformationConfigurationsAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationConfigurationsAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Removes the adapter group.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="groupId">The identity of the group to remove.</param>
    public async Task RemoveAdapterFromGroupAsync(Guid adapterId, Guid groupId)
    {
      using (Profiler.Step("RemoveAdapterFromGroupAsync")) 
      {
        await _DecoratedClient
          .RemoveAdapterFromGroupAsync(adapterId, groupId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Removes the adapter group.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="groupId">The identity of the group to remove.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task RemoveAdapterFromGroupAsync(Guid adapterId, Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RemoveAdapterFromGroupAsync")) 
      {
        await _DecoratedClient
          .RemoveAdapterFromGroupAsync(adapterId, groupId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Gets all adapters registered to the group.
    /// </summary>
    /// <param name="groupId">The identifier of the group for which to retrieve the adapters for.</param>
    /// <returns>Returns a collection of adapter configuration information as an enumerable.</returns>
    public async Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(Guid groupId)
    {
      using (Profiler.Step("GetAllAdaptersInGroupAsync"))
      {
        var result = await _DecoratedClient
          .GetAllAdaptersInGroupAsync(groupId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }

    /// <summary>
    /// Gets all adapters registered to the group.
    /// </summary>
    /// <param name="groupId">The identifier of the group for which to retrieve the adapters for.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns a collection of adapter configuration information as an enumerable.</returns>
    public async Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAllAdaptersInGroupAsync"))
      {
        var result = await _DecoratedClient
          .GetAllAdaptersInGroupAsync(groupId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }    
    }

    /// <summary>
    /// Gets the adapter schema after transformation.
    /// </summary>
    /// <param name="adapterId">The identifier of adapter whise schema is to be retrieved.</param>
    /// <param name="transformationId">The identifier of the transformation after which the schema is to be retrieved.</param>
    /// <returns>Returns a list of RemotingEntitySchemaConfiguration instances representing the entire schema.</returns>
    public async Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetAdapterSchemaAfterTransformationAsync")) 
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaAfterTransformationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema after transformation.
    /// </summary>
    /// <param name="adapterId">The identifier of adapter whise schema is to be retrieved.</param>
    /// <param name="transformationId">The identifier of the transformation after which the schema is to be retrieved.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns a list of RemotingEntitySchemaConfiguration instances representing the entire schema.</returns>
    public async Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterSchemaAfterTransformationAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaAfterTransformationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }   
    }

    /// <summary>
    /// Gets the adapter schema configuration.
    /// </summary>
    /// <param name="adapterId">The identifier of adapter whise schema is to be retrieved.</param>
    /// <returns>Returns a list of RemotingEntitySchemaConfiguration instances representing the entire schema.</returns>
    public async Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterSchemaConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaConfigurationAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema configuration.
    /// </summary>
    /// <param name="adapterId">The identifier of adapter whise schema is to be retrieved.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns a list of RemotingEntitySchemaConfiguration instances representing the entire schema.</returns>
    public async Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterSchemaConfigurationAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaConfigurationAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema type pair.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <returns>Returns an ObservableCollection of SchemaFieldTypePair which represent the entire schema.</returns>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(Guid adapterId)
    {
      using (Profiler.Step("GetAdapterSchemaTypesAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaTypesAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema type pair.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an ObservableCollection of SchemaFieldTypePair which represent the entire schema.</returns>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterSchemaTypesAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaTypesAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema type pair at a certain transformation.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation.</param>
    /// <returns>Returns an ObservableCollection of SchemaFieldTypePair which represent the entire schema.</returns>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetAdapterSchemaTypesAtTransformationAsync")) 
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaTypesAtTransformationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the adapter schema type pair at a certain transformation.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an ObservableCollection of SchemaFieldTypePair which represent the entire schema.</returns>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAdapterSchemaTypesAtTransformationAsync"))
      {
        var result = await _DecoratedClient
          .GetAdapterSchemaTypesAtTransformationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }      
    }
       
    /// <summary>
    /// Deletes the transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to delete.</param>
    public async Task DeleteTransformationAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("DeleteTransformationAsync"))
      {
        await _DecoratedClient
          .DeleteTransformationAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Deletes the transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to delete.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task DeleteTransformationAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("DeleteTransformationAsync"))
      {
        await _DecoratedClient
          .DeleteTransformationAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Moves the transformation up within the chain of transformations for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to move up.</param>
    public async Task MoveTransformationUpAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("MoveTransformationUpAsync"))
      {
        await _DecoratedClient
          .MoveTransformationUpAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Moves the transformation up within the chain of transformations for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to move up.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task MoveTransformationUpAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("MoveTransformationUpAsync"))
      {
        await _DecoratedClient
          .MoveTransformationUpAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Moves the transformation down within the chain of transformations for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to move down.</param>
    public async Task MoveTransformationDownAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("MoveTransformationDownAsync"))
      {
        await _DecoratedClient
          .MoveTransformationDownAsync(adapterId, transformationId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Moves the transformation down within the chain of transformations for an adapter.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="transformationId">The unique identity of the transformation to move down.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task MoveTransformationDownAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("MoveTransformationDownAsync"))
      {
        await _DecoratedClient
          .MoveTransformationDownAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Gets an observable collection describing the changes in the adapter schema for each and every transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <returns>Returns an observable collection describing the changes in the adapter schema for each and every transformation.</returns>
    public async Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(Guid adapterId)
    {
      using (Profiler.Step("GetTransformationSchemaContributionsAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationSchemaContributionsAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets an observable collection describing the changes in the adapter schema for each and every transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns an observable collection describing the changes in the adapter schema for each and every transformation.</returns>
    public async Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTransformationSchemaContributionsAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationSchemaContributionsAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the identity of the previous transformation.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter on which the transformation exists.</param>
    /// <param name="transformationId">The identity of the transformation of which to get the previous instanciation for.</param>
    /// <returns>Returns the identity of the transformation that executes before the specified transformation.</returns>
    public async Task<Guid> GetPreviousTransformationIdAsync(Guid adapterId, Guid transformationId)
    {
      using (Profiler.Step("GetPreviousTransformationIdAsync"))
      {
        // ConfigureAwait(false) here is the positional form of the named argument used elsewhere,
        // and it behaves the same way.
        var result = await _DecoratedClient.GetPreviousTransformationIdAsync(adapterId, transformationId).ConfigureAwait(false);
        return result;
      }
    }

    /// <summary>
    /// Gets the identity of the previous transformation.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter on which the transformation exists.</param>
    /// <param name="transformationId">The identity of the transformation of which to get the previous instanciation for.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the identity of the transformation that executes before the specified transformation.</returns>
    public async Task<Guid> GetPreviousTransformationIdAsync(Guid adapterId, Guid transformationId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetPreviousTransformationIdAsync"))
      {
        var result = await _DecoratedClient
          .GetPreviousTransformationIdAsync(adapterId, transformationId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the description of the transformation.
    /// </summary>
    /// <param name="transformationPlugInId">The identity of the plug in.</param>
    /// <returns>Returns the description of the transformation.</returns>
    public async Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(IEnumerable<string> transformationPlugInId)
    {
      using (Profiler.Step("GetTransformationDescriptionAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationDescriptionAsync(transformationPlugInId)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the description of the transformation.
    /// </summary>
    /// <param name="transformationPlugInId">The identity of the plug in.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the description of the transformation.</returns>
    public async Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(IEnumerable<string> transformationPlugInId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTransformationDescriptionAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationDescriptionAsync(transformationPlugInId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the descriptions of the transformations.
    /// </summary>
    /// <returns>Returns the descriptions of the transformations.</returns>
    public async Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync()
    {
      using (Profiler.Step("GetTransformationDescriptionsAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationDescriptionsAsync()
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the descriptions of the transformations.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the descriptions of the transformations.</returns>
    public async Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetTransformationDescriptionsAsync"))
      {
        var result = await _DecoratedClient
          .GetTransformationDescriptionsAsync(cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Checks that each relationship of a relational transformation matches fields of one type.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="connectorId">The identity of the connector of the related entities.</param>
    /// <param name="relationships">The adapter fields and the related entities' fields they match.</param>
    /// <returns>Returns the result of the check.</returns>
    public async Task<RelationshipValidationResult> ValidateRelationshipAsync(Guid adapterId, Guid connectorId, System.Collections.Generic.IEnumerable<AttributeRelationshipsInformation> relationships)
    {
      using (Profiler.Step("ValidateRelationshipAsync"))
      {
        var result = await _DecoratedClient
          .ValidateRelationshipAsync(adapterId, connectorId, relationships)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Adds the ldap compliant move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    public async Task AddLdapCompliantMoveTransformationAsync(Guid adapterId)
    {
      using (Profiler.Step("AddLdapCompliantMoveTransformationAsync"))
      {
        await _DecoratedClient.AddLdapCompliantMoveTransformationAsync(adapterId).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Adds the ldap compliant move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task AddLdapCompliantMoveTransformationAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddLdapCompliantMoveTransformationAsync"))
      {
        await _DecoratedClient
          .AddLdapCompliantMoveTransformationAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Adds the unique field name move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    public async Task AddUniqueFieldNameMoveTransformationAsync(Guid adapterId)
    {
      using (Profiler.Step("AddUniqueFieldNameMoveTransformationAsync")) 
      {
        await _DecoratedClient
          .AddUniqueFieldNameMoveTransformationAsync(adapterId)
          .ConfigureAwait(continueOnCapturedContext: false);
      }
    }

    /// <summary>
    /// Adds the unique field name move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task AddUniqueFieldNameMoveTransformationAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddUniqueFieldNameMoveTransformationAsync"))
      { 
        await _DecoratedClient
            .AddUniqueFieldNameMoveTransformationAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Adds the legal field name move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    public async Task AddLegalFieldNameMoveTransformationAsync(Guid adapterId)
    {
      using (Profiler.Step("AddLegalFieldNameMoveTransformationAsync"))
      {
        await _DecoratedClient
            .AddLegalFieldNameMoveTransformationAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Adds the legal field name move transformation.
    /// </summary>
    /// <param name="adapterId">The unique identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task AddLegalFieldNameMoveTransformationAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddLegalFieldNameMoveTransformationAsync"))
      {
        await _DecoratedClient
            .AddLegalFieldNameMoveTransformationAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Gets the collection of non unique field names.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <returns>Returns the collection of non unique field names.</returns>
    public async Task<ObservableCollection<String>> GetNonUniqueFieldNamesAsync(Guid adapterId)
    {
      using (Profiler.Step("GetNonUniqueFieldNamesAsync"))
      {
        var result = await _DecoratedClient
            .GetNonUniqueFieldNamesAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);
          
        return result;
      }
    }

    /// <summary>
    /// Gets the collection of non unique field names.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the collection of non unique field names.</returns>
    public async Task<ObservableCollection<String>> GetNonUniqueFieldNamesAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetNonUniqueFieldNamesAsync"))
      {
        var result = await _DecoratedClient
          .GetNonUniqueFieldNamesAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the collection of illegal field names.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <returns>Returns the collection of illegal field names.</returns>
    public async Task<ObservableCollection<String>> GetIllegalFieldNamesAsync(Guid adapterId)
    {
      using (Profiler.Step("GetIllegalFieldNamesAsync"))
      {
        var result = await _DecoratedClient
            .GetIllegalFieldNamesAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Gets the collection of illegal field names.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the collection of illegal field names.</returns>
    public async Task<ObservableCollection<String>> GetIllegalFieldNamesAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetIllegalFieldNamesAsync"))
      {
        var result = await _DecoratedClient
          .GetIllegalFieldNamesAsync(adapterId, cancellationToken)
          .ConfigureAwait(continueOnCapturedContext: false);

        return result;
      }
    }

    /// <summary>
    /// Creates a duplicate instance of the adapter with a new identity.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter to duplicate.</param>
    /// <param name="name">The name of the new adapter.</param>
    public async Task CopyAdapterAsync(Guid adapterId, IEnumerable<String> name)
    {
      using (Profiler.Step("CopyAdapterAsync"))
      {
        await _DecoratedClient
            .CopyAdapterAsync(adapterId, name)
            .ConfigureAwait(continueOnCapturedContext: false);

      }      
    }

    /// <summary>
    /// Creates a duplicate instance of the adapter with a new identity.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter to duplicate.</param>
    /// <param name="name">The name of the new adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task CopyAdapterAsync(Guid adapterId, IEnumerable<String> name, CancellationToken cancellationToken)
    {
      using (Profiler.Step("CopyAdapterAsync"))
      {
        await _DecoratedClient
            .CopyAdapterAsync(adapterId, name, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);

      }      
    }

    /// <summary>
    /// Creates a duplicate instance of an existing LDAP adapter with a new identity.
    /// </summary>
    /// <param name="adapterId">The identity of the LDAP adapter to duplicate.</param>
    /// <param name="name">The name of the new adapter.</param>     
    /// <param name="containerName">The container for the adapter.</param>
    /// <param name="objectClass">The object class for the adapter.</param>
    public Task CopyLdapAdapterAsync(Guid adapterId, IEnumerable<String> name, IEnumerable<String> containerName, IEnumerable<string> objectClass)
    {
      // This method is not async. The inner task is returned from inside the using block, and the
      // step is disposed as soon as the method returns that task.
      using (Profiler.Step("CopyLdapAdapterAsync"))
      {
        return _DecoratedClient
            .CopyLdapAdapterAsync(adapterId, name, containerName, objectClass);
      }          
    }

    /// <summary>
    /// Creates a duplicate instance of an existing LDAP adapter with a new identity.
    /// </summary>
    /// <param name="adapterId">The identity of the LDAP adapter to duplicate.</param>
    /// <param name="name">The name of the new adapter.</param>     
    /// <param name="containerName">The container for the adapter.</param>
    /// <param name="objectClass">The object class for the adapter.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public Task CopyLdapAdapterAsync(Guid adapterId, IEnumerable<String> name, IEnumerable<String> containerName, IEnumerable<string> objectClass, CancellationToken cancellationToken)
    {
      using (Profiler.Step("CopyLdapAdapterAsync"))
      {
        return _DecoratedClient
          .CopyLdapAdapterAsync(adapterId, name, containerName, objectClass, cancellationToken);
      }      
    }

    /// <summary>
    /// Clears all translation information by removing all translations.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>            
    public async Task ClearAdapterAsync(Guid adapterId)
    {
      // The step spans the whole clear operation because the await completes inside the using
      // block.
      using (Profiler.Step("ClearAdapterAsync"))
      {
        await _DecoratedClient
            .ClearAdapterAsync(adapterId)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }

    /// <summary>
    /// Clears all translation information by removing all translations.
    /// </summary>
    /// <param name="adapterId">The identity of the adapter.</param>   
    /// <param name="cancellationToken">The cancellation token.</param>
    public async Task ClearAdapterAsync(Guid adapterId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearAdapterAsync"))
      {
        await _DecoratedClient
            .ClearAdapterAsync(adapterId, cancellationToken)
            .ConfigureAwait(continueOnCapturedContext: false);
      }      
    }
  }
}
