/*
 * Exposes the RMS and UCR operations as a ServiceStack service. Each public Any overload takes one
 * request DTO type, and ServiceStack routes an incoming request, on any HTTP verb, to the overload
 * whose parameter type matches it. The RMS overloads pass the request straight to same-named
 * operations inherited from the RMSWebService base and return their IResult. The UCR overloads
 * forward to a separate IUCRWebService that the constructor stores in a static field. The base
 * gets its database locations, Crystal report settings and ZenvoTraICJIS settings through the
 * overridden properties here, all read from WebConfig, and several are cached in static fields
 * that every instance in the process shares.
 */
using SolmeTor.ZenvoTraICJIS.Models;
using SolmeTor.RMS.DataSources;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.MasterIndexes.Protocols;
using SolmeTor.RMS.Models.Protocols;
using SolmeTor.RMS.WebServices;
using SolmeTor.UCR.DataSources;
using SolmeTor.UCR.Models.Protocols;
using SolmeTor.UCR.ServerCore;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using SolmeTor.RMS.Models.CFG.Protocols;
using SolmeTor.UCR.ServerCore.WebServices;
using SolmeTor.Core.Services;
using SolmeTor.Login;
using SolmeTor.Core.Foundation.Models;
using SolmeTor.Core.DataSources;

