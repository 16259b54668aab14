using System;
using System.Threading.Tasks;
using System.Net.Http;

namespace Elmerio.Connect.Web.Client {
    using Elmerio.Product.IdentityBroker;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using ZenmeDor.Api;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IAdapterClient
    {
        /// <summary>Adds a business day offset transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the business day offset transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a business day offset transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the business day offset transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, BusinessDayOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a constant transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the constant transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddConstantTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, ConstantTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a constant transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the constant transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddConstantTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, ConstantTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a copy transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the copy transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddCopyTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, CopyTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a copy transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the copy transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddCopyTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, CopyTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a distinguished name converter transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the distinguished name converter transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a distinguished name converter transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the distinguished name converter transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, DistinguishedNameConverterTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a foreign multivalue group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the multivalue group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a foreign multivalue group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the multivalue group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, GroupTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, GroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds an is operative transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the is operative transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddIsOperativeTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation);
        
        /// <summary>Adds an is operative transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the is operative transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddIsOperativeTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, IsOperativeTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a join transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the join transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddJoinTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, JoinTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a join transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the join transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddJoinTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, JoinTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a merge collections transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the merge collections transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a merge collections transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the merge collections transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MergeCollectionsTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a multivalue group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the multivalue group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a multivalue group transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the multivalue group transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a power shell transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the power shell transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddPowerShellTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a power shell transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the power shell transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddPowerShellTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, PowerShellTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a rename transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the rename transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddRenameTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, RenameTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a rename transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the rename transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddRenameTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, RenameTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a time offset transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the time offset transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a time offset transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the time offset transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Adds a time offset flag transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the time offset flag transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation);
        
        /// <summary>Adds a time offset flag transformation to an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="previousTransformation">The identity of the preceding transformation. Specify a 'Nil' Guid (['00000000-0000-0000-0000-000000000000']) 
        ///to insert the transformation into the first position. Specify any other Guid to insert the 
        ///transformation immediately after the specified transformation.</param>
        /// <param name="transformationInformation">The definition of the time offset flag transformation to add.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> AddTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid previousTransformation, TimeOffsetFlagTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a business day offset transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the business day offset transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a business day offset transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the business day offset transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateBusinessDayOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, BusinessDayOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a constant transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the constant transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateConstantTransformationAsync(System.Guid adapterId, System.Guid transformationId, ConstantTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a constant transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the constant transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateConstantTransformationAsync(System.Guid adapterId, System.Guid transformationId, ConstantTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a copy transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the copy transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateCopyTransformationAsync(System.Guid adapterId, System.Guid transformationId, CopyTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a copy transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the copy transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateCopyTransformationAsync(System.Guid adapterId, System.Guid transformationId, CopyTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a distinguished name converter transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the distinguished name converter transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a distinguished name converter transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the distinguished name converter transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateDistinguishedNameConverterTransformationAsync(System.Guid adapterId, System.Guid transformationId, DistinguishedNameConverterTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a foreign multivalue group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the foreign multivalue group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a foreign multivalue group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the foreign multivalue group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateForeignMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, GroupTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, GroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates an is operative transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the is operative transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateIsOperativeTransformationAsync(System.Guid adapterId, System.Guid transformationId, IsOperativeTransformationApiInformation transformationInformation);
        
        /// <summary>Updates an is operative transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the is operative transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateIsOperativeTransformationAsync(System.Guid adapterId, System.Guid transformationId, IsOperativeTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a join transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the join transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateJoinTransformationAsync(System.Guid adapterId, System.Guid transformationId, JoinTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a join transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the join transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateJoinTransformationAsync(System.Guid adapterId, System.Guid transformationId, JoinTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a merge collections transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the merge collections transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a merge collections transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the merge collections transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMergeCollectionsTransformationAsync(System.Guid adapterId, System.Guid transformationId, MergeCollectionsTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates a multivalue group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the multivalue group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a multivalue group transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the multivalue group transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMultivalueGroupTransformationAsync(System.Guid adapterId, System.Guid transformationId, MultivalueGroupTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a power shell transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the power shell transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdatePowerShellTransformationAsync(System.Guid adapterId, System.Guid transformationId, PowerShellTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a power shell transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the power shell transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdatePowerShellTransformationAsync(System.Guid adapterId, System.Guid transformationId, PowerShellTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a rename transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the rename transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateRenameTransformationAsync(System.Guid adapterId, System.Guid transformationId, RenameTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a rename transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the rename transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateRenameTransformationAsync(System.Guid adapterId, System.Guid transformationId, RenameTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a time offset transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the time offset transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a time offset transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the time offset transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateTimeOffsetTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Updates a time offset flag transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the time offset flag transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation);
        
        /// <summary>Updates a time offset flag transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="transformationInformation">The new definition of the time offset flag transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateTimeOffsetFlagTransformationAsync(System.Guid adapterId, System.Guid transformationId, TimeOffsetFlagTransformationApiInformation transformationInformation, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BusinessDayOffsetTransformationApiInformation> GetBusinessDayOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ConstantTransformationApiInformation> GetConstantTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<CopyTransformationApiInformation> GetCopyTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DistinguishedNameConverterTransformationApiInformation> GetDistinguishedNameConverterTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetForeignMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<GroupTransformationApiInformation> GetGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<IsOperativeTransformationApiInformation> GetIsOperativeTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<JoinTransformationApiInformation> GetJoinTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MergeCollectionsTransformationApiInformation> GetMergeCollectionsTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<MultivalueGroupTransformationApiInformation> GetMultivalueGroupTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<PowerShellTransformationApiInformation> GetPowerShellTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RenameTransformationApiInformation> GetRenameTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<TimeOffsetTransformationApiInformation> GetTimeOffsetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<TimeOffsetFlagTransformationApiInformation> GetTimeOffsetFlagTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Gets configuration of the built-in ldap adapter engine.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync();
        
        /// <summary>Gets configuration of the built-in ldap adapter engine.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterEngineLdapSettings> GetAdapterEngineLdapSettingsAsync(System.Threading.CancellationToken cancellationToken);
        
        /// <param name="settings">The settings.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings);
        
        /// <param name="settings">The settings.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterEngineLdapSettingsAsync(AdapterEngineLdapSettings settings, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<System.Guid>> GetAllAdapterIdsAsync();
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<System.Guid>> GetAllAdapterIdsAsync(System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync();
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> AvailableAdapterPreparationComponentsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Removes an adapter.</summary>
        /// <param name="id">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task RemoveAdapterAsync(System.Guid id);
        
        /// <summary>Removes an adapter.</summary>
        /// <param name="id">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task RemoveAdapterAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Gets an adapter configuration.</summary>
        /// <param name="id">The unique identity of the adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(System.Guid id);
        
        /// <summary>Gets an adapter configuration.</summary>
        /// <param name="id">The unique identity of the adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterRemotingConfigurationInformation> GetAdapterAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all adapter configurations.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync();
        
        /// <summary>Gets all adapter configurations.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersAsync(System.Threading.CancellationToken cancellationToken);
        
        /// <param name="adapterConfiguration">The adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration);
        
        /// <param name="adapterConfiguration">The adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, System.Threading.CancellationToken cancellationToken);
        
        /// <param name="adapterConfiguration">The adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration);
        
        /// <param name="adapterConfiguration">The adapter configuration.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateAdapterAsync(AdapterRemotingConfiguration adapterConfiguration, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets adapter DN Template.</summary>
        /// <param name="adapterId">The Id of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(System.Guid adapterId);
        
        /// <summary>Gets adapter DN Template.</summary>
        /// <param name="adapterId">The Id of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterDNTemplateAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets adapter DN Template.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="distinguishedNameTemplate">The new template list.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterDNTemplateAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> distinguishedNameTemplate);
        
        /// <summary>Sets adapter DN Template.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="distinguishedNameTemplate">The new template list.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterDNTemplateAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> distinguishedNameTemplate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets whether an adapter is enabled.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="enabled">The new value for the setting.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ToggleAdapterEnabledAsync(System.Guid adapterId, bool enabled);
        
        /// <summary>Sets whether an adapter is enabled.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="enabled">The new value for the setting.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ToggleAdapterEnabledAsync(System.Guid adapterId, bool enabled, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the image associated with an adapter by its unique identity.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> GetAdapterImageAsync(System.Guid adapterId);
        
        /// <summary>Gets the image associated with an adapter by its unique identity.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> GetAdapterImageAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets an adapter comment.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterCommentAsync(System.Guid adapterId);
        
        /// <summary>Gets an adapter comment.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetAdapterCommentAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets whether an adapter is enabled.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> GetAdapterEnabledAsync(System.Guid adapterId);
        
        /// <summary>Gets whether an adapter is enabled.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> GetAdapterEnabledAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets whether an adapter is inhibited.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> GetAdapterInhibitedAsync(System.Guid adapterId);

        /// <summary>Gets whether an adapter is inhibited.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> GetAdapterInhibitedAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets an adapter comment.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="comment">The comment.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterCommentAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> comment);
        
        /// <summary>Sets an adapter comment.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="comment">The comment.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetAdapterCommentAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken);

        /// <summary>Adds an adapter to a group.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddAdapterToGroupAsync(System.Guid adapterId, System.Guid groupId);
        
        /// <summary>Adds an adapter to a group.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddAdapterToGroupAsync(System.Guid adapterId, System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a transformation configuration.</summary>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BasicTransformationInformation> GetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Gets a transformation configuration.</summary>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BasicTransformationInformation> GetTransformationConfigurationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets transformation configurations for an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(System.Guid adapterId);
        
        /// <summary>Gets transformation configurations for an adapter.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<BasicTransformationInformation>> GetTransformationConfigurationsAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Removes an adapter from a group.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task RemoveAdapterFromGroupAsync(System.Guid adapterId, System.Guid groupId);
        
        /// <summary>Removes an adapter from a group.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task RemoveAdapterFromGroupAsync(System.Guid adapterId, System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all adapters in a group.</summary>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(System.Guid groupId);
        
        /// <summary>Gets all adapters in a group.</summary>
        /// <param name="groupId">The unique identity of the group.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterRemotingConfigurationInformation>> GetAllAdaptersInGroupAsync(System.Guid groupId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the adapter schema at a point after transformation has taken place.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation up to which to get the schema.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Gets the adapter schema at a point after transformation has taken place.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation up to which to get the schema.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaAfterTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the schema configuration for updates to the adapter's contract store.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(System.Guid adapterId);
        
        /// <summary>Gets the schema configuration for updates to the adapter's contract store.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RemotingEntitySchemaConfiguration> GetAdapterSchemaConfigurationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the adapter schema field types.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(System.Guid adapterId);
        
        /// <summary>Gets the adapter schema field types.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the field types after transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Gets the field types after transformation.</summary>
        /// <param name="adapterId">The unique identity of the adapter.</param>
        /// <param name="transformationId">The unique identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<SchemaFieldTypePair>> GetAdapterSchemaTypesAtTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Deletes a transformation from an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteTransformationAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Deletes a transformation from an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteTransformationAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Moves a transformation up: Swaps it with the previous transformation. If the 
        ///first transformation is moved, nothing happens.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation to move.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task MoveTransformationUpAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Moves a transformation up: Swaps it with the previous transformation. If the 
        ///first transformation is moved, nothing happens.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation to move.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task MoveTransformationUpAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Moves a transformation down: Swaps it with the next transformation. If the 
        ///last transformation is moved, nothing happens.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation to move.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task MoveTransformationDownAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Moves a transformation down: Swaps it with the next transformation. If the 
        ///last transformation is moved, nothing happens.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation to move.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task MoveTransformationDownAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Gets multiple (transformations) schema contributions for an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(System.Guid adapterId);
        
        /// <summary>Gets multiple (transformations) schema contributions for an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationSchemaContribution>> GetTransformationSchemaContributionsAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets transformation id immediately preceding the specified transformation for an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> GetPreviousTransformationIdAsync(System.Guid adapterId, System.Guid transformationId);
        
        /// <summary>Gets transformation id immediately preceding the specified transformation for an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="transformationId">The identity of the transformation.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> GetPreviousTransformationIdAsync(System.Guid adapterId, System.Guid transformationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the transformation description.</summary>
        /// <param name="transformationPlugInId">The unique identity of the transformation plugin as defined in the [transformationPlugInId]Api.Shared.Model.TransformationConfiguration class.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(System.Collections.Generic.IEnumerable<string> transformationPlugInId);
        
        /// <summary>Gets the transformation description.</summary>
        /// <param name="transformationPlugInId">The unique identity of the transformation plugin as defined in the [transformationPlugInId]Api.Shared.Model.TransformationConfiguration class.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AdapterEntityTransformationGeneratorDescription> GetTransformationDescriptionAsync(System.Collections.Generic.IEnumerable<string> transformationPlugInId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all available transformation descriptions.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync();
        
        /// <summary>Gets all available transformation descriptions.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<AdapterEntityTransformationGeneratorDescription>> GetTransformationDescriptionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Checks that each relationship of a relational transformation matches fields of one type.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="connectorId">The identity of the connector of the related entities.</param>
        /// <param name="relationships">The adapter fields and the related entities' fields they match.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RelationshipValidationResult> ValidateRelationshipAsync(System.Guid adapterId, System.Guid connectorId, System.Collections.Generic.IEnumerable<AttributeRelationshipsInformation> relationships);

        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are legal according to the [LDAP specification](https://tools.ietf.org/html/rfc5802#section-4
        ///         cal).</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLdapCompliantMoveTransformationAsync(System.Guid adapterId);
        
        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are legal according to the [LDAP specification](https://tools.ietf.org/html/rfc5802#section-4
        ///         cal).</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLdapCompliantMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are unique.</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddUniqueFieldNameMoveTransformationAsync(System.Guid adapterId);
        
        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are unique.</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddUniqueFieldNameMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are legal.</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLegalFieldNameMoveTransformationAsync(System.Guid adapterId);
        
        /// <summary>Convenience method that automatically adds move operations to an existing configuration to ensure
        ///that all transformed field names are legal.</summary>
        /// <param name="adapterId">The identity of the adapter to which to add the transformations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddLegalFieldNameMoveTransformationAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a list of non-unique field names.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetNonUniqueFieldNamesAsync(System.Guid adapterId);
        
        /// <summary>Gets a list of non-unique field names.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetNonUniqueFieldNamesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a list of illegal field names.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetIllegalFieldNamesAsync(System.Guid adapterId);
        
        /// <summary>Gets a list of illegal field names.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ObservableCollection<string>> GetIllegalFieldNamesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Copies an adapter as a new adapter with a new name.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="name">The name of the new adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name);
        
        /// <summary>Copies an adapter as a new adapter with a new name.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="name">The name of the new adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Threading.CancellationToken cancellationToken);

        /// <summary>Copy an LDAP adapter as a new adapter with a new name, object class and container name.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="name">The name of the new adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyLdapAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Collections.Generic.IEnumerable<string> containerName, System.Collections.Generic.IEnumerable<string> objectClass);
        
        /// <summary>Copy an LDAP adapter as a new adapter with a new name, object class and container name.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <param name="name">The name of the new adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task CopyLdapAdapterAsync(System.Guid adapterId, System.Collections.Generic.IEnumerable<string> name, System.Collections.Generic.IEnumerable<string> containerName, System.Collections.Generic.IEnumerable<string> objectClass, System.Threading.CancellationToken cancellationToken);

        /// <summary>Clears an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearAdapterAsync(System.Guid adapterId);
        
        /// <summary>Clears an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Returns true if there are changes available for an adapter that are not yet provisioned.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ChangesAvailableForAdapterAsync(System.Guid adapterId);
        
        /// <summary>Returns true if there are changes available for an adapter that are not yet provisioned.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ChangesAvailableForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Clears changes associated with an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearChangesAsync(System.Guid adapterId);
        
        /// <summary>Clears changes associated with an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearChangesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Clears context associated with an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearContextAsync(System.Guid adapterId);
        
        /// <summary>Clears context associated with an adapter.</summary>
        /// <param name="adapterId">The identity of the adapter.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ClearContextAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Simulates changes for the adapter.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SimulateChangesAsync(System.Guid adapterId);
        
        /// <summary>Simulates changes for the adapter.</summary>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SimulateChangesAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Checks whether a container name is globally unique in the Connect instance.</summary>
        /// <param name="adapterId">The Id of the adapter to exclude from the check.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> IsContainerNameUniqueAsync(System.Collections.Generic.IEnumerable<string> containerName, System.Guid adapterId);
        
        /// <summary>Checks whether a container name is globally unique in the Connect instance.</summary>
        /// <param name="adapterId">The Id of the adapter to exclude from the check.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> IsContainerNameUniqueAsync(System.Collections.Generic.IEnumerable<string> containerName, System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Checks whether an object class is globally unique in the Connect instance.</summary>
        /// <param name="adapterId">The Id of the adapter to exclude from the check.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> IsObjectClassUniqueAsync(System.Collections.Generic.IEnumerable<string> objectClass, System.Guid adapterId);
        
        /// <summary>Checks whether an object class is globally unique in the Connect instance.</summary>
        /// <param name="adapterId">The Id of the adapter to exclude from the check.</param>
        /// <returns>Success.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> IsObjectClassUniqueAsync(System.Collections.Generic.IEnumerable<string> objectClass, System.Guid adapterId, System.Threading.CancellationToken cancellationToken);
    }
}
