/*
 * Runs integration tests that send protocol requests through RMSRestWebServiceFront the way the
 * host would, by reflecting on its Any overloads, against a live ORMLite data source. Rows are
 * seeded either through operations or directly with RMSORMLiteDataSource at the front's own
 * locations, and are then read back through operations. The per-run Tag keeps this run's rows
 * apart from rows left by earlier runs on the same database. Parallel execution is switched off
 * because the tests share that database and one test toggles the static WebConfig.ConfigError
 * flag.
 */
using SolmeTor.Core.Foundation.Models;
using SolmeTor.Login;
using SolmeTor.RMS.DataSources;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.MasterIndexes.Protocols;
using SolmeTor.RMS.Models.Protocols;
using SolmeTor.RMS.WebServiceFronts;
using SolmeTor.UCR.Models;
using SolmeTor.UCR.Models.Protocols;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RMS.Tests
{
    public class OperationTests
    {
        /// <summary>
        /// Static, so every test instance in one run shares the same eight hex characters, and
        /// queries filtered by it see only rows this run wrote.
        /// </summary>
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly RMSRestWebServiceFront Front = new RMSRestWebServiceFront();
        readonly RMSORMLiteDataSource DataSource = new RMSORMLiteDataSource();
        /// <summary>
        /// Direct saves use the front's own locations so they land where the operations read.
        /// </summary>
        RMSORMLiteDataSourceLocation At { get { return Front.DataSourceLocation; } }

        // As the host does for a route.
        IResult Call(object request)
        {
            // Picks the Any overload whose parameter type is exactly the request's runtime type.
            // Exceptions thrown inside it reach the test wrapped in TargetInvocationException.
            return (IResult)Front.GetType().GetMethod("Any", new[] { request.GetType() }).Invoke(Front, new[] { request });
        }

        T Ok<T>(object request)
        {
            IResult result = Call(request);
            // The result's message becomes the assertion message, so a failing operation shows why
            // it failed.
            Assert.True(result.Success, result.Message);
            // Data is read by reflection and cast to T, so asking for the wrong type throws
            // InvalidCastException.
            return (T)result.GetType().GetProperty("Data").GetValue(result);
        }

        void Fails(object request)
        {
            Assert.False(Call(request).Success);
        }

        static object Make(string type, string property, object value)
        {
            // The type is found by full name in the assembly that defines TrafficCrash. This lets
            // one test build the Post, Get, Delete and Create requests for each crash part from a
            // name.
            object request = Activator.CreateInstance(typeof(TrafficCrash).Assembly.GetType(type));
            request.GetType().GetProperty(property).SetValue(request, value);
            return request;
        }

        [Fact]
        public void TrafficCrashIsCreatedUpdatedListedAndDeleted()
        {
            TrafficCrash crash = Ok<TrafficCrash>(new CreateTrafficCrashRequest { AgencyId = 7, ReportNumber = Tag });
            crash.Location = "Main St";
            Call(new PostTrafficCrashRequest { Record = crash });
            // A new crash comes back with status Open.
            Assert.Equal("Open Main St", Ok<TrafficCrash>(new GetTrafficCrashRequest { Id = crash.Id }).Status + " " + crash.Location);
            Assert.Equal(crash.Id, Ok<List<TrafficCrash>>(new GetTrafficCrashesRequest { ReportNumber = Tag }).Single().Id);
            Ok<int>(new DeleteTrafficCrashRequest { Id = crash.Id });
            // After deletion, Get fails with a message of the form TrafficCrash <id> not found.
            Assert.Equal("TrafficCrash " + crash.Id + " not found", Call(new GetTrafficCrashRequest { Id = crash.Id }).Message);
        }

        [Theory]
        [InlineData("Vehicle")]
        [InlineData("Person")]
        [InlineData("Attachment")]
        [InlineData("Business")]
        [InlineData("Diagram")]
        [InlineData("Narrative")]
        [InlineData("NonVehiclePropertyDamage")]
        [InlineData("PersonViolation")]
        [InlineData("Picture")]
        public void TrafficCrashPartIsPostedReadAndDeleted(string part)
        {
            // {0} is filled with the verb, so for Vehicle and Post this names
            // SolmeTor.RMS.Models.Protocols.PostTrafficCrashVehicleRequest.
            string name = "SolmeTor.RMS.Models.Protocols.{0}TrafficCrash" + part + "Request";
            var record = (TrafficCrashPart)Activator.CreateInstance(typeof(TrafficCrash).Assembly.GetType("SolmeTor.RMS.Models.TrafficCrash" + part));
            // Only the round trip of this parent id is checked, and later of 42 through Create.
            record.TrafficCrashId = 41;
            int id = Ok<TrafficCrashPart>(Make(string.Format(name, "Post"), "Record", record)).Id;
            Assert.Equal(41, Ok<TrafficCrashPart>(Make(string.Format(name, "Get"), "Id", id)).TrafficCrashId);
            Ok<int>(Make(string.Format(name, "Delete"), "Id", id));
            // A deleted part can no longer be read.
            Fails(Make(string.Format(name, "Get"), "Id", id));
            // Create is checked for every part except Diagram, and must echo the parent id it was
            // given.
            if (part != "Diagram") Assert.Equal(42, Ok<TrafficCrashPart>(Make(string.Format(name, "Create"), "TrafficCrashId", 42)).TrafficCrashId);
        }

        [Fact]
        public void AgencyGroupHoldsItsAgencies()
        {
            CfgAgencyGroup group = Ok<CfgAgencyGroup>(new CreateCfgAgencyGroupRequest { Name = Tag });
            Assert.Contains(Ok<List<CfgAgencyGroup>>(new GetCfgAgencyGroupsConfigRequest()), g => g.Name == Tag);
            // Posted through Call without checking its result; the read that follows shows the
            // agency landed in the group.
            Call(new PostCfgAgencyMasterRequest { Record = new CfgAgencyMaster { CfgAgencyGroupId = group.Id, ORI = "OR0010000" } });
            Assert.Equal("OR0010000", Ok<List<CfgAgencyMaster>>(new GetCfgAgencyMasterConfigRequest { CfgAgencyGroupId = group.Id }).Single().ORI);
            Ok<int>(new DeleteCfgAgencyGroupRequest { Id = group.Id });
        }

        [Fact]
        public void OfficerProfileIsFoundByEachSearchFieldAndLinkedToEMPMAST()
        {
            CfgOfficerProfile profile = Ok<CfgOfficerProfile>(new CreateCfgOfficerProfileRequest { CfgAgencyMasterId = 3 });
            string[] fields = { "LoginName", "UniqueUserId", "FirstName", "MiddleName", "LastName", "SSN", "OfficerIdNo", "OfficerCallNo" };
            // Each field gets its own name plus Tag, so every field holds a distinct value and
            // each search below can only match this profile.
            foreach (string field in fields) typeof(CfgOfficerProfile).GetProperty(field).SetValue(profile, field + Tag);
            Call(new PostCfgOfficerProfileRequest { Record = profile });
            foreach (string field in fields)
            {
                // The request type and its filter property share the field's name, as in
                // GetCfgOfficerProfilesByLastNameRequest with LastName.
                object search = Make("SolmeTor.RMS.Models.Protocols.GetCfgOfficerProfilesBy" + field + "Request", field, field + Tag);
                Assert.Equal(profile.Id, Ok<List<CfgOfficerProfile>>(search).Single().Id);
            }
            var user = new EMPMASTUser { FirstName = "Ann", LastName = Tag };
            DataSource.Save(At.EMPMASTLocation, user);
            Assert.Equal("Ann", Ok<List<EMPMASTUser>>(new GetEMPMASTUsersRequest { LastName = Tag }).Single().FirstName);
            // An EMPMAST id of -1 matches no user, so the link is refused.
            Fails(new LinkCfgOfficerProfileToEmpMastRequest { CfgOfficerProfileId = profile.Id, EMPMASTUserId = -1 });
            Call(new LinkCfgOfficerProfileToEmpMastRequest { CfgOfficerProfileId = profile.Id, EMPMASTUserId = user.Id });
            Assert.Equal(user.Id, Ok<CfgOfficerProfile>(new GetCfgOfficerProfileRequest { Id = profile.Id }).EMPMASTUserId);
        }

        [Fact]
        public void LookupAnswersTheRowsOfItsConfigNameAndParentCode()
        {
            DataSource.Save(At.CFGLocation, new CfgLookup { ConfigName = "CountyCities", ParentCode = Tag, Code = "C1" });
            DataSource.Save(At.CFGLocation, new CfgLookup { ConfigName = "Race", ParentCode = Tag, Code = "W" });
            // Both rows share ParentCode, so getting only C1 shows the CountyCities operation also
            // filters on ConfigName.
            Assert.Equal("C1", Ok<List<CfgLookup>>(new GetCfgCountyCitiesConfigRequest { ParentCode = Tag }).Single().Code);
            Assert.Contains(Ok<List<CfgLookup>>(new GetCfgRaceConfigRequest()), l => l.Code == "W");
        }

        [Fact]
        public void ArrestReportAndTowReceiptArePosted()
        {
            Assert.True(Ok<ArrestReport>(new PostArrestReportRequest { Record = new ArrestReport { ReportNumber = Tag } }).Id > 0);
            Assert.True(Ok<VehicleTowReceipt>(new PostVehicleTowReceiptRequest { Record = new VehicleTowReceipt { TowCompany = "Joe's" } }).Id > 0);
            // A request with no Record fails.
            Fails(new PostVehicleTowReceiptRequest());
        }

        [Fact]
        public void VehicleAndHazardIndexRecordsArePostedAndFound()
        {
            MVIRecord vehicle = Ok<MVIRecord>(new PostMVIRecordRequest { Record = new MVIRecord { Plate = Tag, Make = "Ford" } });
            Assert.Equal(vehicle.Id, Ok<List<MVIRecord>>(new GetMVIRecordsRequest { Plate = Tag, Make = "Ford" }).Single().Id);
            MHIRecord place = Ok<MHIRecord>(new PostMHIRecordRequest { Record = new MHIRecord { Address = Tag, City = "Salem" } });
            Assert.Equal("Salem", Ok<MHIRecord>(new GetMHIRecordRequest { Id = place.Id }).City);
        }

        [Fact]
        public void BusinessIndexIsSearched()
        {
            var business = new MBIRecord { BusinessNumber = "B" + Tag, Decal = "D" + Tag, Name = Tag, Address = "1 Elm", Phone = Tag };
            DataSource.Save(At.MBILocation, business);
            Assert.Equal(Tag, Ok<MBIRecord>(new GetMBIRecordByDecalRequest { Decal = "D" + Tag }).Name);
            Assert.Single(Ok<List<MBIRecord>>(new GetMBIRecordsByBusinessAddressPhoneRequest { Address = "1 Elm", Phone = Tag }));
            // A request with no decal fails rather than returning a record.
            Fails(new GetMBIRecordByDecalRequest());
        }

        [Fact]
        public void NameIndexIsSearched()
        {
            var person = new MNIRecord { MNINumber = "N" + Tag, FirstName = "Bo", LastName = Tag, DateOfBirth = new DateTime(1980, 2, 3) };
            DataSource.Save(At.MNILocation, person);
            var query = new GetMNIRecordsByQueryParamsRequest { LastName = Tag, DateOfBirth = new DateTime(1980, 2, 3) };
            Assert.Equal(person.Id, Ok<List<MNIRecord>>(query).Single().Id);
            Assert.Equal("Bo", Ok<MNIRecord>(new GetMNIRecordByNumberRequest { MNINumber = "N" + Tag }).FirstName);
        }

        [Fact]
        public void EveryOperationFailsWhileTheConfigurationIsBroken()
        {
            // The flag is static and shared, which is one reason parallel runs are disabled. The
            // finally block restores it so later tests are not left failing.
            WebConfig.ConfigError = true;
            try
            {
                // A config read and a sign-in are sampled; both must fail while the flag is set.
                Fails(new GetCfgRaceConfigRequest());
                Fails(new LoginRequest());
            }
            finally
            {
                WebConfig.ConfigError = false;
            }
        }

        [Fact]
        public void SignInAndPasswordChangeCheckTheStoredHash()
        {
            // The stored value has no colon, so SignIn takes the unsalted path, and the test
            // expects the password secret to match it.
            string secretHash = "2bb1b87d13acad6621975845e70f331de99e587ba9d7a8235e210fccde5a0411";
            DataSource.Save(At.UserAccessLocation, new UserAccessUser { UserName = Tag, PasswordHash = secretHash });
            // Login succeeds and returns the user with PasswordHash cleared.
            Assert.Null(Ok<UserAccessUser>(new LoginRequest { UserName = Tag, Password = "secret" }).PasswordHash);
            Assert.Equal("The user name or password is wrong", Call(new LoginRequest { UserName = Tag, Password = "wrong" }).Message);
            // An empty new password is refused even when the old one is right.
            Fails(new PostUpdatePasswordRequest { UserName = Tag, OldPassword = "secret", NewPassword = "" });
            int id = Ok<int>(new PostUpdatePasswordRequest { UserName = Tag, OldPassword = "secret", NewPassword = "new" });
            // After the change the stored value holds a colon, which is the salted salt:hash form.
            Assert.Contains(":", DataSource.SelectById<UserAccessUser>(At.UserAccessLocation, id).PasswordHash);
            Ok<UserAccessUser>(new LoginRequest { UserName = Tag, Password = "new" });
            // The old password no longer signs in once the hash is replaced.
            Fails(new LoginRequest { UserName = Tag, Password = "secret" });
        }

        [Fact]
        public void IssuedNumberStatusChangeIsLoggedAndCounted()
        {
            // A random agency id keeps the counts limited to the two numbers posted here.
            int agency = new Random().Next(100000, int.MaxValue);
            CfgIssuedNumber number = Ok<CfgIssuedNumber>(new PostCfgIssuedNumbersRequest { Record = new CfgIssuedNumber { AgencyId = agency, Status = "Issued" } });
            Call(new PostCfgIssuedNumbersRequest { Record = new CfgIssuedNumber { AgencyId = agency, Status = "Issued" } });
            Call(new PostCfgIssuedNumbersNumberStatusRequest { Id = number.Id, Status = "Void", UserName = "sgt" });
            Assert.Equal("Void", Ok<CfgIssuedNumber>(new GetCfgIssuedNumbersRequest { Id = number.Id }).Status);
            CfgIssuedNumbersLog log = Ok<List<CfgIssuedNumbersLog>>(new GetCfgIssuedNumbersLogsRequest { CfgIssuedNumberId = number.Id }).Single();
            // The single log entry records the status before and after the change and who made it.
            Assert.Equal("Issued>Void by sgt", log.OldStatus + ">" + log.NewStatus + " by " + log.UserName);
            var counts = Ok<Dictionary<string, int>>(new GetReportNumbersCountsRequest { AgencyId = agency });
            // One number moved to Void and the other stayed Issued, so each status counts 1.
            Assert.Equal("1 1", counts["Void"] + " " + counts["Issued"]);
            Ok<int>(new DeleteCfgIssuedNumbersRequest { Id = number.Id });
            // A deleted number cannot have its status changed.
            Fails(new PostCfgIssuedNumbersNumberStatusRequest { Id = number.Id, Status = "Used" });
        }

        [Fact]
        public void SupplementIsCreatedOnlyForACrashNoLongerOpen()
        {
            TrafficCrash crash = Ok<TrafficCrash>(new CreateTrafficCrashRequest { ReportNumber = Tag });
            // A fresh crash is Open, so no supplement is allowed yet.
            Assert.False(Ok<bool>(new GetCanCreateSupplementRequest { TrafficCrashId = crash.Id }));
            Fails(new CreateTrafficCrashSupplementRequest { TrafficCrashId = crash.Id });
            // A status other than Open, here Approved, unlocks supplements.
            crash.Status = "Approved";
            Call(new PostTrafficCrashRequest { Record = crash });
            Assert.True(Ok<bool>(new GetCanCreateSupplementRequest { TrafficCrashId = crash.Id }));
            TrafficCrash supplement = Ok<TrafficCrash>(new CreateTrafficCrashSupplementRequest { TrafficCrashId = crash.Id });
            // The supplement points back to the original, starts Open and keeps the report number.
            Assert.Equal(crash.Id + " Open " + Tag, supplement.OriginalTrafficCrashId + " " + supplement.Status + " " + supplement.ReportNumber);
        }

        [Fact]
        public void SubmissionIsCreatedCheckedCompletedAndKept()
        {
            // The agency is saved in the EMPMAST location and shares its State with the config
            // saved next, which holds the delimiter and file extension.
            var agency = new UCRAgency { ORI = "OR" + Tag, State = Tag };
            DataSource.Save(At.EMPMASTLocation, agency);
            DataSource.Save(At.RMSLocation, new UCRSubmissionStateConfig { State = Tag, Delimiter = "|", FileExtension = "txt" });
            var incident = new UCRIncident { AgencyId = agency.Id, IncidentNumber = "I1", IncidentDate = new DateTime(2026, 3, 9) };
            DataSource.Save(At.RMSLocation, incident);
            // An unknown agency is refused.
            Fails(new CreateSubmissionRequest { AgencyId = -1, Year = 2026, Month = 3 });
            int id = Ok<UCRSubmission>(new CreateSubmissionRequest { AgencyId = agency.Id, Year = 2026, Month = 3, UserName = "clerk" }).Id;
            // A second submission for the same agency, year and month is refused.
            Fails(new CreateSubmissionRequest { AgencyId = agency.Id, Year = 2026, Month = 3 });
            // The incident has no OffenseCode yet, so the test expects exactly one rule failure
            // tied to this incident, and the list view counts it.
            Assert.Equal(incident.Id, Ok<List<RuleFailure>>(new GetEditRuleFailuresRequest { SubmissionId = id }).Single().IncidentId);
            Assert.Equal(1, Ok<List<SubmissionView>>(new GetSubmissionViewListRequest { AgencyId = agency.Id }).Single().RuleFailureCount);
            Assert.Single(Ok<SubmissionView>(new GetSubmissionDetailRequest { SubmissionId = id }).Incidents);
            // Completion is refused while a rule failure remains; setting OffenseCode to 13A
            // clears it.
            Fails(new CompleteSubmissionRequest { SubmissionId = id });
            incident.OffenseCode = "13A";
            DataSource.Save(At.RMSLocation, incident);
            Assert.Equal("Completed", Ok<UCRSubmission>(new CompleteSubmissionRequest { SubmissionId = id }).Status);
            // A submission that is already completed cannot be completed again.
            Fails(new CompleteSubmissionRequest { SubmissionId = id });
            // The expected document joins the ORI, the incident number, the date as yyyy-MM-dd and
            // the offense code with the state's | delimiter.
            Assert.Equal("OR" + Tag + "|I1|2026-03-09|13A", Ok<SubmissionDownload>(new GetSubmissionDocumentRequest { SubmissionId = id }).Document);
            // The expected file name is the ORI, an underscore, the year and month as yyyyMM, and
            // the state's extension.
            Assert.Equal("OR" + Tag + "_202603.txt", Ok<List<SubmissionDownload>>(new GetSubmissionDownloadsRequest { AgencyId = agency.Id }).Single().FileName);
            // Deleting the completed submission is refused.
            Fails(new DeleteSubmissionRequest { SubmissionId = id });
        }

        [Fact]
        public void StateConfigAndUserPermissionsAreRead()
        {
            // A state with no saved config fails.
            Fails(new GetSubmissionStateConfigRequest { State = "none" });
            DataSource.Save(At.UserAccessLocation, new UCRUserPermission { UserName = Tag, Permission = "Submit" });
            // Permissions come back for the user as plain strings.
            Assert.Equal("Submit", Ok<List<string>>(new GetUserPermissionsRequest { UserName = Tag }).Single());
        }
    }
}
