/*
 * Stored record types of the submission workflow, plus result shapes built from them. A
 * UCRSubmission ties one agency to a Year and Month period, and incidents fall in that period
 * through AgencyId and IncidentDate. RuleFailure, SubmissionView and SubmissionDownload are not
 * Records; the web service builds them for its answers.
 */
using SolmeTor.Core.Foundation.Models;
using System;
using System.Collections.Generic;

namespace SolmeTor.UCR.Models
{
    // An incident report of the RMS.
    public class UCRIncident : Record
    {
        public int AgencyId { get; set; }
        public string IncidentNumber { get; set; }
        public DateTime IncidentDate { get; set; }
        public string OffenseCode { get; set; }
    }

    public class UCRAgency : Record
    {
        public string ORI { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
    }

    public class UCRSubmission : Record
    {
        public int AgencyId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public string Status { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Delimited lines, one per incident, written when the submission is completed and not set
        /// at creation.
        /// </summary>
        public string Document { get; set; }
    }

    public class UCRSubmissionStateConfig : Record
    {
        public string State { get; set; }
        /// <summary>
        /// Joins the fields of each document line.
        /// </summary>
        public string Delimiter { get; set; }
        /// <summary>
        /// Ends the download file name, after a dot.
        /// </summary>
        public string FileExtension { get; set; }
    }

    public class UCRUserPermission : Record
    {
        public string UserName { get; set; }
        public string Permission { get; set; }
    }

    public class RuleFailure
    {
        public int IncidentId { get; set; }
        public string Rule { get; set; }
    }

    public class SubmissionView
    {
        public UCRSubmission Submission { get; set; }
        /// <summary>
        /// Filled by the view list but left at zero by the detail answer.
        /// </summary>
        public int IncidentCount { get; set; }
        /// <summary>
        /// Counts failures, not incidents, so one incident lacking both number and offense code
        /// adds two.
        /// </summary>
        public int RuleFailureCount { get; set; }
        /// <summary>
        /// Filled by the detail answer only; the view list leaves it null.
        /// </summary>
        public List<UCRIncident> Incidents { get; set; }
    }

    public class SubmissionDownload
    {
        public int SubmissionId { get; set; }
        public string FileName { get; set; }
        public string Document { get; set; }
    }
}
