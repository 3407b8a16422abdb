/*
 * Defines the request objects the web service operations take. A few base shapes carry the shared
 * fields: IdRequest an Id, PostRequest<T> a whole record, ByTrafficCrashRequest a parent crash id
 * and CfgLookupRequest a ParentCode. Most requests are empty subclasses of these, which gives each
 * operation its own parameter type. Query requests instead declare properties named after a
 * record's properties, so the request object itself can serve as a filter for
 * ORMLiteDataSource.Select. This using makes the base classes visible inside the CFG and
 * MasterIndexes namespaces below; those namespaces, like this one, sit under SolmeTor.RMS.Models,
 * so the record classes resolve without one.
 */
using SolmeTor.RMS.Models.Protocols;
using System;
using System.Collections.Generic;

namespace SolmeTor.RMS.Models.Protocols
{
    /// <summary>
    /// An Id of 0 given to ORMLiteDataSource.SelectById returns null without running a query.
    /// </summary>
    public class IdRequest
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// Carries the record whole. Its Id drives ORMLiteDataSource.Save: 0 inserts a row and receives
    /// the new Id, while any other value updates that row or reports false.
    /// </summary>
    public class PostRequest<T>
    {
        public T Record { get; set; }
    }

    /// <summary>
    /// The Create operations copy this id into the new part's TrafficCrashId. The supplement and
    /// PDF requests reuse it and carry nothing else.
    /// </summary>
    public class ByTrafficCrashRequest
    {
        public int TrafficCrashId { get; set; }
    }

    /// <summary>
    /// The one field a caller sets, named like CfgLookup.ParentCode; the config name itself comes
    /// from the string literal in each operation.
    /// </summary>
    public class CfgLookupRequest
    {
        public string ParentCode { get; set; }
    }

    /// <summary>
    /// Shared by the PDF and text report requests: a report name plus string-keyed string
    /// parameters.
    /// </summary>
    public class ReportRequest
    {
        public string ReportName { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }

    /// <summary>
    /// The Get, Post and Delete requests for a record only reuse the three bases; their empty
    /// bodies exist to give each operation a distinct type.
    /// </summary>
    public class GetTrafficCrashRequest : IdRequest { }
    public class PostTrafficCrashRequest : PostRequest<TrafficCrash> { }
    public class DeleteTrafficCrashRequest : IdRequest { }

