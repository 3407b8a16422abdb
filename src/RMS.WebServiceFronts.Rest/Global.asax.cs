/*
 * Starts the ServiceStack REST front end for the RMS and UCR services when the ASP.NET application
 * starts. Application_Start builds the nested app host and calls Init, and ServiceStack then calls
 * Configure once. Configure maps each request DTO type to a URL path and sets one global JSON
 * option. Each route depends on a service class being found for its request type in the assembly
 * passed to the host's base constructor. The route table lives in ServiceStack's route list and is
 * filled before any request is served, so it is not changed after start-up.
 */
using System;
using ServiceStack.WebHost.Endpoints;
using SolmeTor.RMS.Models.Protocols;
using ServiceStack.Text;
using SolmeTor.UCR.Models.Protocols;
namespace SolmeTor.RMS.WebServiceFronts
{
    /// <summary>
    /// Code-behind for Global.asax, so ASP.NET creates this application class and raises its
    /// events. Its only job here is to start the ServiceStack host once, before the first request.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Nested app host. Its base class connects ServiceStack to the ASP.NET pipeline, and
        /// Configure supplies the route table. Nesting it here keeps start-up and the route table
        /// in one place.
        /// </summary>
        public class RMSRestWebServiceFrontAppHost : AppHostBase
        {
            /// <summary>
            /// The base constructor gets a display name and the assembly that holds
            /// RMSRestWebServiceFront. ServiceStack searches that assembly for the service classes
            /// that handle the request types routed below. A service class placed in another
            /// assembly would not be found by this search, even if its route is added in Configure.
            /// </summary>
            public RMSRestWebServiceFrontAppHost()
                : base("RMS Services", typeof(RMSRestWebServiceFront).Assembly) { }