namespace SolmeTor.RMS.WebServiceFronts
{
    /// <summary>
    /// The base is closed over the ORMLite data source, its location type, a string-keyed
    /// dictionary of ZenvoTraICJIS configurations and a VPN configuration, so the property
    /// overrides below must return exactly these types. IService is the ServiceStack marker that
    /// lets the host discover this class and register its Any overloads as endpoints.
    /// </summary>
    public class RMSRestWebServiceFront : RMSWebService<RMSORMLiteDataSource, RMSORMLiteDataSourceLocation, Dictionary<String, ZenvoTraICJISConfiguration>, ZenvoTraICJISVPNConfiguration>, 
        IService
    {



        /// <summary>
        /// Runs each time an instance is created, so the UCR service lookup and the static
        /// assignment at the end repeat every time, not only once per process.
        /// </summary>
        public RMSRestWebServiceFront()
        {
            // These four connection strings are used only by the fallback constructor below. When
            // the ServiceLocator returns a registered service, they are built and then discarded.
            UCRConnectionStrings connectionStrings = new UCRConnectionStrings
            {
                RMSConnectionString = WebConfig.RMSConnectionString,
                EmpMastConnectionString = WebConfig.EMPMASTConnectionString,
                UserAccessConnectionString = WebConfig.UserAccessConnectionString,
                MobileFormsConnectionString = WebConfig.MobileFormsServerConnectionString
            };

            // A registered IUCRWebService takes priority, so a host or test can supply its own
            // implementation without changing this class.
            IUCRWebService ucrWebService = ServiceLocator.ResolveService<IUCRWebService>();

            // A null result means nothing is registered, and the fallback below builds the default
            // UCR service with the ORMLite, agency and incident data sources.
            if(ucrWebService == null)
            {
                // The fallback is built from the WebConfig connection strings gathered above, so
                // it reads the same RMS, EmpMast, user access and mobile forms databases as the
                // rest of this service.
                ucrWebService = new UCRWebService<UCRORMLiteDataSource, AgencyDataSource, IncidentDataSource>(connectionStrings);
            }

            // The field is static, so this overwrites the instance shared by every
            // RMSRestWebServiceFront, and the most recently constructed instance's choice is the
            // one used. The UCR region at the end of the class calls through this field.
            _UCRWebService = ucrWebService;
            
        }

        

        /// <summary>
        /// Shared by all instances and used only by the UCR Any overloads. It is null until the
        /// first constructor runs.
        /// </summary>
        private static IUCRWebService _UCRWebService;

        /// <summary>
        /// Read from WebConfig on every get, with no caching, so the base always sees the current
        /// configuration error flag.
        /// </summary>
        protected override bool ConfigurationError
        {
            get
            {
                return WebConfig.ConfigError;
            }
        }

        /// <summary>
        /// Static cache behind DataSourceLocation. After the first read it holds one location
        /// object that every instance and request in the process reuses.
        /// </summary>
        private static RMSORMLiteDataSourceLocation _DataSourceLocation;
        /// <summary>
        /// Built on first get and then reused. The setter discards any assigned value, so the base
        /// or callers cannot replace the locations, and WebConfig changes made after the first read
        /// are not picked up.
        /// </summary>
        public override RMSORMLiteDataSourceLocation DataSourceLocation {
            // Each database the base may reach gets its own ORMLiteLocation wrapping the matching
            // WebConfig connection string, eleven in all. A new database needs a location property
            // here or the base cannot find it.
            get { return _DataSourceLocation ?? (_DataSourceLocation = new RMSORMLiteDataSourceLocation
                                                                        {
                                                                             MobileFormsServerLocation = new ORMLiteLocation { ConnectionString = WebConfig.MobileFormsServerConnectionString },
                                                                             EMPMASTLocation = new ORMLiteLocation { ConnectionString = WebConfig.EMPMASTConnectionString },
                                                                             CFGLocation = new ORMLiteLocation{ConnectionString = WebConfig.CFGConnectionString},
                                                                             ArrestLocation = new ORMLiteLocation{ConnectionString=WebConfig.ArrestConnectionString},
                                                                             RMSLocation = new ORMLiteLocation{ConnectionString=WebConfig.RMSConnectionString},
                                                                             MBILocation = new ORMLiteLocation{ConnectionString= WebConfig.MBIConnectionString},
                                                                             MNILocation= new ORMLiteLocation{ConnectionString=WebConfig.MNIConnectionString},
                                                                             QuasaToLocation = new ORMLiteLocation{ConnectionString=WebConfig.QuasaToConnectionString},
                                                                             UserAccessLocation = new ORMLiteLocation { ConnectionString = WebConfig.UserAccessConnectionString },
                                                                             PawnLocation = new ORMLiteLocation { ConnectionString = WebConfig.PawnConnectionString },
                                                                             OffenseLocation = new ORMLiteLocation { ConnectionString = WebConfig.OffenseConnectionString }
                                                                        })
            ; }
            // Assignments are silently ignored, so the getter above is the only source of the
            // value.
            set {}
        }

        /// <summary>
        /// The getter returns WebConfig.CrystalPath on each read, so it follows the current
        /// setting. The empty setter drops assigned values.
        /// </summary>
        public override string CrystalPath
        {
            get { return WebConfig.CrystalPath; }
            set {}
        }

        /// <summary>
        /// Lists the connection strings used for Crystal report data. Only MNI, mobile forms,
        /// offense and the third configured database are included, so a report on any other
        /// database gets no connection from this list.
        /// </summary>
        public override IEnumerable<string> CrystalDatabaseConnections
        {
            get
            {
                // A new list is created on each get, so callers may change the returned collection
                // without affecting later reads.
                return new List<string> {
                                                                                WebConfig.MNIConnectionString,
                                                                                WebConfig.MobileFormsServerConnectionString,
                                                                                WebConfig.OffenseConnectionString,
                                                                                WebConfig.QuasaToConnectionString};
            }
            // Empty setter: assigned collections are discarded and the getter above stays
            // authoritative.
            set { }
        }

        /// <summary>
        /// Static cache for the ZenvoTraICJIS configurations, filled on the first get and shared
        /// process-wide.
        /// </summary>
        private static Dictionary<string, ZenvoTraICJISConfiguration> _ZenvoTraICJISConfigurations;
        public override Dictionary<string, ZenvoTraICJISConfiguration> ZenvoTraICJISConfigurations
        {
            get
            {
                // The first read stores the dictionary reference from WebConfig. Later reads
                // return that same reference, so changes to this dictionary are seen by every
                // later caller.
                return _ZenvoTraICJISConfigurations ?? (_ZenvoTraICJISConfigurations = WebConfig.ZenvoTraICJISConfigurations);
            }
        }

        /// <summary>
        /// Static cache for the VPN configuration, shared by all instances once it has been read.
        /// </summary>
        private static ZenvoTraICJISVPNConfiguration _ZenvoTraICJISVPNConfiguration;
        public override ZenvoTraICJISVPNConfiguration ZenvoTraICJISVPNConfiguration
        {
            get
            {
                // Same lazy pattern as above: the first get copies the WebConfig value into the
                // static field, and later gets return the cached value even if WebConfig changes.
                return _ZenvoTraICJISVPNConfiguration ?? (_ZenvoTraICJISVPNConfiguration = WebConfig.ZenvoTraICJISVPNConfiguration);
            }
        }

        /// <summary>
        /// ServiceStack chooses this overload by the request DTO type. The body only delegates to
        /// the inherited operation and returns its IResult unchanged, so validation and data access
        /// happen in the base.
        /// </summary>
        public IResult Any(Models.Protocols.PostArrestReportRequest request)
        {
            return PostArrestReport(request);
        }

        /// <summary>
        /// The traffic crash endpoints follow one shape per entity: Get reads, Post saves, Delete
        /// removes and Create makes a new record, and each passes the request to the inherited
        /// method of the same name.
        /// </summary>
        public IResult Any(Models.Protocols.GetTrafficCrashRequest request)
        {
            return GetTrafficCrash(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashRequest request)
        {
            return PostTrafficCrash(request);
        }
        
        public IResult Any(Models.Protocols.GetTrafficCrashesRequest request)
        {
            return GetTrafficCrashes(request);
        }
        

        /// <summary>
        /// Vehicle, person, attachment, business, narrative, property damage, violation and picture
        /// records each have their own four-overload set below. Adding an entity means adding one
        /// Any overload per request type, because routing depends only on the parameter type.
        /// </summary>
        public IResult Any(Models.Protocols.GetTrafficCrashVehicleRequest request)
        {
            return GetTrafficCrashVehicle(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashVehicleRequest request)
        {
            return PostTrafficCrashVehicle(request);
        }
        
        public IResult Any(Models.Protocols.DeleteTrafficCrashVehicleRequest request)
        {
            return DeleteTrafficCrashVehicle(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashVehicleRequest request)
        {
            return CreateTrafficCrashVehicle(request);
        }
        
        public IResult Any(Models.Protocols.GetTrafficCrashPersonRequest request)
        {
            return GetTrafficCrashPerson(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashPersonRequest request)
        {
            return PostTrafficCrashPerson(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashPersonRequest request)
        {
            return DeleteTrafficCrashPerson(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashPersonRequest request)
        {
            return CreateTrafficCrashPerson(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashAttachmentRequest request)
        {
            return GetTrafficCrashAttachment(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashAttachmentRequest request)
        {
            return PostTrafficCrashAttachment(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashAttachmentRequest request)
        {
            return DeleteTrafficCrashAttachment(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashAttachmentRequest request)
        {
            return CreateTrafficCrashAttachment(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashBusinessRequest request)
        {
            return GetTrafficCrashBusiness(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashBusinessRequest request)
        {
            return PostTrafficCrashBusiness(request);
        }
        
        public IResult Any(Models.Protocols.DeleteTrafficCrashBusinessRequest request)
        {
            return DeleteTrafficCrashBusiness(request);
        }
        
        public IResult Any(Models.Protocols.CreateTrafficCrashBusinessRequest request)
        {
            return CreateTrafficCrashBusiness(request);
        }

        /// <summary>
        /// The diagram entity has Get, Post and Delete overloads but no Create overload, so a
        /// CreateTrafficCrashDiagramRequest type would have no endpoint here.
        /// </summary>
        public IResult Any(Models.Protocols.GetTrafficCrashDiagramRequest request)
        {
            return GetTrafficCrashDiagram(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashDiagramRequest request)
        {
            return PostTrafficCrashDiagram(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashDiagramRequest request)
        {
            return DeleteTrafficCrashDiagram(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashNarrativeRequest request)
        {
            return GetTrafficCrashNarrative(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashNarrativeRequest request)
        {
            return PostTrafficCrashNarrative(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashNarrativeRequest request)
        {
            return DeleteTrafficCrashNarrative(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashNarrativeRequest request)
        {
            return CreateTrafficCrashNarrative(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashNonVehiclePropertyDamageRequest request)
        {
            return GetTrafficCrashNonVehiclePropertyDamage(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashNonVehiclePropertyDamageRequest request)
        {
            return PostTrafficCrashNonVehiclePropertyDamage(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashNonVehiclePropertyDamageRequest request)
        {
            return DeleteTrafficCrashNonVehiclePropertyDamage(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashNonVehiclePropertyDamageRequest request)
        {
            return CreateTrafficCrashNonVehiclePropertyDamage(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashPersonViolationRequest request)
        {
            return GetTrafficCrashPersonViolation(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashPersonViolationRequest request)
        {
            return PostTrafficCrashPersonViolation(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashPersonViolationRequest request)
        {
            return DeleteTrafficCrashPersonViolation(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashPersonViolationRequest request)
        {
            return CreateTrafficCrashPersonViolation(request);
        }

        public IResult Any(Models.Protocols.GetTrafficCrashPictureRequest request)
        {
            return GetTrafficCrashPicture(request);
        }

        public IResult Any(Models.Protocols.PostTrafficCrashPictureRequest request)
        {
            return PostTrafficCrashPicture(request);
        }

        public IResult Any(Models.Protocols.DeleteTrafficCrashPictureRequest request)
        {
            return DeleteTrafficCrashPicture(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashPictureRequest request)
        {
            return CreateTrafficCrashPicture(request);
        }

        /// <summary>
        /// The agency group and agency master configuration endpoints start here. They read and
        /// write CFG data through the inherited methods, which take CFGLocation from
        /// DataSourceLocation.
        /// </summary>
        public IResult Any(Models.Protocols.GetCfgAgencyGroupRequest request)
        {
            return GetCfgAgencyGroup(request);
        }

        public IResult Any(Models.Protocols.GetCfgAgencyGroupsConfigRequest request)
        {
            return GetCfgAgencyGroupsConfig(request);
        }
        public IResult Any(Models.Protocols.PostCfgAgencyGroupRequest request)
        {
            return PostCfgAgencyGroup(request);
        }

        public IResult Any(Models.Protocols.DeleteCfgAgencyGroupRequest request)
        {
            return DeleteCfgAgencyGroup(request);
        }

        public IResult Any(Models.Protocols.GetCfgAgencyMasterConfigRequest request)
        {
            return GetCfgAgencyMasterConfig(request);
        }

        public IResult Any(Models.Protocols.PostCfgAgencyMasterRequest request)
        {
            return PostCfgAgencyMaster(request);
        }

        /// <summary>
        /// Officer profile endpoints. The GetCfgOfficerProfilesBy overloads that follow each use a
        /// separate request type per search key, because ServiceStack tells endpoints apart only by
        /// DTO type.
        /// </summary>
        public IResult Any(Models.Protocols.GetCfgOfficerProfileRequest request)
        {
            return GetCfgOfficerProfile(request);
        }

        public IResult Any(Models.Protocols.PostCfgOfficerProfileRequest request)
        {
            return PostCfgOfficerProfile(request);
        }
        
        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByLoginNameRequest request)
        {
            return GetCfgOfficerProfilesByLoginName(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByUniqueUserIdRequest request)
        {
            return GetCfgOfficerProfilesByUniqueUserId(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByFirstNameRequest request)
        {
            return GetCfgOfficerProfilesByFirstName(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByMiddleNameRequest request)
        {
            return GetCfgOfficerProfilesByMiddleName(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByLastNameRequest request)
        {
            return GetCfgOfficerProfilesByLastName(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesBySSNRequest request)
        {
            return GetCfgOfficerProfilesBySSN(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByOfficerIdNoRequest request)
        {
            return GetCfgOfficerProfilesByOfficerIdNo(request);
        }

        public IResult Any(Models.Protocols.GetCfgOfficerProfilesByOfficerCallNoRequest request)
        {
            return GetCfgOfficerProfilesByOfficerCallNo(request);
        }

        /// <summary>
        /// Issued number endpoints. The logs and number status request types below are not
        /// qualified, so they are resolved through the using directives.
        /// </summary>
        public IResult Any(Models.Protocols.GetCfgIssuedNumbersRequest request)
        {
            return GetCfgIssuedNumbers(request);
        }
        
        /// <summary>
        /// The parameter type is found through the imported namespaces and not the Models.Protocols
        /// qualifier. If a second imported namespace declared the same name, this line would become
        /// ambiguous and fail to compile.
        /// </summary>
        public IResult Any(GetCfgIssuedNumbersLogsRequest request)
        {
            return GetCfgIssuedNumbersLogs(request);
        }

        public IResult Any(PostCfgIssuedNumbersNumberStatusRequest request)
        {
            return PostCfgIssuedNumbersNumberStatus(request);
        }

        public IResult Any(Models.Protocols.DeleteCfgIssuedNumbersRequest request)
        {
            return DeleteCfgIssuedNumbers(request);
        }

        /// <summary>
        /// The traffic crash Delete and Create overloads sit among the configuration endpoints.
        /// Order has no effect, because overloads are chosen only by parameter type.
        /// </summary>
        public IResult Any(Models.Protocols.DeleteTrafficCrashRequest request)
        {
            return DeleteTrafficCrash(request);
        }

        public IResult Any(Models.Protocols.PostCfgIssuedNumbersRequest request)
        {
            return PostCfgIssuedNumbers(request);
        }

        /// <summary>
        /// Reads users through the inherited operation, which uses the EMPMAST location configured
        /// in DataSourceLocation.
        /// </summary>
        public IResult Any(Models.Protocols.GetEMPMASTUsersRequest request)
        {
            return GetEMPMASTUsers(request);
        }

        public IResult Any(Models.Protocols.CreateTrafficCrashRequest request)
        {
            return CreateTrafficCrash(request);
        }

        public IResult Any(Models.Protocols.GetReportNumbersCountsRequest request)
        {
            return GetReportNumbersCounts(request);
        }

        public IResult Any(Models.Protocols.PostVehicleTowReceiptRequest request)
        {
            return PostVehicleTowReceipt(request);
        }

        public IResult Any(Models.Protocols.GetCfgTrafficViolationLevelConfigRequest request)
        {
            return GetCfgTrafficViolationLevelConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgTrafficViolationTypeConfigRequest request)
        {
            return GetCfgTrafficViolationTypeConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgTrafficViolationConfigRequest request)
        {
            return GetCfgTrafficViolationConfig(request);
        }
        /// <summary>
        /// Password changes go through the same delegation as every other call. Any credential
        /// checks are the inherited method's job, not this method's.
        /// </summary>
        public IResult Any(Models.Protocols.PostUpdatePasswordRequest request)
        {
            return PostUpdatePassword(request);
        }

        public IResult Any(Models.Protocols.GetCfgMobileFormsApplicationRequest request)
        {
            return GetCfgMobileFormsApplication(request);
        }

        public IResult Any(Models.Protocols.GetCfgStateConfigRequest request)
        {
            return GetCfgStateConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgLookupConfigRequest request)
        {
            return GetCfgLookupConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgLookupChoiceConfigRequest request)
        {
            return GetCfgLookupChoiceConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgLookupChoiceDetailConfigRequest request)
        {
            return GetCfgLookupChoiceDetailConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgPermissionsGroupsConfigRequest request)
        {
            return GetCfgPermissionsGroupsConfig(request);
        }
        /// <summary>
        /// Creating an officer profile and linking it to an EmpMast record are separate request
        /// types, so a client has to send both calls to get a linked profile.
        /// </summary>
        public IResult Any(Models.Protocols.CreateCfgOfficerProfileRequest request)
        {
            return CreateCfgOfficerProfile(request);
        }

        public IResult Any(Models.Protocols.LinkCfgOfficerProfileToEmpMastRequest request)
        {
            return LinkCfgOfficerProfileToEmpMast(request);
        }

        public IResult Any(Models.Protocols.GetCfgMobileFormsConfigRequest request)
        {
            return GetCfgMobileFormsConfig(request);
        }

        public IResult Any(Models.Protocols.CreateCfgAgencyGroupRequest request)
        {
            return CreateCfgAgencyGroup(request);
        }

        public IResult Any(Models.Protocols.GetCfgCountiesConfigRequest request)
        {
            return GetCfgCountiesConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgCountyBookingConfigRequest request)
        {
            return GetCfgCountyBookingConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgCountyCitiesConfigRequest request)
        {
            return GetCfgCountyCitiesConfig(request);
        }

        public IResult Any(Models.Protocols.GetCfgCountyCourtsConfigRequest request)
        {
            return GetCfgCountyCourtsConfig(request);
        }


        /// <summary>
        /// The login request type comes from the imported SolmeTor.Login namespace. The result is
        /// whatever IResult the inherited Login returns.
        /// </summary>
        public IResult Any(LoginRequest request)
        {
            return Login(request);
        }

        /// <summary>
        /// The PDF for a mobile forms report is produced by the inherited method. This overload
        /// only binds the request type to it.
        /// </summary>
        public IResult Any(GetMobileFormsReportPDFRequest request)
        {
            return GetMobileFormsReportPDF(request);
        }

        public IResult Any(GetCfgStatusNamesConfigRequest request)
        {
            return GetCfgStatusNamesConfig(request);
        }

        public IResult Any(GetCanCreateSupplementRequest request)
        {
            return GetCanCreateSupplement(request);
        }

        public IResult Any(GetCfgValidationRuleConfigRequest request)
        {
            return GetCfgValidationRuleConfig(request);
        }

        public IResult Any(GetCfgValidationRulesDepDataConfigRequest request)
        {
            return GetCfgValidationRulesDepDataConfig(request);
        }

        /// <summary>
        /// Creating a supplement has its own request type, apart from CreateTrafficCrashRequest.
        /// GetCanCreateSupplementRequest above lets a client check first, but nothing here makes it
        /// call that check.
        /// </summary>
        public IResult Any(CreateTrafficCrashSupplementRequest request)
        {
            return CreateTrafficCrashSupplement(request);
        }

        /// <summary>
        /// The master record endpoints for MVI and MHI come in list, single and save sets. MBI and
        /// MNI below offer lookups by different keys, each with its own request type.
        /// </summary>
        public IResult Any(GetMVIRecordsRequest request)
        {
            return GetMVIRecords(request);
        }

        public IResult Any(GetMVIRecordRequest request)
        {
            return GetMVIRecord(request);
        }

        public IResult Any(PostMVIRecordRequest request)
        {
            return PostMVIRecord(request);
        }

        public IResult Any(GetMHIRecordsRequest request)
        {
            return GetMHIRecords(request);
        }

        public IResult Any(GetMHIRecordRequest request)
        {
            return GetMHIRecord(request);
        }

        public IResult Any(PostMHIRecordRequest request)
        {
            return PostMHIRecord(request);
        }

        /// <summary>
        /// MBI lookups by decal, number, name, business address or phone, and id each get their own
        /// DTO. This keeps them distinct endpoints, since they all return an IResult.
        /// </summary>
        public IResult Any(GetMBIRecordByDecalRequest request)
        {
            return GetMBIRecordByDecal(request);
        }

        public IResult Any(GetMBIRecordByNumberRequest request)
        {
            return GetMBIRecordByNumber(request);
        }


        public IResult Any(GetMBIRecordsByNameRequest request)
        {
            return GetMBIRecordsByName(request);
        }

        public IResult Any(GetMBIRecordsByBusinessAddressPhoneRequest request)
        {
            return GetMBIRecordsByBusinessAddressPhone(request);
        }

        public IResult Any(GetMBIRecordByIdRequest request)
        {
            return GetMBIRecordById(request);
        }

        /// <summary>
        /// MNI search endpoints read through the MNI location from DataSourceLocation.
        /// </summary>
        public IResult Any(GetMNIRecordsByQueryParamsRequest request)
        {
            return GetMNIRecordsByQueryParams(request);
        }
                
        public IResult Any(GetMNIRecordByNumberRequest request)
        {
            return GetMNIRecordByNumber(request);
        }








        public IResult Any(GetMNICfgLinkViewProductRequest request)
        {
            return GetMNICfgLinkViewProduct(request);
        }

        public IResult Any(GetMNIIdTypeConfigRequest request)
        {
            return GetMNIIdTypeConfig(request);
        }
        
        /// <summary>
        /// The PDF and text report endpoints hand off to inherited report methods, which can use
        /// CrystalPath and CrystalDatabaseConnections defined above.
        /// </summary>
        public IResult Any(GetPDFReportRequest request)
        {
            return GetPDFReport(request);
        }
        
        public IResult Any(GetTextReportRequest request)
        {
            return GetTextReport(request);
        }

        public IResult Any(GetCfgLinkViewConfigRequest request)
        {
            return GetCfgLinkViewConfig(request);
        }

        public IResult Any(GetCfgLinkViewDetailConfigRequest request)
        {
            return GetCfgLinkViewDetailConfig(request);
        }

        public IResult Any(GetCfgLinkViewCommandConfigRequest request)
        {
            return GetCfgLinkViewCommandConfig(request);
        }

        public IResult Any(GetCfgBusinessTypeConfigRequest request)
        {
            return GetCfgBusinessTypeConfig(request);
        }

        public IResult Any(GetCfgRaceConfigRequest request)
        {
            return GetCfgRaceConfig(request);
        }

        public IResult Any(GetCfgGenderConfigRequest request)
        {
            return GetCfgGenderConfig(request);
        }

        /// <summary>
        /// This request type is sent to the same GetCfgStateConfig name as
        /// GetCfgStateConfigRequest. The compiler picks whichever inherited overload accepts
        /// GetCFGCfgStateConfigRequest, so the two requests can reach different implementations.
        /// </summary>
        public IResult Any(GetCFGCfgStateConfigRequest request)
        {
            return GetCfgStateConfig(request);
        }

        public IResult Any(GetCfgStateCountyConfigRequest request)
        {
            return GetCfgStateCountyConfig(request);
        }

        public IResult Any(GetCfgChoiceConfigRequest request)
        {
            return GetCfgChoiceConfig(request);
        }

        public IResult Any(GetCfgIntelConfigRequest request)
        {
            return GetCfgIntelConfig(request);
        }

        /// <summary>
        /// Stolen vehicle queries delegate like the other RMS endpoints. This is the last overload
        /// that returns the base IResult.
        /// </summary>
        public IResult Any(GetStolenVehiclesRequest request)
        {
            return GetStolenVehicles(request);
        }

        #region UCR
        /// <summary>
        /// The UCR overloads return concrete result types instead of IResult and call the static
        /// _UCRWebService instead of inherited methods. They depend on the constructor having
        /// assigned that field first.
        /// </summary>
        public GetSubmissionDetailResult Any(GetSubmissionDetailRequest detailRequest)
        {
            return _UCRWebService.GetSubmissionDetail(detailRequest);
        }

        public GetSubmissionHeadersResult Any(GetSubmissionHeadersRequest request)
        {
            return _UCRWebService.GetSubmissionHeaders(request);
        }

        /// <summary>
        /// The request name and the UCR method name differ here: an edit rule failures request is
        /// answered by GetRuleFailures.
        /// </summary>
        public GetEditRuleFailuresResult Any(GetEditRuleFailuresRequest request)
        {
            return _UCRWebService.GetRuleFailures(request);
        }

        /// <summary>
        /// Creating, deleting and completing a submission are three separate request types. Any
        /// order between them is up to the UCR service, not this class.
        /// </summary>
        public CreateSubmissionResult Any(CreateSubmissionRequest request)
        {
            return _UCRWebService.CreateSubmission(request);
        }

        public DeleteSubmissionResult Any(DeleteSubmissionRequest request)
        {
            return _UCRWebService.DeleteSubmission(request);
        }

        public CompleteSubmissionResult Any(CompleteSubmissionRequest request)
        {
            return _UCRWebService.CompleteSubmission(request);
        }

        /// <summary>
        /// A submission view list request is answered by the UCR service's GetReportViewList and
        /// returns a UCR-specific view list result.
        /// </summary>
        public GetUCRSubmissionViewListResult Any(GetSubmissionViewListRequest request)
        {
            return _UCRWebService.GetReportViewList(request);
        }

        public GetSubmissionDownloadsResult Any(GetSubmissionDownloadsRequest request)
        {
            return _UCRWebService.GetSubmissionDownloads(request);
        }

        public GetSubmissionStateConfigResult Any(GetSubmissionStateConfigRequest request)
        {
            return _UCRWebService.GetSubmissionStateConfig(request);
        }

        /// <summary>
        /// User permissions here come from the UCR service, not from the RMS configuration
        /// endpoints above, so the two permission sources are kept apart.
        /// </summary>
        public GetUserPermissionsResult Any(GetUserPermissionsRequest request)
        {
            return _UCRWebService.GetUserPermissions(request);
        }

        /// <summary>
        /// Fetches a submission document through the shared UCR service, with the same static field
        /// dependency as the rest of this region.
        /// </summary>
        public GetSubmissionDocumentResult Any(GetSubmissionDocumentRequest request)
        {
            return _UCRWebService.GetSubmissionDocument(request);
        }
        #endregion
    }
}