    /// <summary>
    /// The names match TrafficCrash's properties. As a Select query, AgencyId 5, ReportNumber ""
    /// and Status "Open" drop the empty ReportNumber and filter on AgencyId = 5 AND Status =
    /// 'Open'. AgencyId 0 means any agency.
    /// </summary>
    public class GetTrafficCrashesRequest
    {
        public int AgencyId { get; set; }
        public string ReportNumber { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Only these two values are copied into the new TrafficCrash; Status is fixed by the
    /// operation, not taken from the request.
    /// </summary>
    public class CreateTrafficCrashRequest
    {
        public int AgencyId { get; set; }
        public string ReportNumber { get; set; }
    }

    /// <summary>
    /// Each crash part repeats the same four shapes: Get and Delete by Id, Post with a whole
    /// record, and Create with only the parent TrafficCrashId.
    /// </summary>
    public class GetTrafficCrashVehicleRequest : IdRequest { }
    public class PostTrafficCrashVehicleRequest : PostRequest<TrafficCrashVehicle> { }
    public class DeleteTrafficCrashVehicleRequest : IdRequest { }
    public class CreateTrafficCrashVehicleRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashPersonRequest : IdRequest { }
    public class PostTrafficCrashPersonRequest : PostRequest<TrafficCrashPerson> { }
    public class DeleteTrafficCrashPersonRequest : IdRequest { }
    public class CreateTrafficCrashPersonRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashAttachmentRequest : IdRequest { }
    public class PostTrafficCrashAttachmentRequest : PostRequest<TrafficCrashAttachment> { }
    public class DeleteTrafficCrashAttachmentRequest : IdRequest { }
    public class CreateTrafficCrashAttachmentRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashBusinessRequest : IdRequest { }
    public class PostTrafficCrashBusinessRequest : PostRequest<TrafficCrashBusiness> { }
    public class DeleteTrafficCrashBusinessRequest : IdRequest { }
    public class CreateTrafficCrashBusinessRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashDiagramRequest : IdRequest { }
    public class PostTrafficCrashDiagramRequest : PostRequest<TrafficCrashDiagram> { }
    public class DeleteTrafficCrashDiagramRequest : IdRequest { }
    public class GetTrafficCrashNarrativeRequest : IdRequest { }
    public class PostTrafficCrashNarrativeRequest : PostRequest<TrafficCrashNarrative> { }
    public class DeleteTrafficCrashNarrativeRequest : IdRequest { }
    public class CreateTrafficCrashNarrativeRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashNonVehiclePropertyDamageRequest : IdRequest { }
    public class PostTrafficCrashNonVehiclePropertyDamageRequest : PostRequest<TrafficCrashNonVehiclePropertyDamage> { }
    public class DeleteTrafficCrashNonVehiclePropertyDamageRequest : IdRequest { }
    public class CreateTrafficCrashNonVehiclePropertyDamageRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashPersonViolationRequest : IdRequest { }
    public class PostTrafficCrashPersonViolationRequest : PostRequest<TrafficCrashPersonViolation> { }
    public class DeleteTrafficCrashPersonViolationRequest : IdRequest { }
    public class CreateTrafficCrashPersonViolationRequest : ByTrafficCrashRequest { }
    public class GetTrafficCrashPictureRequest : IdRequest { }
    public class PostTrafficCrashPictureRequest : PostRequest<TrafficCrashPicture> { }
    public class DeleteTrafficCrashPictureRequest : IdRequest { }
    public class CreateTrafficCrashPictureRequest : ByTrafficCrashRequest { }
    public class PostVehicleTowReceiptRequest : PostRequest<VehicleTowReceipt> { }
    /// <summary>
    /// These three requests carry only the crash id, inherited from ByTrafficCrashRequest.
    /// </summary>
    public class GetCanCreateSupplementRequest : ByTrafficCrashRequest { }
    public class CreateTrafficCrashSupplementRequest : ByTrafficCrashRequest { }
    public class GetMobileFormsReportPDFRequest : ByTrafficCrashRequest { }
    public class GetCfgAgencyGroupRequest : IdRequest { }

    /// <summary>
    /// Has no properties, so as a Select query it adds no conditions and returns every agency group
    /// ordered by Id.
    /// </summary>
    public class GetCfgAgencyGroupsConfigRequest { }
    public class PostCfgAgencyGroupRequest : PostRequest<CfgAgencyGroup> { }
    public class DeleteCfgAgencyGroupRequest : IdRequest { }

    /// <summary>
    /// The name becomes the Name of the new CfgAgencyGroup, and the rest of the record stays at its
    /// defaults.
    /// </summary>
    public class CreateCfgAgencyGroupRequest
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Filters agency masters by group. A CfgAgencyGroupId of 0 is skipped by Select, which then
    /// returns every master.
    /// </summary>
    public class GetCfgAgencyMasterConfigRequest
    {
        public int CfgAgencyGroupId { get; set; }
    }

    public class PostCfgAgencyMasterRequest : PostRequest<CfgAgencyMaster> { }
    public class GetCfgOfficerProfileRequest : IdRequest { }
    public class PostCfgOfficerProfileRequest : PostRequest<CfgOfficerProfile> { }

    /// <summary>
    /// Only CfgAgencyMasterId is copied into the new profile; all its other fields start null or 0.
    /// </summary>
    public class CreateCfgOfficerProfileRequest
    {
        public int CfgAgencyMasterId { get; set; }
    }

    /// <summary>
    /// Each of the eight profile search requests holds one property named after a CfgOfficerProfile
    /// property. A null or empty value is dropped by Select, so for example an empty LoginName
    /// returns every profile.
    /// </summary>
    public class GetCfgOfficerProfilesByLoginNameRequest
    {
        public string LoginName { get; set; }
    }

    public class GetCfgOfficerProfilesByUniqueUserIdRequest
    {
        public string UniqueUserId { get; set; }
    }

    public class GetCfgOfficerProfilesByFirstNameRequest
    {
        public string FirstName { get; set; }
    }

    public class GetCfgOfficerProfilesByMiddleNameRequest
    {
        public string MiddleName { get; set; }
    }

    public class GetCfgOfficerProfilesByLastNameRequest
    {
        public string LastName { get; set; }
    }

    /// <summary>
    /// Matched as an exact string equality against the SSN column, like the other single-field
    /// searches.
    /// </summary>
    public class GetCfgOfficerProfilesBySSNRequest
    {
        public string SSN { get; set; }
    }

    public class GetCfgOfficerProfilesByOfficerIdNoRequest
    {
        public string OfficerIdNo { get; set; }
    }

    public class GetCfgOfficerProfilesByOfficerCallNoRequest
    {
        public string OfficerCallNo { get; set; }
    }

    /// <summary>
    /// Pairs a profile id with an EMPMASTUserId; the second name matches
    /// CfgOfficerProfile.EMPMASTUserId.
    /// </summary>
    public class LinkCfgOfficerProfileToEmpMastRequest
    {
        public int CfgOfficerProfileId { get; set; }
        public int EMPMASTUserId { get; set; }
    }

    /// <summary>
    /// These reuse the singular Id and Post bases even though their names are plural; each one
    /// addresses a single CfgIssuedNumber.
    /// </summary>
    public class GetCfgIssuedNumbersRequest : IdRequest { }
    public class PostCfgIssuedNumbersRequest : PostRequest<CfgIssuedNumber> { }
    public class DeleteCfgIssuedNumbersRequest : IdRequest { }

    /// <summary>
    /// Id and Status share names with CfgIssuedNumber, and UserName shares its name with
    /// CfgIssuedNumbersLog.
    /// </summary>
    public class PostCfgIssuedNumbersNumberStatusRequest
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// The name matches CfgIssuedNumbersLog.CfgIssuedNumberId, so a Select with this request
    /// returns one number's log rows.
    /// </summary>
    public class GetCfgIssuedNumbersLogsRequest
    {
        public int CfgIssuedNumberId { get; set; }
    }

    /// <summary>
    /// AgencyId has the same name as the AgencyId of CfgIssuedNumber and TrafficCrash.
    /// </summary>
    public class GetReportNumbersCountsRequest
    {
        public int AgencyId { get; set; }
    }

    /// <summary>
    /// Used as a Select query on EMPMASTUser. For example, AgencyId 3 with an empty LastName
    /// filters on AgencyId = 3 alone.
    /// </summary>
    public class GetEMPMASTUsersRequest
    {
        public string LastName { get; set; }
        public int AgencyId { get; set; }
    }

    /// <summary>
    /// Carries the user name with the old and new passwords as plain strings.
    /// </summary>
    public class PostUpdatePasswordRequest
    {
        public string UserName { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }

    /// <summary>
    /// The report requests add nothing to ReportRequest and differ only by type.
    /// </summary>
    public class PostArrestReportRequest : PostRequest<ArrestReport> { }
    public class GetPDFReportRequest : ReportRequest { }
    public class GetTextReportRequest : ReportRequest { }

    public class GetStolenVehiclesRequest
    {
        public string Key { get; set; }
        public string LicensePlate { get; set; }
        public string VIN { get; set; }
    }

    /// <summary>
    /// Every config request below is an empty CfgLookupRequest; only the type, and the literal its
    /// operation passes, tell them apart.
    /// </summary>
    public class GetCfgTrafficViolationLevelConfigRequest : CfgLookupRequest { }
    public class GetCfgTrafficViolationTypeConfigRequest : CfgLookupRequest { }
    public class GetCfgTrafficViolationConfigRequest : CfgLookupRequest { }
    public class GetCfgStateConfigRequest : CfgLookupRequest { }
    public class GetCfgLookupConfigRequest : CfgLookupRequest { }
    public class GetCfgLookupChoiceConfigRequest : CfgLookupRequest { }
    public class GetCfgLookupChoiceDetailConfigRequest : CfgLookupRequest { }
    public class GetCfgPermissionsGroupsConfigRequest : CfgLookupRequest { }
    public class GetCfgMobileFormsConfigRequest : CfgLookupRequest { }
    public class GetCfgCountiesConfigRequest : CfgLookupRequest { }
    public class GetCfgCountyBookingConfigRequest : CfgLookupRequest { }
    public class GetCfgCountyCitiesConfigRequest : CfgLookupRequest { }
    public class GetCfgCountyCourtsConfigRequest : CfgLookupRequest { }
    public class GetCfgStatusNamesConfigRequest : CfgLookupRequest { }
    public class GetCfgValidationRuleConfigRequest : CfgLookupRequest { }
    public class GetCfgValidationRulesDepDataConfigRequest : CfgLookupRequest { }
    public class GetCfgLinkViewConfigRequest : CfgLookupRequest { }
    public class GetCfgLinkViewDetailConfigRequest : CfgLookupRequest { }
    public class GetCfgLinkViewCommandConfigRequest : CfgLookupRequest { }
    public class GetCfgBusinessTypeConfigRequest : CfgLookupRequest { }
    public class GetCfgRaceConfigRequest : CfgLookupRequest { }
    public class GetCfgGenderConfigRequest : CfgLookupRequest { }
    public class GetCfgMobileFormsApplicationRequest : CfgLookupRequest { }
}

namespace SolmeTor.RMS.Models.CFG.Protocols
{
    /// <summary>
    /// Because this type lives in a separate namespace, a second GetCfgStateConfig overload can
    /// take it alongside GetCfgStateConfigRequest.
    /// </summary>
    public class GetCFGCfgStateConfigRequest : CfgLookupRequest { }
    public class GetCfgStateCountyConfigRequest : CfgLookupRequest { }
    public class GetCfgChoiceConfigRequest : CfgLookupRequest { }
    public class GetCfgIntelConfigRequest : CfgLookupRequest { }
}

namespace SolmeTor.RMS.Models.MasterIndexes.Protocols
{
    /// <summary>
    /// Each name matches an MVIRecord property, so any mix of non-empty fields is combined with
    /// AND.
    /// </summary>
    public class GetMVIRecordsRequest
    {
        public string Plate { get; set; }
        public string VIN { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
    }

    public class GetMVIRecordRequest : IdRequest { }
    public class PostMVIRecordRequest : PostRequest<MVIRecord> { }

    /// <summary>
    /// Address and City match MHIRecord, and an empty one is dropped from the filter.
    /// </summary>
    public class GetMHIRecordsRequest
    {
        public string Address { get; set; }
        public string City { get; set; }
    }

    public class GetMHIRecordRequest : IdRequest { }
    public class PostMHIRecordRequest : PostRequest<MHIRecord> { }

    /// <summary>
    /// The decal value is also passed by itself to Find as its key.
    /// </summary>
    public class GetMBIRecordByDecalRequest
    {
        public string Decal { get; set; }
    }

    /// <summary>
    /// BusinessNumber is passed to Find as the key, as Decal is in the request above.
    /// </summary>
    public class GetMBIRecordByNumberRequest
    {
        public string BusinessNumber { get; set; }
    }

    public class GetMBIRecordsByNameRequest
    {
        public string Name { get; set; }
    }

    public class GetMBIRecordsByBusinessAddressPhoneRequest
    {
        public string Address { get; set; }
        public string Phone { get; set; }
    }

    public class GetMBIRecordByIdRequest : IdRequest { }

    /// <summary>
    /// DateOfBirth is nullable, so leaving it null removes it from the filter; a given value is
    /// compared for exact timestamp equality.
    /// </summary>
    public class GetMNIRecordsByQueryParamsRequest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string SSN { get; set; }
    }

    /// <summary>
    /// The MNINumber value is passed to Find as the key.
    /// </summary>
    public class GetMNIRecordByNumberRequest
    {
        public string MNINumber { get; set; }
    }

    /// <summary>
    /// These config requests go through the same Lookup as the Cfg ones, under their own
    /// MNI-prefixed names.
    /// </summary>
    public class GetMNICfgLinkViewProductRequest : CfgLookupRequest { }
    public class GetMNIIdTypeConfigRequest : CfgLookupRequest { }
}

namespace SolmeTor.Login
{
    /// <summary>
    /// Holds the user name and password as plain strings.
    /// </summary>
    public class LoginRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
