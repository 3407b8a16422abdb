/*
 * Defines the record classes stored through ORMLiteDataSource. Each class gets its Id from Record
 * and becomes a table named after the class, with one column for each other writable property.
 * TrafficCrash is the parent report, and TrafficCrashPart gives each crash part class a
 * TrafficCrashId that ties it to a crash by number. The Cfg classes hold configuration, and the
 * MVI, MHI, MBI and MNI records hold master index data. Property types set the column types: int
 * becomes integer, DateTime and DateTime? become timestamp, and everything else becomes text.
 */
using SolmeTor.Core.Foundation.Models;
using System;

namespace SolmeTor.RMS.Models
{
    /// <summary>
    /// CreateTrafficCrash fills AgencyId and ReportNumber and sets Status to "Open"; Location stays
    /// null and OriginalTrafficCrashId stays 0.
    /// </summary>
    public class TrafficCrash : Record
    {
        public int AgencyId { get; set; }
        public string ReportNumber { get; set; }
        public string Status { get; set; }
        public string Location { get; set; }
        public int OriginalTrafficCrashId { get; set; }
    }

    /// <summary>
    /// Because the table name is the concrete class name, each subclass gets its own table, and
    /// each of those tables carries its own TrafficCrashId column.
    /// </summary>
    public class TrafficCrashPart : Record
    {
        public int TrafficCrashId { get; set; }
    }

    /// <summary>
    /// Stored in a TrafficCrashVehicle table with TrafficCrashId, Plate and VIN columns; the last
    /// two are text.
    /// </summary>
    public class TrafficCrashVehicle : TrafficCrashPart
    {
        public string Plate { get; set; }
        public string VIN { get; set; }
    }

    public class TrafficCrashPerson : TrafficCrashPart
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class TrafficCrashAttachment : TrafficCrashPart
    {
        public string FileName { get; set; }
    }

    public class TrafficCrashBusiness : TrafficCrashPart
    {
        public string Name { get; set; }
    }

    public class TrafficCrashDiagram : TrafficCrashPart
    {
        public string Drawing { get; set; }
    }

    public class TrafficCrashNarrative : TrafficCrashPart
    {
        public string Text { get; set; }
    }

    public class TrafficCrashNonVehiclePropertyDamage : TrafficCrashPart
    {
        public string Description { get; set; }
    }

    /// <summary>
    /// Carries two integer links: the inherited TrafficCrashId and its own TrafficCrashPersonId.
    /// The Create operation fills only the first.
    /// </summary>
    public class TrafficCrashPersonViolation : TrafficCrashPart
    {
        public int TrafficCrashPersonId { get; set; }
        public string ViolationCode { get; set; }
    }

    public class TrafficCrashPicture : TrafficCrashPart
    {
        public string FileName { get; set; }
    }

    /// <summary>
    /// Derives from TrafficCrashPart, so a tow receipt also has a TrafficCrashId column.
    /// </summary>
    public class VehicleTowReceipt : TrafficCrashPart
    {
        public string TowCompany { get; set; }
        public string Plate { get; set; }
    }

    public class CfgAgencyGroup : Record
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// CfgAgencyGroupId ties an agency master to a CfgAgencyGroup row by number;
    /// GetCfgAgencyMasterConfig filters on it.
    /// </summary>
    public class CfgAgencyMaster : Record
    {
        public int CfgAgencyGroupId { get; set; }
        public string ORI { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// EMPMASTUserId is 0 until set. Since Select skips int zero, a query cannot pick out profiles
    /// that are still unlinked.
    /// </summary>
    public class CfgOfficerProfile : Record
    {
        public int CfgAgencyMasterId { get; set; }
        public string LoginName { get; set; }
        public string UniqueUserId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public string OfficerIdNo { get; set; }
        public string OfficerCallNo { get; set; }
        public int EMPMASTUserId { get; set; }
    }

    public class CfgIssuedNumber : Record
    {
        public int AgencyId { get; set; }
        public string ReportNumber { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// ChangedAt is a non-nullable DateTime, so an unset log row stores DateTime.MinValue rather
    /// than NULL.
    /// </summary>
    public class CfgIssuedNumbersLog : Record
    {
        public int CfgIssuedNumberId { get; set; }
        public string OldStatus { get; set; }
        public string NewStatus { get; set; }
        public string UserName { get; set; }
        public DateTime ChangedAt { get; set; }
    }

    // One lookup table for every Get...Config operation: its rows under the operation's config name.
    public class CfgLookup : Record
    {
        public string ConfigName { get; set; }
        public string ParentCode { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// GetEMPMASTUsers queries this class by LastName and AgencyId.
    /// </summary>
    public class EMPMASTUser : Record
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int AgencyId { get; set; }
    }

    public class UserAccessUser : Record
    {
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
    }

    public class ArrestReport : Record
    {
        public string ReportNumber { get; set; }
        public string Charge { get; set; }
    }

    public class MVIRecord : Record
    {
        public string Plate { get; set; }
        public string VIN { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
    }

    public class MHIRecord : Record
    {
        public string Address { get; set; }
        public string City { get; set; }
    }

    public class MBIRecord : Record
    {
        public string BusinessNumber { get; set; }
        public string Decal { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
    }

    /// <summary>
    /// DateOfBirth is nullable, so a missing date can be stored as NULL, and a null in a query is
    /// skipped rather than matched.
    /// </summary>
    public class MNIRecord : Record
    {
        public string MNINumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string SSN { get; set; }
    }
}