            /// <summary>
            /// Init calls this once, before any request is handled. Each Routes.Add&lt;T&gt;(path)
            /// call returns the route collection, so the calls chain. A request whose path matches
            /// is bound to a new T. Paths with no {placeholders} take their values from the query
            /// string or the body. The two GetTrafficCrashRequest routes show the difference:
            /// /GetTrafficCrash/42 sets Id to 42 from the path, and /GetTrafficCrash/?Id=42 sets
            /// the same Id from the query string. A new endpoint needs both a route here and a
            /// service for its request type.
            /// </summary>
            public override void Configure(Funq.Container container)
            {
                //Register available routes
                Routes
                  .Add<GetTrafficCrashRequest>("/GetTrafficCrash/")
                  .Add<GetTrafficCrashRequest>("/GetTrafficCrash/{Id}")
                  .Add<PostTrafficCrashRequest>("/PostTrafficCrash/")
                  .Add<DeleteTrafficCrashRequest>("/DeleteTrafficCrash/")
                  .Add<GetTrafficCrashesRequest>("/GetTrafficCrashes/")
                  .Add<GetTrafficCrashVehicleRequest>("/GetTrafficCrashVehicle/")
                  .Add<PostTrafficCrashVehicleRequest>("/PostTrafficCrashVehicle/")
                  .Add<DeleteTrafficCrashVehicleRequest>("/DeleteTrafficCrashVehicle/")
                  .Add<CreateTrafficCrashVehicleRequest>("/CreateTrafficCrashVehicle/")
                  .Add<GetTrafficCrashPersonRequest>("/GetTrafficCrashPerson/")
                  .Add<PostTrafficCrashPersonRequest>("/PostTrafficCrashPerson/")
                  .Add<DeleteTrafficCrashPersonRequest>("/DeleteTrafficCrashPerson/")
                  .Add<CreateTrafficCrashPersonRequest>("/CreateTrafficCrashPerson/")
                  .Add<GetTrafficCrashAttachmentRequest>("/GetTrafficCrashAttachment/")
                  .Add<PostTrafficCrashAttachmentRequest>("/PostTrafficCrashAttachment/")
                  .Add<DeleteTrafficCrashAttachmentRequest>("/DeleteTrafficCrashAttachment/")
                  .Add<CreateTrafficCrashAttachmentRequest>("/CreateTrafficCrashAttachment/")
                  .Add<GetTrafficCrashBusinessRequest>("/GetTrafficCrashBusiness/")
                  .Add<PostTrafficCrashBusinessRequest>("/PostTrafficCrashBusiness/")
                  .Add<DeleteTrafficCrashBusinessRequest>("/DeleteTrafficCrashBusiness/")
                  .Add<CreateTrafficCrashBusinessRequest>("/CreateTrafficCrashBusiness/")
                  .Add<GetTrafficCrashDiagramRequest>("/GetTrafficCrashDiagram/")
                  .Add<PostTrafficCrashDiagramRequest>("/PostTrafficCrashDiagram/")
                  .Add<DeleteTrafficCrashDiagramRequest>("/DeleteTrafficCrashDiagram/")
                  .Add<GetTrafficCrashNarrativeRequest>("/GetTrafficCrashNarrative/")
                  .Add<PostTrafficCrashNarrativeRequest>("/PostTrafficCrashNarrative/")
                  .Add<DeleteTrafficCrashNarrativeRequest>("/DeleteTrafficCrashNarrative/")
                  .Add<CreateTrafficCrashNarrativeRequest>("/CreateTrafficCrashNarrative/")
                  .Add<GetTrafficCrashNonVehiclePropertyDamageRequest>("/GetTrafficCrashNonVehiclePropertyDamage/")
                  .Add<PostTrafficCrashNonVehiclePropertyDamageRequest>("/PostTrafficCrashNonVehiclePropertyDamage/")
                  .Add<DeleteTrafficCrashNonVehiclePropertyDamageRequest>("/DeleteTrafficCrashNonVehiclePropertyDamage/")
                  .Add<CreateTrafficCrashNonVehiclePropertyDamageRequest>("/CreateTrafficCrashNonVehiclePropertyDamage/")
                  .Add<GetTrafficCrashPersonViolationRequest>("/GetTrafficCrashPersonViolation/")
                  .Add<PostTrafficCrashPersonViolationRequest>("/PostTrafficCrashPersonViolation/")
                  .Add<DeleteTrafficCrashPersonViolationRequest>("/DeleteTrafficCrashPersonViolation/")
                  .Add<CreateTrafficCrashPersonViolationRequest>("/CreateTrafficCrashPersonViolation/")
                  .Add<GetTrafficCrashPictureRequest>("/GetTrafficCrashPicture/")
                  .Add<PostTrafficCrashPictureRequest>("/PostTrafficCrashPicture/")
                  .Add<DeleteTrafficCrashPictureRequest>("/DeleteTrafficCrashPicture/")
                  .Add<CreateTrafficCrashPictureRequest>("/CreateTrafficCrashPicture/")
                  .Add<GetCfgAgencyGroupRequest>("/GetCfgAgencyGroup/")
                  .Add<GetCfgAgencyGroupsConfigRequest>("/GetCfgAgencyGroupsConfig/")
                  .Add<PostCfgAgencyGroupRequest>("/PostCfgAgencyGroup/")
                  .Add<DeleteCfgAgencyGroupRequest>("/DeleteCfgAgencyGroup/")
                  .Add<GetCfgAgencyMasterConfigRequest>("/GetCfgAgencyMasterConfig/")
                  .Add<PostCfgAgencyMasterRequest>("/PostCfgAgencyMaster/")
                  .Add<GetCfgOfficerProfileRequest>("/GetCfgOfficerProfile/")
                  .Add<PostCfgOfficerProfileRequest>("/PostCfgOfficerProfile/")
                  // get officer profile by search
                  .Add<GetCfgOfficerProfilesByLoginNameRequest>("/GetCfgOfficerProfilesByLoginName/")
                  .Add<GetCfgOfficerProfilesByUniqueUserIdRequest>("/GetCfgOfficerProfilesByUniqueUserId/")
                  .Add<GetCfgOfficerProfilesByFirstNameRequest>("/GetCfgOfficerProfilesByFirstName/")
                  .Add<GetCfgOfficerProfilesByMiddleNameRequest>("/GetCfgOfficerProfilesByMiddleName/")
                  .Add<GetCfgOfficerProfilesByLastNameRequest>("/GetCfgOfficerProfilesByLastName/")
                  .Add<GetCfgOfficerProfilesBySSNRequest>("/GetCfgOfficerProfilesBySSN/")
                  .Add<GetCfgOfficerProfilesByOfficerIdNoRequest>("/GetCfgOfficerProfilesByOfficerIdNo/")
                  .Add<GetCfgOfficerProfilesByOfficerCallNoRequest>("/GetCfgOfficerProfilesByOfficerCallNo/")
                  .Add<GetCfgIssuedNumbersRequest>("/GetCfgIssuedNumbers/")
                  .Add<GetCfgIssuedNumbersLogsRequest>("/GetCfgIssuedNumbersLogs/")
                  .Add<PostCfgIssuedNumbersRequest>("/PostCfgIssuedNumbers/")
                  .Add<PostCfgIssuedNumbersNumberStatusRequest>("/PostCfgIssuedNumbersNumberStatus/")
                  .Add<DeleteCfgIssuedNumbersRequest>("/DeleteCfgIssuedNumbers/")
                  .Add<GetEMPMASTUsersRequest>("/GetEMPMASTUsers/")
                  .Add<CreateTrafficCrashRequest>("/CreateTrafficCrash/")
                  .Add<GetReportNumbersCountsRequest>("/GetReportNumbersCounts/")
                  .Add<PostVehicleTowReceiptRequest>("/PostVehicleTowReceipt/")
                  .Add<PostUpdatePasswordRequest>("/PostUpdatePassword")
                  .Add<GetCfgTrafficViolationConfigRequest>("/GetCfgTrafficViolationConfig/")
                  .Add<GetCfgTrafficViolationLevelConfigRequest>("/GetCfgTrafficViolationLevelConfig/")
                  .Add<GetCfgTrafficViolationTypeConfigRequest>("/GetCfgTrafficViolationTypeConfig/")
                  .Add<GetCfgMobileFormsApplicationRequest>("/GetCfgMobileFormsApplication/")
                  .Add<GetCfgStateConfigRequest>("/GetCfgStateConfig/")
                  .Add<GetCfgLookupConfigRequest>("/GetCfgLookupConfig/")
                  .Add<GetCfgLookupChoiceConfigRequest>("/GetCfgLookupChoiceConfig/")
                  .Add<GetCfgLookupChoiceDetailConfigRequest>("/GetCfgLookupChoiceDetailConfig/")
                  .Add<GetCfgPermissionsGroupsConfigRequest>("/GetCfgPermissionsGroupsConfig/")
                  .Add<GetCfgMobileFormsConfigRequest>("/GetCfgMobileFormsConfig/")
                  .Add<CreateCfgOfficerProfileRequest>("/CreateCfgOfficerProfile/")
                  .Add<LinkCfgOfficerProfileToEmpMastRequest>("/LinkCfgOfficerProfileToEmpMast/")
                  .Add<CreateCfgAgencyGroupRequest>("/CreateCfgAgencyGroup/")
                  .Add<GetCfgCountiesConfigRequest>("/GetCfgCountiesConfig/")
                  .Add<GetCfgCountyBookingConfigRequest>("/GetCfgCountyBookingConfig/")
                  .Add<GetCfgCountyCitiesConfigRequest>("/GetCfgCountyCitiesConfig/")
                  .Add<GetCfgCountyCourtsConfigRequest>("/GetCfgCountyCourtsConfig/")
                  .Add<SolmeTor.Login.LoginRequest>("/Login/")
                  .Add<GetMobileFormsReportPDFRequest>("/GetMobileFormsReportPDF/")
                  .Add<GetCfgStatusNamesConfigRequest>("/GetCfgStatusNamesConfig/")
                  .Add<GetCanCreateSupplementRequest>("/GetCanCreateSupplement/")
                  .Add<GetCfgValidationRuleConfigRequest>("/GetCfgValidationRuleConfig/")
                  .Add<GetCfgValidationRulesDepDataConfigRequest>("/GetCfgValidationRulesDepDataConfig/")
                  .Add<CreateTrafficCrashSupplementRequest>("/CreateTrafficCrashSupplement/");

                // Starts a new chain on the same route collection. Splitting the chains only
                // groups the routes by area; a route added in any chain is served the same way.
                Routes
                  .Add<PostArrestReportRequest>("/PostArrestReport/");

                // MVI master index routes. The request types are fully qualified because their
                // namespace, SolmeTor.RMS.Models.MasterIndexes.Protocols, is not imported by a
                // using directive in this file.
                Routes
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMVIRecordsRequest>("/GetMVIRecords/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMVIRecordRequest>("/GetMVIRecord/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.PostMVIRecordRequest>("/PostMVIRecord/");

                // MHI master index routes, from the same non-imported namespace as the MVI group,
                // so these types are fully qualified too.
                Routes

                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMHIRecordsRequest>("/GetMHIRecords/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMHIRecordRequest>("/GetMHIRecord/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.PostMHIRecordRequest>("/PostMHIRecord/");

                // MBI lookups by decal, number, name, id, or business address and phone. Each
                // lookup has its own request type and its own path, so each is matched on path
                // alone rather than on which fields the request sets.
                Routes

                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMBIRecordByDecalRequest>("/GetMBIRecordByDecal/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMBIRecordByNumberRequest>("/GetMBIRecordByNumber/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMBIRecordsByNameRequest>("/GetMBIRecordsByName/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMBIRecordByIdRequest>("/GetMBIRecordById/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMBIRecordsByBusinessAddressPhoneRequest>("/GetMBIRecordsByBusinessAddressPhone/");

                // MNI routes: a query by parameters, a lookup by number, and two configuration
                // reads. Like the other master index groups, these types come from the
                // non-imported MasterIndexes.Protocols namespace.
                Routes

                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMNIRecordsByQueryParamsRequest>("/GetMNIRecordsByQueryParams/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMNIRecordByNumberRequest>("/GetMNIRecordByNumber/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMNICfgLinkViewProductRequest>("/GetMNICfgLinkViewProduct/")
                  .Add<SolmeTor.RMS.Models.MasterIndexes.Protocols.GetMNIIdTypeConfigRequest>("/GetMNIIdTypeConfig/");

                // PDF report route. It is separate from the GetMobileFormsReportPDF route above,
                // which has its own request type.
                Routes
                  .Add<GetPDFReportRequest>("/GetPDFReport/");

                // Text report and configuration lookups. GetCFGCfgStateConfig and
                // GetCfgStateConfig are different request types from different namespaces, each on
                // its own path. Because they are separate routes, renaming either path changes
                // only that one endpoint.
                Routes
                  .Add<GetTextReportRequest>("/GetTextReport/")
                  .Add<GetCfgLinkViewConfigRequest>("/GetCfgLinkViewConfig/")
                  .Add<GetCfgLinkViewDetailConfigRequest>("/GetCfgLinkViewDetailConfig/")
                  .Add<GetCfgLinkViewCommandConfigRequest>("/GetCfgLinkViewCommandConfig/")
                  .Add<GetCfgBusinessTypeConfigRequest>("/GetCfgBusinessTypeConfig/")
                  .Add<GetCfgRaceConfigRequest>("/GetCfgRaceConfig/")
                  .Add<GetCfgGenderConfigRequest>("/GetCfgGenderConfig/")
                  .Add<SolmeTor.RMS.Models.CFG.Protocols.GetCFGCfgStateConfigRequest>("/GetCFGCfgStateConfig/")
                  .Add<SolmeTor.RMS.Models.CFG.Protocols.GetCfgStateCountyConfigRequest>("/GetCfgStateCountyConfig/")
                  .Add<SolmeTor.RMS.Models.CFG.Protocols.GetCfgChoiceConfigRequest>("/GetCfgChoiceConfig/")
                  .Add<SolmeTor.RMS.Models.CFG.Protocols.GetCfgIntelConfigRequest>("/GetCfgIntelConfig/");

                // Stolen vehicle lookup route, which has one path and no placeholders.
                Routes
                  .Add<GetStolenVehiclesRequest>("/GetStolenVehicles/");

                // ucr routes 

                // Allow nested and public field details to be automatically described.           
                JsConfig.IncludePublicFields = true;
                // UCR submission routes, whose request types come from the imported
                // SolmeTor.UCR.Models.Protocols namespace. JsConfig.IncludePublicFields, set just
                // above, is a global static ServiceStack.Text setting. It is not limited to these
                // UCR routes: once set, public fields are serialized for every request and
                // response type in the process. It is set during Configure, so it takes effect
                // before the first request is served.
                Routes
                .Add<GetSubmissionDetailRequest>("/GetSubmissionDetail/")
                .Add<GetSubmissionHeadersRequest>("/GetSubmissionHeaders/")
                .Add<GetEditRuleFailuresRequest>("/GetEditRuleFailures/")
                .Add<CreateSubmissionRequest>("/CreateSubmission/")
                .Add<DeleteSubmissionRequest>("/DeleteSubmission/")
                .Add<CompleteSubmissionRequest>("/CompleteSubmission/")
                .Add<GetSubmissionDownloadsRequest>("/GetSubmissionDownloads/")
                .Add<GetSubmissionViewListRequest>("/GetSubmissionViewList/")
                .Add<GetSubmissionStateConfigRequest>("/GetSubmissionStateConfig/")
                .Add<GetUserPermissionsRequest>("/GetUserPermissions/")
                .Add<GetSubmissionDocumentRequest>("/GetSubmissionDocument/");

            }
        }

        /// <summary>
        /// ASP.NET raises this once when the application domain starts, so the host is built once
        /// per start and not per request.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            // The new host is not kept in a field here. Init passes it to ServiceStack, which
            // keeps it and runs Configure, so every route exists before the first request arrives.
            new RMSRestWebServiceFrontAppHost().Init();
        }
    }
}
