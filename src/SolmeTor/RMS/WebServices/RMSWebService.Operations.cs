/*
 * Each operation is a single line that turns a request into one call on the service's Get, Select,
 * Save, Delete, Find or Lookup helper, together with a data source location or a config name, and
 * returns that helper's IResult as it is. Get and Delete take the request's Id, Post operations
 * save the posted record, Create operations save a newly built record, and query operations pass
 * the request object itself as the filter. Traffic crash records and their parts use MobileForms,
 * configuration records use CFG, and arrest, employee and master index records use properties of
 * DataSourceLocation.
 */
using SolmeTor.Core.Foundation.Models;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.CFG.Protocols;
using SolmeTor.RMS.Models.MasterIndexes.Protocols;
using SolmeTor.RMS.Models.Protocols;

namespace SolmeTor.RMS.WebServices
{
    // The plain operations: each reads or writes the records of its own data source location.
    public abstract partial class RMSWebService<TDataSource, TDataSourceLocation, TZenvoTraICJISConfigurations, TZenvoTraICJISVPNConfiguration>
    {
        /// <summary>
        /// The only operation here that writes to ArrestLocation.
        /// </summary>
        public IResult PostArrestReport(PostArrestReportRequest request) { return Save(DataSourceLocation.ArrestLocation, request.Record); }
        public IResult GetTrafficCrash(GetTrafficCrashRequest request) { return Get<TrafficCrash>(MobileForms, request.Id); }
        public IResult PostTrafficCrash(PostTrafficCrashRequest request) { return Save(MobileForms, request.Record); }
        /// <summary>
        /// The request object itself is the query, and its AgencyId, ReportNumber and Status line
        /// up by name with TrafficCrash's properties.
        /// </summary>
        public IResult GetTrafficCrashes(GetTrafficCrashesRequest request) { return Select<TrafficCrash>(MobileForms, request); }
        public IResult GetTrafficCrashVehicle(GetTrafficCrashVehicleRequest request) { return Get<TrafficCrashVehicle>(MobileForms, request.Id); }
        public IResult PostTrafficCrashVehicle(PostTrafficCrashVehicleRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashVehicle(DeleteTrafficCrashVehicleRequest request) { return Delete<TrafficCrashVehicle>(MobileForms, request.Id); }
        /// <summary>
        /// Builds a new vehicle whose only set value is TrafficCrashId. Its Id stays 0, which
        /// ORMLiteDataSource.Save reads as a new row, and Plate and VIN stay null.
        /// </summary>
        public IResult CreateTrafficCrashVehicle(CreateTrafficCrashVehicleRequest request) { return Save(MobileForms, new TrafficCrashVehicle { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashPerson(GetTrafficCrashPersonRequest request) { return Get<TrafficCrashPerson>(MobileForms, request.Id); }
        public IResult PostTrafficCrashPerson(PostTrafficCrashPersonRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashPerson(DeleteTrafficCrashPersonRequest request) { return Delete<TrafficCrashPerson>(MobileForms, request.Id); }
        /// <summary>
        /// Same pattern as the vehicle: a blank TrafficCrashPerson tied only to the given crash id.
        /// </summary>
        public IResult CreateTrafficCrashPerson(CreateTrafficCrashPersonRequest request) { return Save(MobileForms, new TrafficCrashPerson { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashAttachment(GetTrafficCrashAttachmentRequest request) { return Get<TrafficCrashAttachment>(MobileForms, request.Id); }
        public IResult PostTrafficCrashAttachment(PostTrafficCrashAttachmentRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashAttachment(DeleteTrafficCrashAttachmentRequest request) { return Delete<TrafficCrashAttachment>(MobileForms, request.Id); }
        public IResult CreateTrafficCrashAttachment(CreateTrafficCrashAttachmentRequest request) { return Save(MobileForms, new TrafficCrashAttachment { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashBusiness(GetTrafficCrashBusinessRequest request) { return Get<TrafficCrashBusiness>(MobileForms, request.Id); }
        public IResult PostTrafficCrashBusiness(PostTrafficCrashBusinessRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashBusiness(DeleteTrafficCrashBusinessRequest request) { return Delete<TrafficCrashBusiness>(MobileForms, request.Id); }
        public IResult CreateTrafficCrashBusiness(CreateTrafficCrashBusinessRequest request) { return Save(MobileForms, new TrafficCrashBusiness { TrafficCrashId = request.TrafficCrashId }); }
        /// <summary>
        /// The diagram part has Get, Post and Delete here.
        /// </summary>
        public IResult GetTrafficCrashDiagram(GetTrafficCrashDiagramRequest request) { return Get<TrafficCrashDiagram>(MobileForms, request.Id); }
        public IResult PostTrafficCrashDiagram(PostTrafficCrashDiagramRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashDiagram(DeleteTrafficCrashDiagramRequest request) { return Delete<TrafficCrashDiagram>(MobileForms, request.Id); }
        public IResult GetTrafficCrashNarrative(GetTrafficCrashNarrativeRequest request) { return Get<TrafficCrashNarrative>(MobileForms, request.Id); }
        public IResult PostTrafficCrashNarrative(PostTrafficCrashNarrativeRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashNarrative(DeleteTrafficCrashNarrativeRequest request) { return Delete<TrafficCrashNarrative>(MobileForms, request.Id); }
        public IResult CreateTrafficCrashNarrative(CreateTrafficCrashNarrativeRequest request) { return Save(MobileForms, new TrafficCrashNarrative { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashNonVehiclePropertyDamage(GetTrafficCrashNonVehiclePropertyDamageRequest request) { return Get<TrafficCrashNonVehiclePropertyDamage>(MobileForms, request.Id); }
        public IResult PostTrafficCrashNonVehiclePropertyDamage(PostTrafficCrashNonVehiclePropertyDamageRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashNonVehiclePropertyDamage(DeleteTrafficCrashNonVehiclePropertyDamageRequest request) { return Delete<TrafficCrashNonVehiclePropertyDamage>(MobileForms, request.Id); }
        public IResult CreateTrafficCrashNonVehiclePropertyDamage(CreateTrafficCrashNonVehiclePropertyDamageRequest request) { return Save(MobileForms, new TrafficCrashNonVehiclePropertyDamage { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashPersonViolation(GetTrafficCrashPersonViolationRequest request) { return Get<TrafficCrashPersonViolation>(MobileForms, request.Id); }
        public IResult PostTrafficCrashPersonViolation(PostTrafficCrashPersonViolationRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashPersonViolation(DeleteTrafficCrashPersonViolationRequest request) { return Delete<TrafficCrashPersonViolation>(MobileForms, request.Id); }
        /// <summary>
        /// Only TrafficCrashId is set; TrafficCrashPersonId stays 0 on the new violation.
        /// </summary>
        public IResult CreateTrafficCrashPersonViolation(CreateTrafficCrashPersonViolationRequest request) { return Save(MobileForms, new TrafficCrashPersonViolation { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetTrafficCrashPicture(GetTrafficCrashPictureRequest request) { return Get<TrafficCrashPicture>(MobileForms, request.Id); }
        public IResult PostTrafficCrashPicture(PostTrafficCrashPictureRequest request) { return Save(MobileForms, request.Record); }
        public IResult DeleteTrafficCrashPicture(DeleteTrafficCrashPictureRequest request) { return Delete<TrafficCrashPicture>(MobileForms, request.Id); }
        public IResult CreateTrafficCrashPicture(CreateTrafficCrashPictureRequest request) { return Save(MobileForms, new TrafficCrashPicture { TrafficCrashId = request.TrafficCrashId }); }
        public IResult GetCfgAgencyGroup(GetCfgAgencyGroupRequest request) { return Get<CfgAgencyGroup>(CFG, request.Id); }
        /// <summary>
        /// The request has no properties, so no filter terms come from it.
        /// </summary>
        public IResult GetCfgAgencyGroupsConfig(GetCfgAgencyGroupsConfigRequest request) { return Select<CfgAgencyGroup>(CFG, request); }
        public IResult PostCfgAgencyGroup(PostCfgAgencyGroupRequest request) { return Save(CFG, request.Record); }
        public IResult DeleteCfgAgencyGroup(DeleteCfgAgencyGroupRequest request) { return Delete<CfgAgencyGroup>(CFG, request.Id); }
        /// <summary>
        /// The request's one property, CfgAgencyGroupId, is the only possible filter on agency
        /// masters.
        /// </summary>
        public IResult GetCfgAgencyMasterConfig(GetCfgAgencyMasterConfigRequest request) { return Select<CfgAgencyMaster>(CFG, request); }
        public IResult PostCfgAgencyMaster(PostCfgAgencyMasterRequest request) { return Save(CFG, request.Record); }
        public IResult GetCfgOfficerProfile(GetCfgOfficerProfileRequest request) { return Get<CfgOfficerProfile>(CFG, request.Id); }
        public IResult PostCfgOfficerProfile(PostCfgOfficerProfileRequest request) { return Save(CFG, request.Record); }
        /// <summary>
        /// The eight profile searches differ only in which single property their request names;
        /// each passes the request straight to Select against CFG.
        /// </summary>
        public IResult GetCfgOfficerProfilesByLoginName(GetCfgOfficerProfilesByLoginNameRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByUniqueUserId(GetCfgOfficerProfilesByUniqueUserIdRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByFirstName(GetCfgOfficerProfilesByFirstNameRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByMiddleName(GetCfgOfficerProfilesByMiddleNameRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByLastName(GetCfgOfficerProfilesByLastNameRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesBySSN(GetCfgOfficerProfilesBySSNRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByOfficerIdNo(GetCfgOfficerProfilesByOfficerIdNoRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult GetCfgOfficerProfilesByOfficerCallNo(GetCfgOfficerProfilesByOfficerCallNoRequest request) { return Select<CfgOfficerProfile>(CFG, request); }
        public IResult DeleteTrafficCrash(DeleteTrafficCrashRequest request) { return Delete<TrafficCrash>(MobileForms, request.Id); }
        /// <summary>
        /// Filters EMPMASTUser rows by the request's LastName and AgencyId, at EMPMASTLocation.
        /// </summary>
        public IResult GetEMPMASTUsers(GetEMPMASTUsersRequest request) { return Select<EMPMASTUser>(DataSourceLocation.EMPMASTLocation, request); }
        /// <summary>
        /// Copies AgencyId and ReportNumber and fixes Status at "Open". Location stays null and
        /// OriginalTrafficCrashId stays 0, and the new record's Id is 0.
        /// </summary>
        public IResult CreateTrafficCrash(CreateTrafficCrashRequest request) { return Save(MobileForms, new TrafficCrash { AgencyId = request.AgencyId, ReportNumber = request.ReportNumber, Status = "Open" }); }
        public IResult PostVehicleTowReceipt(PostVehicleTowReceiptRequest request) { return Save(MobileForms, request.Record); }
        /// <summary>
        /// The literal is the config name that selects the lookup rows; the request adds only its
        /// ParentCode.
        /// </summary>
        public IResult GetCfgTrafficViolationLevelConfig(GetCfgTrafficViolationLevelConfigRequest request) { return Lookup("TrafficViolationLevel", request); }
        public IResult GetCfgTrafficViolationTypeConfig(GetCfgTrafficViolationTypeConfigRequest request) { return Lookup("TrafficViolationType", request); }
        public IResult GetCfgTrafficViolationConfig(GetCfgTrafficViolationConfigRequest request) { return Lookup("TrafficViolation", request); }
        public IResult GetCfgMobileFormsApplication(GetCfgMobileFormsApplicationRequest request) { return Lookup("MobileFormsApplication", request); }
        public IResult GetCfgStateConfig(GetCfgStateConfigRequest request) { return Lookup("State", request); }
        public IResult GetCfgLookupConfig(GetCfgLookupConfigRequest request) { return Lookup("Lookup", request); }
        public IResult GetCfgLookupChoiceConfig(GetCfgLookupChoiceConfigRequest request) { return Lookup("LookupChoice", request); }
        public IResult GetCfgLookupChoiceDetailConfig(GetCfgLookupChoiceDetailConfigRequest request) { return Lookup("LookupChoiceDetail", request); }
        public IResult GetCfgPermissionsGroupsConfig(GetCfgPermissionsGroupsConfigRequest request) { return Lookup("PermissionsGroups", request); }
        /// <summary>
        /// Builds a profile with only CfgAgencyMasterId set; EMPMASTUserId stays 0 and every string
        /// field stays null.
        /// </summary>
        public IResult CreateCfgOfficerProfile(CreateCfgOfficerProfileRequest request) { return Save(CFG, new CfgOfficerProfile { CfgAgencyMasterId = request.CfgAgencyMasterId }); }
        public IResult GetCfgMobileFormsConfig(GetCfgMobileFormsConfigRequest request) { return Lookup("MobileForms", request); }
        /// <summary>
        /// Builds a group from the requested Name alone.
        /// </summary>
        public IResult CreateCfgAgencyGroup(CreateCfgAgencyGroupRequest request) { return Save(CFG, new CfgAgencyGroup { Name = request.Name }); }
        public IResult GetCfgCountiesConfig(GetCfgCountiesConfigRequest request) { return Lookup("Counties", request); }
        public IResult GetCfgCountyBookingConfig(GetCfgCountyBookingConfigRequest request) { return Lookup("CountyBooking", request); }
        public IResult GetCfgCountyCitiesConfig(GetCfgCountyCitiesConfigRequest request) { return Lookup("CountyCities", request); }
        public IResult GetCfgCountyCourtsConfig(GetCfgCountyCourtsConfigRequest request) { return Lookup("CountyCourts", request); }
        public IResult GetCfgStatusNamesConfig(GetCfgStatusNamesConfigRequest request) { return Lookup("StatusNames", request); }
        public IResult GetCfgValidationRuleConfig(GetCfgValidationRuleConfigRequest request) { return Lookup("ValidationRule", request); }
        public IResult GetCfgValidationRulesDepDataConfig(GetCfgValidationRulesDepDataConfigRequest request) { return Lookup("ValidationRulesDepData", request); }
        /// <summary>
        /// Vehicle and address master records both use RMSLocation, each in its own class-named
        /// table.
        /// </summary>
        public IResult GetMVIRecords(GetMVIRecordsRequest request) { return Select<MVIRecord>(DataSourceLocation.RMSLocation, request); }
        public IResult GetMVIRecord(GetMVIRecordRequest request) { return Get<MVIRecord>(DataSourceLocation.RMSLocation, request.Id); }
        public IResult PostMVIRecord(PostMVIRecordRequest request) { return Save(DataSourceLocation.RMSLocation, request.Record); }
        public IResult GetMHIRecords(GetMHIRecordsRequest request) { return Select<MHIRecord>(DataSourceLocation.RMSLocation, request); }
        public IResult GetMHIRecord(GetMHIRecordRequest request) { return Get<MHIRecord>(DataSourceLocation.RMSLocation, request.Id); }
        public IResult PostMHIRecord(PostMHIRecordRequest request) { return Save(DataSourceLocation.RMSLocation, request.Record); }
        /// <summary>
        /// Find receives the key value on its own as well as the whole request; here the key is the
        /// Decal.
        /// </summary>
        public IResult GetMBIRecordByDecal(GetMBIRecordByDecalRequest request) { return Find<MBIRecord>(DataSourceLocation.MBILocation, request.Decal, request); }
        public IResult GetMBIRecordByNumber(GetMBIRecordByNumberRequest request) { return Find<MBIRecord>(DataSourceLocation.MBILocation, request.BusinessNumber, request); }
        /// <summary>
        /// A name search and an address-and-phone search both go to Select, with the request's
        /// non-empty fields as equality terms.
        /// </summary>
        public IResult GetMBIRecordsByName(GetMBIRecordsByNameRequest request) { return Select<MBIRecord>(DataSourceLocation.MBILocation, request); }
        public IResult GetMBIRecordsByBusinessAddressPhone(GetMBIRecordsByBusinessAddressPhoneRequest request) { return Select<MBIRecord>(DataSourceLocation.MBILocation, request); }
        public IResult GetMBIRecordById(GetMBIRecordByIdRequest request) { return Get<MBIRecord>(DataSourceLocation.MBILocation, request.Id); }
        /// <summary>
        /// A null DateOfBirth on the request drops that field from the filter.
        /// </summary>
        public IResult GetMNIRecordsByQueryParams(GetMNIRecordsByQueryParamsRequest request) { return Select<MNIRecord>(DataSourceLocation.MNILocation, request); }
        /// <summary>
        /// The MNINumber is the key for Find at MNILocation.
        /// </summary>
        public IResult GetMNIRecordByNumber(GetMNIRecordByNumberRequest request) { return Find<MNIRecord>(DataSourceLocation.MNILocation, request.MNINumber, request); }
        public IResult GetMNICfgLinkViewProduct(GetMNICfgLinkViewProductRequest request) { return Lookup("MNICfgLinkViewProduct", request); }
        public IResult GetMNIIdTypeConfig(GetMNIIdTypeConfigRequest request) { return Lookup("MNIIdType", request); }
        public IResult GetCfgLinkViewConfig(GetCfgLinkViewConfigRequest request) { return Lookup("LinkView", request); }
        public IResult GetCfgLinkViewDetailConfig(GetCfgLinkViewDetailConfigRequest request) { return Lookup("LinkViewDetail", request); }
        public IResult GetCfgLinkViewCommandConfig(GetCfgLinkViewCommandConfigRequest request) { return Lookup("LinkViewCommand", request); }
        public IResult GetCfgBusinessTypeConfig(GetCfgBusinessTypeConfigRequest request) { return Lookup("BusinessType", request); }
        public IResult GetCfgRaceConfig(GetCfgRaceConfigRequest request) { return Lookup("Race", request); }
        public IResult GetCfgGenderConfig(GetCfgGenderConfigRequest request) { return Lookup("Gender", request); }
        /// <summary>
        /// An overload chosen by the request type from the CFG.Protocols namespace. It passes the
        /// same "State" literal as the other GetCfgStateConfig, so both read the same lookup rows.
        /// </summary>
        public IResult GetCfgStateConfig(GetCFGCfgStateConfigRequest request) { return Lookup("State", request); }
        public IResult GetCfgStateCountyConfig(GetCfgStateCountyConfigRequest request) { return Lookup("StateCounty", request); }
        public IResult GetCfgChoiceConfig(GetCfgChoiceConfigRequest request) { return Lookup("Choice", request); }
        /// <summary>
        /// The last config name, "Intel", follows the same pattern as every Lookup call above.
        /// </summary>
        public IResult GetCfgIntelConfig(GetCfgIntelConfigRequest request) { return Lookup("Intel", request); }
    }
}
