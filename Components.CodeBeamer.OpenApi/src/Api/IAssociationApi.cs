using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IAssociationApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Creates an association between the source item and target item given in the request body. The response body contains the local ID of the created association. Possible response codes are: 201 - Created 400 - Validation problem(s) encountered while validating arguments - source item is not associateable; reasons are in body 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called createItemAssociation ( POST /associations &amp;rarr; POST​/items​/{itemId}​/associations ). The endpoint named deleteItemAssociation was also renamed to deleteAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} )
        /// </summary>
        /// <param name="association"> (optional)</param>
        /// <returns>Association</returns>
        Association CreateAssociation(Association association = null);

        /// <summary>
        /// Creates an association between the source item and target item given in the request body. The response body contains the local ID of the created association. Possible response codes are: 201 - Created 400 - Validation problem(s) encountered while validating arguments - source item is not associateable; reasons are in body 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called createItemAssociation ( POST /associations &amp;rarr; POST​/items​/{itemId}​/associations ). The endpoint named deleteItemAssociation was also renamed to deleteAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} )
        /// </summary>
        /// <param name="association"> (optional)</param>
        /// <returns>ApiResponse of Association</returns>
        ApiResponse<Association> CreateAssociationWithHttpInfo(Association association = null);
        /// <summary>
        /// Deletes an association between the source and target item. Possible response codes are: 204 - No Content 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called deleteItemAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} ).
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns></returns>
        void DeleteAssociation (int associationId);

        /// <summary>
        /// Deletes an association between the source and target item. Possible response codes are: 204 - No Content 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called deleteItemAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} ).
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeleteAssociationWithHttpInfo (int associationId);
        /// <summary>
        /// Returns the association represented by the given ID. Possible errors are: 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>Association</returns>
        Association GetAssociation (int associationId);

        /// <summary>
        /// Returns the association represented by the given ID. Possible errors are: 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>ApiResponse of Association</returns>
        ApiResponse<Association> GetAssociationWithHttpInfo (int associationId);
        /// <summary>
        /// Gets the change history of the association with a given ID
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ArtifactRevisionSearchResult</returns>
        ArtifactRevisionSearchResult GetAssociationHistory (int associationId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Gets the change history of the association with a given ID
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ApiResponse of ArtifactRevisionSearchResult</returns>
        ApiResponse<ArtifactRevisionSearchResult> GetAssociationHistoryWithHttpInfo (int associationId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Gets the the type of an association by its ID. Possible errors are: 404 - Association type not found.
        /// </summary>
        /// <param name="associationTypeId">Association type ID</param>
        /// <returns>AssociationType</returns>
        AssociationType GetAssociationType (int associationTypeId);

        /// <summary>
        /// Gets the the type of an association by its ID. Possible errors are: 404 - Association type not found.
        /// </summary>
        /// <param name="associationTypeId">Association type ID</param>
        /// <returns>ApiResponse of AssociationType</returns>
        ApiResponse<AssociationType> GetAssociationTypeWithHttpInfo (int associationTypeId);
        /// <summary>
        /// Gets a list of all possible association type for the current configuration. If an association does not match any of the pairs in this list, it is considered a custom association type. Each association type in this list will have an ID &lt; 1000 and a proper name.
        /// </summary>
        /// <returns>List&lt;AssociationType&gt;</returns>
        List<AssociationType> GetAvailableAssociationTypes ();

        /// <summary>
        /// Gets a list of all possible association type for the current configuration. If an association does not match any of the pairs in this list, it is considered a custom association type. Each association type in this list will have an ID &lt; 1000 and a proper name.
        /// </summary>
        /// <returns>ApiResponse of List&lt;AssociationType&gt;</returns>
        ApiResponse<List<AssociationType>> GetAvailableAssociationTypesWithHttpInfo ();
        /// <summary>
        /// Updates an existing association between the source and target item by changing its type and/or only the target item. If the target item is changed then ignores the &#x60;sourceItem&#x60; field of the body. Possible errors are: 400 - Validation problem(s) encountered while validating arguments; reasons are in body 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="association"> (optional)</param>
        /// <returns>Association</returns>
        Association UpdateAssociation (int associationId, Association association = null);

        /// <summary>
        /// Updates an existing association between the source and target item by changing its type and/or only the target item. If the target item is changed then ignores the &#x60;sourceItem&#x60; field of the body. Possible errors are: 400 - Validation problem(s) encountered while validating arguments; reasons are in body 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="association"> (optional)</param>
        /// <returns>ApiResponse of Association</returns>
        ApiResponse<Association> UpdateAssociationWithHttpInfo (int associationId, Association association = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Creates an association between the source item and target item given in the request body. The response body contains the local ID of the created association. Possible response codes are: 201 - Created 400 - Validation problem(s) encountered while validating arguments - source item is not associateable; reasons are in body 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called createItemAssociation ( POST /associations &amp;rarr; POST​/items​/{itemId}​/associations ). The endpoint named deleteItemAssociation was also renamed to deleteAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} )
        /// </summary>
        /// <param name="association"> (optional)</param>
        /// <returns>Task of Association</returns>
        System.Threading.Tasks.Task<Association> CreateAssociationAsync(Association association = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Creates an association between the source item and target item given in the request body. The response body contains the local ID of the created association. Possible response codes are: 201 - Created 400 - Validation problem(s) encountered while validating arguments - source item is not associateable; reasons are in body 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called createItemAssociation ( POST /associations &amp;rarr; POST​/items​/{itemId}​/associations ). The endpoint named deleteItemAssociation was also renamed to deleteAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} )
        /// </summary>
        /// <param name="association"> (optional)</param>
        /// <returns>Task of ApiResponse (Association)</returns>
        System.Threading.Tasks.Task<ApiResponse<Association>> CreateAssociationWithHttpInfoAsync(Association association = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Deletes an association between the source and target item. Possible response codes are: 204 - No Content 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called deleteItemAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} ).
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteAssociationAsync (int associationId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Deletes an association between the source and target item. Possible response codes are: 204 - No Content 404 - Referenced item not found NOTE: In versions below 7.4 this endpoint was called deleteItemAssociation ( DELETE​/items​/{itemId}​/associations​/{associationId} &amp;rarr; DELETE​/associations​/{associationId} ).
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeleteAssociationWithHttpInfoAsync (int associationId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Returns the association represented by the given ID. Possible errors are: 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>Task of Association</returns>
        System.Threading.Tasks.Task<Association> GetAssociationAsync (int associationId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Returns the association represented by the given ID. Possible errors are: 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <returns>Task of ApiResponse (Association)</returns>
        System.Threading.Tasks.Task<ApiResponse<Association>> GetAssociationWithHttpInfoAsync (int associationId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets the change history of the association with a given ID
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ArtifactRevisionSearchResult</returns>
        System.Threading.Tasks.Task<ArtifactRevisionSearchResult> GetAssociationHistoryAsync (int associationId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets the change history of the association with a given ID
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ApiResponse (ArtifactRevisionSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ArtifactRevisionSearchResult>> GetAssociationHistoryWithHttpInfoAsync (int associationId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets the the type of an association by its ID. Possible errors are: 404 - Association type not found.
        /// </summary>
        /// <param name="associationTypeId">Association type ID</param>
        /// <returns>Task of AssociationType</returns>
        System.Threading.Tasks.Task<AssociationType> GetAssociationTypeAsync (int associationTypeId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets the the type of an association by its ID. Possible errors are: 404 - Association type not found.
        /// </summary>
        /// <param name="associationTypeId">Association type ID</param>
        /// <returns>Task of ApiResponse (AssociationType)</returns>
        System.Threading.Tasks.Task<ApiResponse<AssociationType>> GetAssociationTypeWithHttpInfoAsync (int associationTypeId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a list of all possible association type for the current configuration. If an association does not match any of the pairs in this list, it is considered a custom association type. Each association type in this list will have an ID &lt; 1000 and a proper name.
        /// </summary>
        /// <returns>Task of List&lt;AssociationType&gt;</returns>
        System.Threading.Tasks.Task<List<AssociationType>> GetAvailableAssociationTypesAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a list of all possible association type for the current configuration. If an association does not match any of the pairs in this list, it is considered a custom association type. Each association type in this list will have an ID &lt; 1000 and a proper name.
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;AssociationType&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<AssociationType>>> GetAvailableAssociationTypesWithHttpInfoAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Updates an existing association between the source and target item by changing its type and/or only the target item. If the target item is changed then ignores the &#x60;sourceItem&#x60; field of the body. Possible errors are: 400 - Validation problem(s) encountered while validating arguments; reasons are in body 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="association"> (optional)</param>
        /// <returns>Task of Association</returns>
        System.Threading.Tasks.Task<Association> UpdateAssociationAsync (int associationId, Association association = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Updates an existing association between the source and target item by changing its type and/or only the target item. If the target item is changed then ignores the &#x60;sourceItem&#x60; field of the body. Possible errors are: 400 - Validation problem(s) encountered while validating arguments; reasons are in body 404 - Association not found
        /// </summary>
        /// <param name="associationId">Association ID</param>
        /// <param name="association"> (optional)</param>
        /// <returns>Task of ApiResponse (Association)</returns>
        System.Threading.Tasks.Task<ApiResponse<Association>> UpdateAssociationWithHttpInfoAsync (int associationId, Association association = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
