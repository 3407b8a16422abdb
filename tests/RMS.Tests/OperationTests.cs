using SolmeTor.Core.Foundation.Models;
using SolmeTor.RMS.DataSources;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.MasterIndexes.Protocols;
using SolmeTor.RMS.Models.Protocols;
using SolmeTor.RMS.WebServiceFronts;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RMS.Tests
{
    public class OperationTests
    {
        public static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        protected readonly RMSRestWebServiceFront Front = new RMSRestWebServiceFront();
        protected readonly RMSORMLiteDataSource DataSource = new RMSORMLiteDataSource();

        public static T Data<T>(IResult result)
        {
            Assert.True(result.Success, result.Message);
            return (T)result.GetType().GetProperty("Data").GetValue(result);
        }

        // Calls the front's Any for a request built by type name, as the host does for a route.
        protected IResult Call(string requestType, Action<object> fill)
        {
            object request = Activator.CreateInstance(typeof(RMSRestWebServiceFront).Assembly.GetType(requestType, true));
            fill(request);
            return (IResult)Front.GetType().GetMethod("Any", new[] { request.GetType() }).Invoke(Front, new[] { request });
        }

        protected static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value);
        }

        [Fact]
        public void TrafficCrashIsCreatedUpdatedListedAndDeleted()
        {
            TrafficCrash crash = Data<TrafficCrash>(Front.Any(new CreateTrafficCrashRequest { AgencyId = 7, ReportNumber = Tag }));
            Assert.Equal("Open", crash.Status);
            crash.Location = "Main St";
            Front.Any(new PostTrafficCrashRequest { Record = crash });
            Assert.Equal("Main St", Data<TrafficCrash>(Front.Any(new GetTrafficCrashRequest { Id = crash.Id })).Location);
            Assert.Equal(crash.Id, Data<List<TrafficCrash>>(Front.Any(new GetTrafficCrashesRequest { ReportNumber = Tag })).Single().Id);
            Assert.True(Front.Any(new DeleteTrafficCrashRequest { Id = crash.Id }).Success);
            Assert.Equal("TrafficCrash " + crash.Id + " not found", Front.Any(new GetTrafficCrashRequest { Id = crash.Id }).Message);
            Assert.False(Front.Any(new PostTrafficCrashRequest { Record = crash }).Success);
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
            string prefix = "SolmeTor.RMS.Models.Protocols.";
            var record = (TrafficCrashPart)Activator.CreateInstance(typeof(TrafficCrash).Assembly.GetType("SolmeTor.RMS.Models.TrafficCrash" + part));
            record.TrafficCrashId = 41;
            TrafficCrashPart saved = Data<TrafficCrashPart>(Call(prefix + "PostTrafficCrash" + part + "Request", r => Set(r, "Record", record)));
            Assert.Equal(41, Data<TrafficCrashPart>(Call(prefix + "GetTrafficCrash" + part + "Request", r => Set(r, "Id", saved.Id))).TrafficCrashId);
            Assert.True(Call(prefix + "DeleteTrafficCrash" + part + "Request", r => Set(r, "Id", saved.Id)).Success);
            Assert.False(Call(prefix + "GetTrafficCrash" + part + "Request", r => Set(r, "Id", saved.Id)).Success);
        }

        [Fact]
        public void TrafficCrashPartIsCreatedUnderItsCrash()
        {
            TrafficCrashPerson person = Data<TrafficCrashPerson>(Front.Any(new CreateTrafficCrashPersonRequest { TrafficCrashId = 42 }));
            Assert.Equal(42, Data<TrafficCrashPerson>(Front.Any(new GetTrafficCrashPersonRequest { Id = person.Id })).TrafficCrashId);
        }

        [Fact]
        public void AgencyGroupHoldsItsAgencies()
        {
            CfgAgencyGroup group = Data<CfgAgencyGroup>(Front.Any(new CreateCfgAgencyGroupRequest { Name = Tag }));
            Assert.Contains(Data<List<CfgAgencyGroup>>(Front.Any(new GetCfgAgencyGroupsConfigRequest())), g => g.Name == Tag);
            Front.Any(new PostCfgAgencyMasterRequest { Record = new CfgAgencyMaster { CfgAgencyGroupId = group.Id, ORI = "OR0010000" } });
            Assert.Equal("OR0010000", Data<List<CfgAgencyMaster>>(Front.Any(new GetCfgAgencyMasterConfigRequest { CfgAgencyGroupId = group.Id })).Single().ORI);
            Assert.True(Front.Any(new DeleteCfgAgencyGroupRequest { Id = group.Id }).Success);
            Assert.False(Front.Any(new GetCfgAgencyGroupRequest { Id = group.Id }).Success);
        }

        [Fact]
        public void OfficerProfileIsFoundByEachSearchField()
        {
            CfgOfficerProfile profile = Data<CfgOfficerProfile>(Front.Any(new CreateCfgOfficerProfileRequest { CfgAgencyMasterId = 3 }));
            string[] fields = { "LoginName", "UniqueUserId", "FirstName", "MiddleName", "LastName", "SSN", "OfficerIdNo", "OfficerCallNo" };
            foreach (string field in fields) Set(profile, field, field + Tag);
            Front.Any(new PostCfgOfficerProfileRequest { Record = profile });
            foreach (string field in fields)
            {
                IResult found = Call("SolmeTor.RMS.Models.Protocols.GetCfgOfficerProfilesBy" + field + "Request", r => Set(r, field, field + Tag));
                Assert.Equal(profile.Id, Data<List<CfgOfficerProfile>>(found).Single().Id);
            }
            DataSource.Save(Front.DataSourceLocation.EMPMASTLocation, new EMPMASTUser { FirstName = "Ann", LastName = Tag });
            Assert.Equal("Ann", Data<List<EMPMASTUser>>(Front.Any(new GetEMPMASTUsersRequest { LastName = Tag })).Single().FirstName);
        }

        [Fact]
        public void LookupAnswersTheRowsOfItsConfigNameAndParentCode()
        {
            foreach (string config in new[] { "Race", "Gender", "CountyCities" })
            {
                DataSource.Save(Front.DataSourceLocation.CFGLocation, new CfgLookup { ConfigName = config, ParentCode = Tag, Code = config + "1" });
            }
            DataSource.Save(Front.DataSourceLocation.CFGLocation, new CfgLookup { ConfigName = "CountyCities", ParentCode = "other", Code = "X" });
            Assert.Equal("Race1", Data<List<CfgLookup>>(Front.Any(new GetCfgRaceConfigRequest { ParentCode = Tag })).Single().Code);
            Assert.Equal("CountyCities1", Data<List<CfgLookup>>(Front.Any(new GetCfgCountyCitiesConfigRequest { ParentCode = Tag })).Single().Code);
            Assert.Contains(Data<List<CfgLookup>>(Front.Any(new GetCfgCountyCitiesConfigRequest())), l => l.Code == "X");
        }

        [Fact]
        public void ArrestReportAndTowReceiptArePosted()
        {
            ArrestReport arrest = Data<ArrestReport>(Front.Any(new PostArrestReportRequest { Record = new ArrestReport { ReportNumber = Tag, Charge = "DUI" } }));
            Assert.True(arrest.Id > 0);
            Assert.True(Front.Any(new PostVehicleTowReceiptRequest { Record = new VehicleTowReceipt { TrafficCrashId = 5, TowCompany = "Joe's" } }).Success);
            Assert.False(Front.Any(new PostVehicleTowReceiptRequest()).Success);
        }

        [Fact]
        public void VehicleAndHazardIndexRecordsArePostedAndFound()
        {
            MVIRecord vehicle = Data<MVIRecord>(Front.Any(new PostMVIRecordRequest { Record = new MVIRecord { Plate = Tag, Make = "Ford" } }));
            Assert.Equal(vehicle.Id, Data<List<MVIRecord>>(Front.Any(new GetMVIRecordsRequest { Plate = Tag, Make = "Ford" })).Single().Id);
            Assert.Empty(Data<List<MVIRecord>>(Front.Any(new GetMVIRecordsRequest { Plate = Tag, Make = "Audi" })));
            Assert.Equal(Tag, Data<MVIRecord>(Front.Any(new GetMVIRecordRequest { Id = vehicle.Id })).Plate);
            MHIRecord place = Data<MHIRecord>(Front.Any(new PostMHIRecordRequest { Record = new MHIRecord { Address = Tag, City = "Salem" } }));
            Assert.Equal(place.Id, Data<List<MHIRecord>>(Front.Any(new GetMHIRecordsRequest { Address = Tag })).Single().Id);
            Assert.Equal("Salem", Data<MHIRecord>(Front.Any(new GetMHIRecordRequest { Id = place.Id })).City);
        }

        [Fact]
        public void BusinessIndexIsSearched()
        {
            var business = new MBIRecord { BusinessNumber = "B" + Tag, Decal = "D" + Tag, Name = Tag, Address = "1 Elm", Phone = Tag };
            DataSource.Save(Front.DataSourceLocation.MBILocation, business);
            Assert.Equal(Tag, Data<MBIRecord>(Front.Any(new GetMBIRecordByDecalRequest { Decal = "D" + Tag })).Name);
            Assert.Equal(business.Id, Data<MBIRecord>(Front.Any(new GetMBIRecordByNumberRequest { BusinessNumber = "B" + Tag })).Id);
            Assert.Equal(Tag, Data<MBIRecord>(Front.Any(new GetMBIRecordByIdRequest { Id = business.Id })).Name);
            Assert.Single(Data<List<MBIRecord>>(Front.Any(new GetMBIRecordsByNameRequest { Name = Tag })));
            Assert.Single(Data<List<MBIRecord>>(Front.Any(new GetMBIRecordsByBusinessAddressPhoneRequest { Address = "1 Elm", Phone = Tag })));
            Assert.False(Front.Any(new GetMBIRecordByDecalRequest()).Success);
        }

        [Fact]
        public void NameIndexIsSearched()
        {
            var person = new MNIRecord { MNINumber = "N" + Tag, FirstName = "Bo", LastName = Tag, DateOfBirth = new DateTime(1980, 2, 3) };
            DataSource.Save(Front.DataSourceLocation.MNILocation, person);
            var query = new GetMNIRecordsByQueryParamsRequest { LastName = Tag, DateOfBirth = new DateTime(1980, 2, 3) };
            Assert.Equal(person.Id, Data<List<MNIRecord>>(Front.Any(query)).Single().Id);
            query.FirstName = "Al";
            Assert.Empty(Data<List<MNIRecord>>(Front.Any(query)));
            Assert.Equal("Bo", Data<MNIRecord>(Front.Any(new GetMNIRecordByNumberRequest { MNINumber = "N" + Tag })).FirstName);
        }

        [Fact]
        public void EveryOperationFailsWhileTheConfigurationIsBroken()
        {
            WebConfig.ConfigError = true;
            try
            {
                Assert.False(Front.Any(new GetCfgRaceConfigRequest()).Success);
                Assert.False(Front.Any(new CreateTrafficCrashRequest()).Success);
            }
            finally
            {
                WebConfig.ConfigError = false;
            }
        }
    }
}
